/*
 * Validates one e-KYC application's profile and address fields and, if all pass, stores them.
 * UpdateProfileDetails checks each field against fixed value sets and against Oracle master
 * tables, using the caller's open connection in loLdcommon.gcConn. It collects every failure into
 * one '~'-separated text, places it in loLdcommon.gcErrormessage and returns null. When all checks
 * pass, it inserts a row into newekyc.application and flags the matching raise_backofficetsk rows
 * in one transaction, then returns a success string. loLdcommon is shared state for both methods:
 * gcConn is the connection, moDataadapter is reassigned for every lookup, and gcErrormessage
 * carries the failure text. Getstring reads a Systemparameters value, and the error path uses it
 * to pass a setting to the error log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the success text only when every check passes and both writes commit; every
        /// other path returns null and leaves the reason in loLdcommon.gcErrormessage. gcConn must
        /// already be open. Before any return from inside the try block, the connection and adapter
        /// are disposed and set to null, so the same Cliole needs a new connection for another
        /// call. The insert statement text is set only when tnAngleselection is 2.
        /// </summary>
        public string UpdateProfileDetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcPrefix, string tcFirstname, string tcSecondname, string tcLastname, string tcNameasperpan, string tcFatherspouseflag, string tcFatherspouseprefix, string tcFatherspousename, string tcMothersname, string tcGender, string tcMaritalstatus, string tcOccupation, string tcOtheroccupation, string tcNationality, string tcOthernationality, string tcResdstatuscode, string tcResphoneno, string tcCorrsaddline1, string tcCorrsaddline2, string tcCorrsaddline3, string tcCorrsaddcountry, string tcCorrsaddstate, string tcCorrsaddcity, string tcCorrsaddpin, string tcCorraddressproof, string tcCorraddressrefid, string tdCorraddressproofissuedt, string tdCorraddressproofexpirydt, string tcSameascorrespondence, string tcPermaddline1, string tcPermaddline2, string tcPermaddline3, string tcPermaddcountry, string tcPermaddstate, string tcPermaddcity, string tcPermaddpin, string tcPfraddressproof, string tcPfraddressproofrefid, string tdPfraddressproofissuedt, string tdPfraddressproofexpirydt, string tcAddressasperkra, string tcKYCchange, string tcPannamematch, string tcPandobmatch, string tcDigilockerstatus, string tcOCRdone)
        {
            string lcQuery = string.Empty; string lcErrormessage = string.Empty;
            // This check sits before the try block, so on this return the finally block does not
            // run and the connection is left untouched.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage; return null;
            }
            // On a 64-bit OS a 32-bit process is refused; on a 32-bit OS this check is skipped.
            // This exit closes the connection but, being outside the try, does not dispose it.
            if (Environment.Is64BitOperatingSystem)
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

            // Declared outside the try so the catch can tell whether BeginTransaction was reached;
            // it stays null through the whole validation phase.
            OracleTransaction olTransaction = null;
            try
            {
                // lcErrormsg gathers every failure so that all problems go back in one reply
                // rather than one per call; lcCountry holds whatever checkspecialchar returns for
                // the field being tested.
                string lcErrormsg = string.Empty; string lcCountry = string.Empty;
                DataTable loDatatablecheck = new DataTable();

                // The form code is checked alone and first: if it is missing or has no live task,
                // the method returns before any other field is checked, so the caller sees only
                // this error.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcErrormsg += "form id detail not found ~";
                }
                else
                {
                    // Counts task rows for the form that are neither rejected nor cancelled in
                    // Ugmmoutstatus and not rejected in BoStatus; a null status counts as live.
                    // Example: the form's only row has BoStatus 'Rej', the count is 0 and the form
                    // is refused.
                    lcQuery = @"select count(*) FormDetailCnt from raise_backofficetsk where  formcode=:FormCode and ((ugmmoutStatus is null OR Ugmmoutstatus not In ('Rej','Cancel')) and (bostatus is NULL OR BoStatus NOT IN ('Rej')))";
                    // Each lookup in this method assigns a new adapter to
                    // loLdcommon.moDataadapter; the finally block disposes whichever one is held
                    // last.
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                    // BindByName makes Oracle match parameters by their :name instead of by
                    // position.
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("FormCode", tcFormcode);
                    loLdcommon.moDataadapter.Fill(loDatatablecheck);

                    // count(*) yields exactly one row, so Rows[0] exists whenever Fill returns.
                    if (Convert.ToInt32(loDatatablecheck.Rows[0]["FormDetailCnt"]) == 0)
                    {
                        lcErrormsg += "form code detail not found in our records ~";
                    }
                }

                // At this point only the form-code message can be present.
                if (!string.IsNullOrWhiteSpace(lcErrormsg))
                {
                    // The caller reads this text through gcErrormessage, since the return value is
                    // null.
                    loLdcommon.gcErrormessage = "Missing or Incorrect Parameters: " + lcErrormsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (loDatatablecheck != null)
                    {
                        loDatatablecheck.Dispose(); loDatatablecheck = null;
                    }
                    return null;
                }

                // The prefix comparison is exact and case-sensitive: 'MR', 'MRS', 'MS' and 'OTH'
                // pass, while 'Mr' or ' MR' fail.
                if (string.IsNullOrWhiteSpace(tcPrefix))
                {
                    lcErrormsg += "Prefix not found ~";
                }
                else
                {
                    if (tcPrefix != "MR" && tcPrefix != "MRS" && tcPrefix != "MS" && tcPrefix != "OTH")
                    {
                        lcErrormsg += "Prefix id Incorrect ~";
                    }
                }
                if (string.IsNullOrWhiteSpace(tcFirstname))
                {
                    lcErrormsg += "First name not found ~";
                }
                else
                {
                    // The first name is mandatory. Names are trimmed before checkspecialchar sees
                    // them, and any non-empty result counts as a failure and is appended after the
                    // fixed text.
                    lcCountry = checkspecialchar(tcFirstname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcCountry))
                    {
                        lcErrormsg += "First name cannot contain special characters or double space " + lcCountry;
                    }
                }
                // Second name, last name and name as per PAN are optional; each gets the same
                // check only when it has non-blank text.
                if (!string.IsNullOrWhiteSpace(tcSecondname))
                {
                    lcCountry = string.Empty;
                    lcCountry = checkspecialchar(tcSecondname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcCountry))
                    {
                        lcErrormsg += "Second name cannot contain special characters or double space " + lcCountry;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcLastname))
                {
                    lcCountry = string.Empty;
                    lcCountry = checkspecialchar(tcLastname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcCountry))
                    {
                        lcErrormsg += "Last name cannot contain special characters or double space " + lcCountry;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcNameasperpan))
                {
                    lcCountry = string.Empty;
                    lcCountry = checkspecialchar(tcNameasperpan.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcCountry))
                    {
                        lcErrormsg += "Name as per pan cannot contain special characters or double space " + lcCountry;
                    }
                }
                // The flag is mandatory and must be exactly 'M' or 'F'; null or blank also fails
                // this comparison.
                if (tcFatherspouseflag != "M" && tcFatherspouseflag != "F")
                {
                    lcErrormsg += "F or M not found ~";
                }
                // The prefix is optional, but when present only 'MR' or 'MRS' is accepted.
                if (!string.IsNullOrWhiteSpace(tcFatherspouseprefix))
                {
                    if (tcFatherspouseprefix != "MR" && tcFatherspouseprefix != "MRS")
                    {
                        lcErrormsg += "Father spouse prefix invalid ~";
                    }
                }
                lcCountry = string.Empty;
                // No blank check guards these two names. Trim on a null father/spouse or mother's
                // name throws, which lands in the catch block and returns null with an exception
                // message instead of the validation list.
                lcCountry = checkspecialchar(tcFatherspousename.Trim(), "");
                if (!string.IsNullOrWhiteSpace(lcCountry))
                {
                    lcErrormsg += "Father spouse name cannot contain special characters or double space " + lcCountry;
                }
                lcCountry = string.Empty;
                lcCountry = checkspecialchar(tcMothersname.Trim(), "");
                if (!string.IsNullOrWhiteSpace(lcCountry))
                {
                    lcErrormsg += "Mothers name cannot contain special characters or double space " + lcCountry;
                }

                // Only the first character is tested, case-sensitively: 'FEMALE' passes as 'F' and
                // 'Other' as 'O', while 'male' fails. Substring(0, 1) cannot go out of range
                // because a non-blank string has at least one character.
                if (string.IsNullOrWhiteSpace(tcGender))
                {
                    lcErrormsg += "Gender not found ~";
                }
                else if (tcGender.Substring(0, 1) != "M" && tcGender.Substring(0, 1) != "F" && tcGender.Substring(0, 1) != "O")
                {
                    lcErrormsg += "Gender incorrect ~";
                }
                if (string.IsNullOrWhiteSpace(tcMaritalstatus))
                {
                    lcErrormsg += "Martial status not found ~";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(tcMaritalstatus))
                    {
                        // Here case and surrounding spaces are ignored: ' m ' becomes 'M' and
                        // passes. Only M and U are accepted.
                        if (tcMaritalstatus.ToUpper().Trim() != "M" && tcMaritalstatus.ToUpper().Trim() != "U")
                        {
                            lcErrormsg += "Martial status incorrect ~";
                        }
                    }
                }

                if (string.IsNullOrWhiteSpace(tcOccupation))
                {
                    lcErrormsg += "Occupation not found ~";
                }
                else
                {
                    // A fresh DataTable for each lookup keeps rows from an earlier query from
                    // being counted.
                    loDatatablecheck = new DataTable();
                    // The code must exist with ACTIVE_FLAG '1'; an inactive code is reported as
                    // not existing.
                    lcQuery = "SELECT OCCUPMASTERCODE FROM OCCUPATIONMASTER";
                    lcQuery = lcQuery + " WHERE ACTIVE_FLAG='1' AND OCCUPMASTERCODE=:Occupation";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Occupation", tcOccupation);
                    loLdcommon.moDataadapter.Fill(loDatatablecheck);

                    if (loDatatablecheck.Rows.Count == 0)
                    {
                        lcErrormsg += "Occupation code does not exists ~";
                    }
                }

                // Only the code 97006 makes the free-text occupation mandatory; every other code
                // ignores tcOtheroccupation.
                if (tcOccupation == "97006")
                {
                    if (string.IsNullOrWhiteSpace(tcOtheroccupation))
                    {
                        lcErrormsg += "Other Occupation not found ~";
                    }
                }

                // Nationality must be exactly 'M' or 'O'; with 'O' the other-nationality value
                // must be a COUNTRY code with ACTIVE_FLAG 'Y'.
                if (tcNationality != "M" && tcNationality != "O")
                {
                    lcErrormsg += "Nationality Incorrect ~";
                }
                if (tcNationality == "O")
                {
                    if (string.IsNullOrWhiteSpace(tcOthernationality))
                    {
                        lcErrormsg += "Nationality not found ~";
                    }
                    else
                    {
                        loDatatablecheck = new DataTable();
                        lcQuery = @"select countrycode from COUNTRY WHERE ACTIVE_FLAG = 'Y' AND countrycode=:CountryCode";
                        loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CountryCode", tcOthernationality);
                        loLdcommon.moDataadapter.Fill(loDatatablecheck);

                        if (loDatatablecheck.Rows.Count == 0)
                        {
                            lcErrormsg += "Country code does not exist ~";
                        }
                    }
                }



                // Exact, case-sensitive match against IN, NR and PIO; blank or null fails.
                if (tcResdstatuscode != "IN" && tcResdstatuscode != "NR" && tcResdstatuscode != "PIO")
                {
                    lcErrormsg += "Resd status code Incorrect ~";
                }
                if (!string.IsNullOrWhiteSpace(tcResphoneno))
                {
                    // Every character must be a decimal digit, so '98765 43210' fails on the space
                    // and a leading '+' also fails. A blank number skips the test.
                    if (!tcResphoneno.All(char.IsDigit))
                    {
                        lcErrormsg += "Resd Phone number should be numbers only ~";
                    }
                }

                if (string.IsNullOrWhiteSpace(tcCorrsaddline1))
                {
                    lcErrormsg += "Corrs add line1 not found ~";
                }
                if (!string.IsNullOrWhiteSpace(tcCorrsaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddline2))
                    {
                        // Remove special characters before comparison
                        string corrsAddLine1 = new string(tcCorrsaddline1.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        // Uppercasing and keeping only letters and digits makes the comparison
                        // ignore case, spaces and punctuation. For example, '12, MG Road' and '12
                        // mg road.' both become '12MGROAD' and are rejected as the same.
                        string corrsAddLine2 = new string(tcCorrsaddline2.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());

                        if (corrsAddLine1 == corrsAddLine2)
                        {
                            lcErrormsg += "Corrs add line1 and line2 cannot be same ~";
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(tcCorrsaddline2))
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddline3))
                    {
                        // Remove special characters before comparison
                        string corrsAddLine2 = new string(tcCorrsaddline2.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        string corrsAddLine3 = new string(tcCorrsaddline3.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        if (corrsAddLine2 == corrsAddLine3)
                        {
                            lcErrormsg += "Corrs add line2 and line3 cannot be same ~";
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(tcCorrsaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddline3))
                    {
                        // Remove special characters before comparison
                        string corrsAddLine1 = new string(tcCorrsaddline1.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        string corrsAddLine3 = new string(tcCorrsaddline3.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());

                        if (corrsAddLine1 == corrsAddLine3)
                        {
                            lcErrormsg += "Corrs add line1 and line3 cannot be same ~";
                        }
                    }
                }
                if (tcCorrsaddline1.ToUpper().Trim().Length + (tcCorrsaddline2 ?? "").ToUpper().Trim().Length + (tcCorrsaddline3 ?? "").ToUpper().Trim().Length < 3 || tcCorrsaddline1.ToUpper().Trim().Length + (tcCorrsaddline2 ?? "").ToUpper().Trim().Length + (tcCorrsaddline3 ?? "").ToUpper().Trim().Length > 255)
                {
                    lcErrormsg += "All Correspondence Addrline1 to 3, at least 3 and at most 255 characters." + "~";
                }

                // A line fails only if all its characters are digits: '221' fails, but '221B' or
                // '221 ' passes because a letter or a space is not a digit.
                if ((!string.IsNullOrWhiteSpace(tcCorrsaddline1) && tcCorrsaddline1.All(char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcCorrsaddline2) && tcCorrsaddline2.All(char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcCorrsaddline3) && tcCorrsaddline3.All(char.IsDigit)))
                {
                    lcErrormsg += "Corresponsence Address cannot be only number ~";
                }
                // City, state and country are required here; the lookups below use them as codes.
                if (string.IsNullOrWhiteSpace(tcCorrsaddcity))
                {
                    lcErrormsg += "Corrs add city not found ~";
                }
                if (string.IsNullOrWhiteSpace(tcCorrsaddstate))
                {
                    lcErrormsg += "Corrs add state not found ~";
                }
                if (string.IsNullOrWhiteSpace(tcCorrsaddcountry))
                {
                    lcErrormsg += "Corrs add country not found ~";
                }

                #region statecode handling
                // Only Indian addresses get the city/state checks, and only when both state and
                // city were given. Trim on a null country throws before this comparison.
                if (tcCorrsaddcountry.Trim().ToUpper() == "IN")
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddstate))
                    {
                        if (!string.IsNullOrWhiteSpace(tcCorrsaddcity))
                        {
                            loDatatablecheck = new DataTable();
                            // First the city must belong to the state in CITYSTATEMASTER; only if
                            // that pair exists is the state code itself looked up.
                            lcQuery = @"select 1 from CITYSTATEMASTER where CITYSTATECODE=:StateCode AND CITYMASTERCODE =:CityCode";

                            loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateCode", tcCorrsaddstate);
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CityCode", tcCorrsaddcity);
                            loLdcommon.moDataadapter.Fill(loDatatablecheck);

                            if (loDatatablecheck.Rows.Count == 0)
                            {
                                lcErrormsg += "Corrs add state not exist in DB ~";
                            }
                            else
                            {
                                loDatatablecheck = new DataTable();
                                // The state code passes if it appears in any of four places: an
                                // active STATE row for this country, an active STATE entry in
                                // settingslist, or an active CITYSTATEMASTER row. UNION ALL may
                                // return duplicates, which does not matter because only a non-zero
                                // row count is tested.
                                lcQuery = @"select state as statecode from STATE WHERE ACTIVE_FLAG = '1' AND COUNTRY = :Country and STATECODE=:StateCode";
                                lcQuery += " union all(select CODE as statecode  from settingslist where UPPER(NAME)= 'STATE' and ACTIVE_FLAG = '1' and CODE=:StateCode)";
                                lcQuery += " union all(select CITYSTATECODE as statecode  from CITYSTATEMASTER where  ACTIVE_FLAG = '1' and CITYSTATECODE=:StateCode)";
                                lcQuery += " union all(select CITYSTATECODEUT as statecode  from CITYSTATEMASTER where  ACTIVE_FLAG = '1' and CITYSTATECODE=:StateCode)";
                                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                                // With BindByName, the single StateCode parameter fills all four
                                // :StateCode placeholders in the union.
                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Country", tcCorrsaddcountry);
                                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateCode", tcCorrsaddstate);
                                loLdcommon.moDataadapter.Fill(loDatatablecheck);

                                if (loDatatablecheck.Rows.Count == 0)
                                {
                                    lcErrormsg += "Corrs add state code does not exist ~";
                                }

                            }
                        }
                    }
                }
                #endregion

                loDatatablecheck = new DataTable();

                // This runs for every country, India included: the correspondence country must be
                // a COUNTRY code with ACTIVE_FLAG 'Y'.
                lcQuery = @"select countrycode from COUNTRY WHERE ACTIVE_FLAG = 'Y' AND countrycode=:CountryCode";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CountryCode", tcCorrsaddcountry);
                loLdcommon.moDataadapter.Fill(loDatatablecheck);

                if (loDatatablecheck.Rows.Count == 0)
                {
                    lcErrormsg += "Corrs add state and country code not exist ~";
                }

                #region correspondance pincode
                if (tcCorrsaddcountry.Trim().ToUpper() == "IN")
                {
                    // The length is taken on the untrimmed pin, while the lookup below binds the
                    // trimmed value. Example: '560001' passes; '000000' becomes empty once zeros
                    // are removed and fails. A null pin throws here.
                    if (tcCorrsaddpin.Length != 6 || tcCorrsaddpin.Replace("0", "").Length == 0)
                    {
                        lcErrormsg += "Invalid Pincode";
                    }

                    loDatatablecheck = new DataTable();

                    // The pin must map, through PINCITYMASTER and an active CITYSTATEMASTER city,
                    // to the given state. The inner union lists state codes from the same four
                    // sources as above, without active-flag filters. The lookup runs even when the
                    // length test already failed.
                    lcQuery = @"select 'x' from PINCITYMASTER d INNER JOIN CITYSTATEMASTER c ON c.CITYMASTERCODE = d.CITYMASTERCODE INNER JOIN (select STATE,StateCode from STATE   Union select CODE,CODE from settingslist where UPPER(NAME) = 'STATE'  Union select CITYSTATECODE as STATE,CITYSTATECODE as StateCode  from CITYSTATEMASTER Union select CITYSTATECODEUT as STATE,CITYSTATECODEUT as StateCode  from CITYSTATEMASTER) e on e.STATECODE = c.CITYSTATECODE where  d.active_flag = 'Y' and c.active_flag = 'Y' and statecode =:StateUpper and PINCODE =:PinCode and CITYSTATECODE=:StateCode";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    // StateUpper is compared with the union's statecode and StateCode with
                    // CITYSTATECODE. The join also makes those two columns equal, so both bindings
                    // must match one stored code.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateUpper", tcCorrsaddstate.Trim().ToUpper());
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PinCode", tcCorrsaddpin.Trim());
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateCode", tcCorrsaddstate.Trim());
                    loLdcommon.moDataadapter.Fill(loDatatablecheck);

                    if (loDatatablecheck.Rows.Count == 0)
                    {
                        lcErrormsg = lcErrormsg + "Corresponding Pincode:" + tcCorrsaddpin + " does not exist in our records for State:" + tcCorrsaddstate;
                    }
                }
                #endregion

                loDatatablecheck = new DataTable();

                // No blank check comes before this lookup, so a missing correspondence proof finds
                // no row and is reported as not in records.
                lcQuery = @"select PROOFNATUREID from KYC_PROOFNATUREMASTER WHERE ACTIVE_FLAG = 'Y' AND PROOFNATUREID = :ProofId";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("ProofId", tcCorraddressproof);
                loLdcommon.moDataadapter.Fill(loDatatablecheck);

                if (loDatatablecheck.Rows.Count == 0)
                {
                    lcErrormsg += "Corrs address proof doesn't exists in records ~";
                }

                // Y/N is checked here, but the permanent address below is validated in full
                // whichever value is given.
                if (tcSameascorrespondence != "Y" && tcSameascorrespondence != "N")
                {
                    lcErrormsg += "corresponding and permanent add is flag value incorrect ~";
                }

                if (string.IsNullOrWhiteSpace(tcPermaddline1))
                {
                    lcErrormsg += "Perm add line1 not found  ~";
                }
                if (!string.IsNullOrWhiteSpace(tcPermaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcPermaddline2))
                    {
                        // Remove special characters before comparison
                        string permAddLine1 = new string(tcPermaddline1.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        string permAddLine2 = new string(tcPermaddline2.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        if (permAddLine1 == permAddLine2)
                        {
                            lcErrormsg += "Perm add line1 and line2 cannot be same ~";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcPermaddline2))
                {
                    if (!string.IsNullOrWhiteSpace(tcPermaddline3))
                    {
                        // Remove special characters before comparison
                        string permAddLine2 = new string(tcPermaddline2.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        string permAddLine3 = new string(tcPermaddline3.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());

                        if (permAddLine2 == permAddLine3)
                        {
                            lcErrormsg += "Perm add line2 and line3 cannot be same ~";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcPermaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcPermaddline3))
                    {
                        // Remove special characters before comparison
                        string permAddLine1 = new string(tcPermaddline1.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());
                        string permAddLine3 = new string(tcPermaddline3.ToUpper().Trim().Where(char.IsLetterOrDigit).ToArray());

                        if (permAddLine1 == permAddLine3)
                        {
                            lcErrormsg += "Perm add line1 and line3 cannot be same ~";
                        }
                    }
                }
                // The same 3–255 total length rule applies as for the correspondence address. Line 1
                // must be non-null; a null line 2 or 3 counts as empty.
                if ((tcPermaddline1.ToUpper().Trim().Length + (tcPermaddline2 ?? "").ToUpper().Trim().Length + (tcPermaddline3 ?? "").ToUpper().Trim().Length < 3) || (tcPermaddline1.ToUpper().Trim().Length + (tcPermaddline2 ?? "").ToUpper().Trim().Length + (tcPermaddline3 ?? "").ToUpper().Trim().Length > 255))
                {
                    lcErrormsg += "All Permanent Addrline1 to 3, at least 3 and at most 255 characters." + "~";
                }

                // Same all-digits rule as for the correspondence lines.
                if ((!string.IsNullOrWhiteSpace(tcPermaddline1) && tcPermaddline1.All(char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcPermaddline2) && tcPermaddline2.All(char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcPermaddline3) && tcPermaddline3.All(char.IsDigit)))
                {
                    lcErrormsg += "Permanent Address cannot be only number ~";
                }
                if (string.IsNullOrWhiteSpace(tcPermaddcity))
                {
                    lcErrormsg += "Perm add city not found ~";
                }

                if (string.IsNullOrWhiteSpace(tcPermaddstate))
                {
                    lcErrormsg += "Perm add state not found ~";
                }

                if (string.IsNullOrWhiteSpace(tcPermaddcountry))
                {
                    lcErrormsg += "Perm add country not found  ~";
                }

                #region permanent statecode handling
                // Unlike the correspondence branch, this runs for every Indian permanent address
                // without first checking that state and city are non-blank; blank values find no
                // row and add the 'not exist' message.
                loDatatablecheck = new DataTable();
                if (tcPermaddcountry.Trim().ToUpper() == "IN")
                {


                    lcQuery = @"select 1 from CITYSTATEMASTER where CITYSTATECODE=:StateCode AND CITYMASTERCODE =:CityCode";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateCode", tcPermaddstate);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CityCode", tcPermaddcity);
                    loLdcommon.moDataadapter.Fill(loDatatablecheck);

                    if (loDatatablecheck.Rows.Count == 0)
                    {
                        lcErrormsg += "Perm add state not exist in DB ~";
                    }
                    else
                    {
                        loDatatablecheck = new DataTable();

                        // Same four-source state-code lookup as for correspondence, bound to the
                        // permanent country and state.
                        lcQuery = @"select state as statecode from STATE WHERE ACTIVE_FLAG = '1' AND COUNTRY = :Country and STATECODE=:StateCode";
                        lcQuery += " union all(select CODE as statecode  from settingslist where UPPER(NAME)= 'STATE' and ACTIVE_FLAG = '1' and CODE=:StateCode)";
                        lcQuery += " union all(select CITYSTATECODE as statecode  from CITYSTATEMASTER where  ACTIVE_FLAG = '1' and CITYSTATECODE=:StateCode)";
                        lcQuery += " union all(select CITYSTATECODEUT as statecode  from CITYSTATEMASTER where  ACTIVE_FLAG = '1' and CITYSTATECODE=:StateCode)";
                        loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add("Country", tcPermaddcountry);
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateCode", tcPermaddstate);
                        loLdcommon.moDataadapter.Fill(loDatatablecheck);

                        if (loDatatablecheck.Rows.Count == 0)
                        {
                            lcErrormsg += "Perm add state code does not exist ~";
                        }

                    }
                }

                #endregion

                loDatatablecheck = new DataTable();

                // Every permanent country, Indian or not, must be a COUNTRY code with ACTIVE_FLAG
                // 'Y'.
                lcQuery = @"select countrycode from COUNTRY WHERE ACTIVE_FLAG = 'Y' AND countrycode=:CountryCode";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CountryCode", tcPermaddcountry);
                loLdcommon.moDataadapter.Fill(loDatatablecheck);

                if (loDatatablecheck.Rows.Count == 0)
                {
                    lcErrormsg += "Perm add state code does not exist ~";
                }
                #region permanent pincode
                if (tcPermaddcountry.Trim().ToUpper() == "IN")
                {
                    // Same rule as for the correspondence pin: six characters and not all zeros.
                    // tcPermaddpin must be non-null when the country is IN.
                    if (tcPermaddpin.Length != 6 || tcPermaddpin.Replace("0", "").Length == 0)
                    {
                        lcErrormsg += "Invalid Pincode";
                    }

                    loDatatablecheck = new DataTable();

                    // Same pin-to-state lookup as for correspondence, bound to the permanent state
                    // and pin.
                    lcQuery = @"select 'x' from PINCITYMASTER d INNER JOIN CITYSTATEMASTER c ON c.CITYMASTERCODE=d.CITYMASTERCODE  INNER JOIN (select STATE,StateCode from STATE union select CODE,CODE from settingslist where upper(NAME)='STATE' union select CITYSTATECODE as STATE,CITYSTATECODE as StateCode from CITYSTATEMASTER union select CITYSTATECODEUT as STATE,CITYSTATECODEUT as StateCode from CITYSTATEMASTER) e  on e.STATECODE=c.CITYSTATECODE where    d.active_flag='Y' and c.active_flag='Y' and  statecode=:StateUpper and PINCODE=:PinCode and CITYSTATECODE=:StateCode";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateUpper", tcPermaddstate.Trim().ToUpper());
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PinCode", tcPermaddpin.Trim());
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("StateCode", tcPermaddstate.Trim());
                    loLdcommon.moDataadapter.Fill(loDatatablecheck);

                    if (loDatatablecheck.Rows.Count == 0)
                    {
                        lcErrormsg = lcErrormsg + "Corresponding Pincode:" + tcPermaddpin + " does not exist in our records for State:" + tcPermaddstate;
                    }
                }
                #endregion
                loDatatablecheck = new DataTable();


                // The permanent proof is required and must be an active KYC_PROOFNATUREMASTER
                // entry.
                if (string.IsNullOrWhiteSpace(tcPfraddressproof))
                {
                    lcErrormsg += "Perm add address prof not found ~";
                }
                else
                {
                    loDatatablecheck = new DataTable();

                    lcQuery = @"select PROOFNATUREID from KYC_PROOFNATUREMASTER WHERE ACTIVE_FLAG = 'Y' AND PROOFNATUREID = :ProofId";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("ProofId", tcPfraddressproof);
                    loLdcommon.moDataadapter.Fill(loDatatablecheck);

                    if (loDatatablecheck.Rows.Count == 0)
                    {
                        lcErrormsg += "Perm add address proof doesn't exists in records ~";
                    }
                }
                // Exact 'Y' or 'N' only.
                if (tcAddressasperkra != "Y" && tcAddressasperkra != "N")
                {
                    lcErrormsg += "Address as per kra Incorrect ~";
                }
                // This is the single exit for every field error. Nothing has been written yet, so
                // no rollback is needed; the finally block still disposes the adapter and
                // connection.
                if (!string.IsNullOrWhiteSpace(lcErrormsg))
                {
                    loLdcommon.gcErrormessage = "Missing or Incorrect Parameters: " + lcErrormsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (loDatatablecheck != null)
                    {
                        loDatatablecheck.Dispose(); loDatatablecheck = null;
                    }
                    return null;
                }
                // Reached only when every check passed. The command is enlisted in the transaction
                // so that the insert and the task update commit or roll back together.
                OracleCommand oOraclecommand = loLdcommon.gcConn.CreateCommand();
                olTransaction = loLdcommon.gcConn.BeginTransaction();
                oOraclecommand.Transaction = olTransaction;


                // Each list holds one value so that every field can be bound as an array. With
                // ArrayBindCount 1, the statement runs once for that single row.
                List<string> formId = new List<string>(); List<string> PrefixId = new List<string>(); List<string> FFirstname = new List<string>(); List<string> FSecondname = new List<string>(); List<string> FLastname = new List<string>(); List<string> Nameasperpan = new List<string>();
                List<string>  Fatherspouseflag  = new List<string>(); List<string> Fatherspouseprefix = new List<string>(); List<string> Fatherspousename = new List<string>(); List<string> Mothersname    = new List<string>();
                List<string>  Gender            = new List<string>(); List<string> Maritalstatus    = new List<string>(); List<string> Occupation     = new List<string>(); List<string> Otheroccupation = new List<string>();
                List<string>  Nationality       = new List<string>(); List<string> Othernationality = new List<string>(); List<string> FResdstatuscode = new List<string>(); List<string> FResphoneno = new List<string>();
                List<string> Corrsaddline1 = new List<string>(); List<string> Corrsaddline2 = new List<string>(); List<string> Corrsaddline3 = new List<string>(); List<string> Corrsaddcountry = new List<string>();
                List<string> Corrsaddstate = new List<string>(); List<string> Corrsaddcity = new List<string>(); List<string> Corrsaddpin = new List<string>(); List<string> Corraddressproof = new List<string>();
                List<string> Corraddressrefid = new List<string>(); List<string> Corraddressproofissuedt = new List<string>(); List<string> Corraddressproofexpirydt = new List<string>(); List<string> Sameascorrespondence = new List<string>();
                List<string> Permaddline1 = new List<string>(); List<string> Permaddline2 = new List<string>(); List<string> Permaddline3 = new List<string>(); List<string> Permaddcountry = new List<string>();
                List<string> Permaddstate = new List<string>(); List<string> Permaddcity = new List<string>(); List<string> Permaddpin = new List<string>(); List<string> Pfraddressproof = new List<string>();
                List<string> Pfraddressproofrefid = new List<string>(); List<string> Pfraddressproofissuedt = new List<string>(); List<string> Pfraddressproofexpirydt = new List<string>(); List<string> Addressasperkra = new List<string>();
                List<string> Changeflag = new List<string>(); List<string> Pannamematch = new List<string>(); List<string> Pandobmatch = new List<string>(); List<string> DigilockerStatus = new List<string>();
                List<string> OCRdone = new List<string>();
                // The form code is padded with spaces to 10 characters, so 'AB123' becomes 'AB123
                // '; a longer code is left unchanged. The same padded value is bound for the
                // insert and for the update's FormCode match.
                formId.Add(tcFormcode.PadRight(10, ' '));
                PrefixId.Add(tcPrefix);
                FFirstname.Add(tcFirstname);
                FSecondname.Add(tcSecondname);
                FLastname.Add(tcLastname);
                Nameasperpan.Add(tcNameasperpan);
                Fatherspouseflag.Add(tcFatherspouseflag);
                Fatherspouseprefix.Add(tcFatherspouseprefix);
                Fatherspousename.Add(tcFatherspousename);
                Mothersname.Add(tcMothersname);
                Gender.Add(tcGender);
                Maritalstatus.Add(tcMaritalstatus);
                Occupation.Add(tcOccupation);
                Otheroccupation.Add(tcOtheroccupation);
                Nationality.Add(tcNationality);
                Othernationality.Add(tcOthernationality);
                FResdstatuscode.Add(tcResdstatuscode);
                FResphoneno.Add(tcResphoneno);
                Corrsaddline1.Add(tcCorrsaddline1);
                Corrsaddline2.Add(tcCorrsaddline2);
                Corrsaddline3.Add(tcCorrsaddline3);
                Corrsaddcountry.Add(tcCorrsaddcountry);
                Corrsaddstate.Add(tcCorrsaddstate);
                Corrsaddcity.Add(tcCorrsaddcity);
                Corrsaddpin.Add(tcCorrsaddpin);
                Corraddressproof.Add(tcCorraddressproof);
                Corraddressrefid.Add(tcCorraddressrefid);
                Corraddressproofissuedt.Add(tdCorraddressproofissuedt);
                Corraddressproofexpirydt.Add(tdCorraddressproofexpirydt);
                Sameascorrespondence.Add(tcSameascorrespondence);
                Permaddline1.Add(tcPermaddline1);
                Permaddline2.Add(tcPermaddline2);
                Permaddline3.Add(tcPermaddline3);
                Permaddcountry.Add(tcPermaddcountry);
                Permaddstate.Add(tcPermaddstate);
                Permaddcity.Add(tcPermaddcity);
                Permaddpin.Add(tcPermaddpin);
                Pfraddressproof.Add(tcPfraddressproof);
                Pfraddressproofrefid.Add(tcPfraddressproofrefid);
                Pfraddressproofissuedt.Add(tdPfraddressproofissuedt);
                Pfraddressproofexpirydt.Add(tdPfraddressproofexpirydt);
                Addressasperkra.Add(tcAddressasperkra);
                Changeflag.Add(tcKYCchange);
                Pannamematch.Add(tcPannamematch);
                Pandobmatch.Add(tcPandobmatch);
                DigilockerStatus.Add(tcDigilockerstatus);
                OCRdone.Add(tcOCRdone);
                // Only tnAngleselection 2 sets the insert text.
                if (tnAngleselection == 2)
                {
                    lcQuery = "";
                    // Columns and :name placeholders line up one to one. With BindByName on, the
                    // parameter names added below must match these placeholders; their order does
                    // not matter. Issue and expiry dates go in as the strings received, with no
                    // parsing in this method.
                    lcQuery += @"insert into newekyc.application 
(FORMID, PREFIX, FFIRSTNAME, FSECONDNAME, FLASTNAME, NAMEASPERPAN, FATHERSPOUSEFLAG, FATHERSPOUSEPREFIX, FATHERSPOUSENAME, MOTHERSNAME , GENDER, maritalstatus, OCCUPATION , OTHEROCCUPATION,NATIONALITY, OTHERNATIONALITY
, FRESDSTATUSCODE, FRESPHONENO, CORRSADDLINE1, CORRSADDLINE2, CORRSADDLINE3, CORRSADDVALCOUNTRYCODE, CORRSADDVALSTATECODE, CORRSADDCITYCODE, CORRSADDVALPINCODEID, CORRADDRESSPROOF
, CORRADDRESSREFID, CORRADDRESSPROOFISSUEDT, CORRADDRESSPROOFEXPIRYDT, SAMEASCORRESPONDENCE, PERMADDLINE1, PERMADDLINE2, PERMADDLINE3, PERMADDVALCOUNTRYCODE, PERMADDVALSTATECODE, PERMADDCITYCODE
, PERMADDVALPINCODEID, PFRADDRESSPROOF, PFRADDRESSREFID, PFRADDRESSPROOFISSUEDT, PFRADDRESSPROOFEXPIRYDT, ADDRESSASPERKRA, KYCUPDATEDFLAG, PANNAMEMATCH, PANDOBMATCH, DIGILKSTATUS
,OCRDONE)
values (:FormId,:PrefixId,:FFirstname,:FSecondname,:FLastname,:NameAsPerPan, :Fatherspouseflag,:Fatherspouseprefix,:Fatherspousename,:Mothersname  
,:Gender,:Maritalstatus,  :Occupation,  :Otheroccupation,:Nationality, :Othernationality, :FResdstatuscode, :FResphoneno
,:Corrsaddline1, :Corrsaddline2, :Corrsaddline3, :Corrsaddcountry,:Corrsaddstate, :Corrsaddcity, :Corrsaddpin, :Corraddressproof
,:Corraddressrefid, :Corraddressproofissuedt, :Corraddressproofexpirydt, :Sameascorrespondence,:Permaddline1, :Permaddline2, :Permaddline3, :Permaddcountry
,:Permaddstate, :Permaddcity, :Permaddpin, :Pfraddressproof, :Pfraddressproofrefid, :Pfraddressproofissuedt, :Pfraddressproofexpirydt
,:Addressasperkra, :Changeflag,:Pannamematch, :Pandobmatch, :DigilockerStatus,:OCRdone)";
                }
                oOraclecommand.CommandText = lcQuery;
                oOraclecommand.CommandType = CommandType.Text;
                oOraclecommand.BindByName = true;
                // ArrayBindCount must equal the length of every bound array; each array here has
                // one element.
                oOraclecommand.ArrayBindCount = 1;
                OracleParameter loFolderno = oOraclecommand.Parameters.Add("FormId", formId.ToArray()); 
                OracleParameter prefixid= oOraclecommand.Parameters.Add("PrefixId", PrefixId.ToArray()); 
                OracleParameter loFFirstname = oOraclecommand.Parameters.Add("FFirstname", FFirstname.ToArray()); oOraclecommand.Parameters.Add("FSecondname", FSecondname.ToArray()); 
                OracleParameter loFlastname = oOraclecommand.Parameters.Add("FLastname", FLastname.ToArray()); 
                OracleParameter loNameasperpan = oOraclecommand.Parameters.Add("NameAsPerPan", Nameasperpan.ToArray());
                OracleParameter loFatherspouseflag = oOraclecommand.Parameters.Add("Fatherspouseflag", Fatherspouseflag.ToArray());
                OracleParameter loFatherspouseprefix = oOraclecommand.Parameters.Add("Fatherspouseprefix", Fatherspouseprefix.ToArray()); oOraclecommand.Parameters.Add("Fatherspousename", Fatherspousename.ToArray()); 
                oOraclecommand.Parameters.Add("Mothersname", Mothersname.ToArray()); OracleParameter loGender = oOraclecommand.Parameters.Add("Gender", Gender.ToArray()); 
                OracleParameter loMaritalstatus = oOraclecommand.Parameters.Add("Maritalstatus", Maritalstatus.ToArray());
                OracleParameter loOccupation = oOraclecommand.Parameters.Add("Occupation", Occupation.ToArray()); oOraclecommand.Parameters.Add("Otheroccupation", Otheroccupation.ToArray()); 
                OracleParameter loNationality = oOraclecommand.Parameters.Add("Nationality", Nationality.ToArray()); OracleParameter loOthernationality = oOraclecommand.Parameters.Add("Othernationality", Othernationality.ToArray()); 
                OracleParameter loFResdstatuscode = oOraclecommand.Parameters.Add("FResdstatuscode", FResdstatuscode.ToArray()); oOraclecommand.Parameters.Add("FResphoneno", FResphoneno.ToArray()); 
                OracleParameter loCorrsaddline1 = oOraclecommand.Parameters.Add("Corrsaddline1", Corrsaddline1.ToArray()); OracleParameter loCorrsaddline2 = oOraclecommand.Parameters.Add("Corrsaddline2", Corrsaddline2.ToArray()); 
                OracleParameter loCorrsaddline3 = oOraclecommand.Parameters.Add("Corrsaddline3", Corrsaddline3.ToArray()); oOraclecommand.Parameters.Add("Corrsaddcountry", Corrsaddcountry.ToArray()); 
                OracleParameter loCorrsaddstate = oOraclecommand.Parameters.Add("Corrsaddstate", Corrsaddstate.ToArray()); OracleParameter loCorrsaddcity = oOraclecommand.Parameters.Add("Corrsaddcity", Corrsaddcity.ToArray()); 
                oOraclecommand.Parameters.Add("Corrsaddpin", Corrsaddpin.ToArray()); OracleParameter loCorraddressproof = oOraclecommand.Parameters.Add("Corraddressproof", Corraddressproof.ToArray()); 
                OracleParameter loCorraddressrefid = oOraclecommand.Parameters.Add("Corraddressrefid", Corraddressrefid.ToArray()); OracleParameter loCorraddressproofissuedt = oOraclecommand.Parameters.Add("Corraddressproofissuedt", Corraddressproofissuedt.ToArray()); 
                OracleParameter loCorraddressproofexpirydt = oOraclecommand.Parameters.Add("Corraddressproofexpirydt", Corraddressproofexpirydt.ToArray()); OracleParameter loSameascorrespondence = oOraclecommand.Parameters.Add("Sameascorrespondence", Sameascorrespondence.ToArray()); 
                OracleParameter loPermaddline1 = oOraclecommand.Parameters.Add("Permaddline1", Permaddline1.ToArray()); OracleParameter loPermaddline2 = oOraclecommand.Parameters.Add("Permaddline2", Permaddline2.ToArray()); 
                OracleParameter loPermaddline3 = oOraclecommand.Parameters.Add("Permaddline3", Permaddline3.ToArray()); OracleParameter loPermaddcountry = oOraclecommand.Parameters.Add("Permaddcountry", Permaddcountry.ToArray()); 
                OracleParameter loPermaddstate = oOraclecommand.Parameters.Add("Permaddstate", Permaddstate.ToArray()); OracleParameter loPermaddcity = oOraclecommand.Parameters.Add("Permaddcity", Permaddcity.ToArray()); 
                OracleParameter loPermaddpin = oOraclecommand.Parameters.Add("Permaddpin", Permaddpin.ToArray()); OracleParameter loPfraddressproof = oOraclecommand.Parameters.Add("Pfraddressproof", Pfraddressproof.ToArray()); 
                oOraclecommand.Parameters.Add("Pfraddressproofrefid", Pfraddressproofrefid.ToArray()); OracleParameter loPfraddressproofissuedt = oOraclecommand.Parameters.Add("Pfraddressproofissuedt", Pfraddressproofissuedt.ToArray()); 
                OracleParameter loPfraddressproofexpirydt = oOraclecommand.Parameters.Add("Pfraddressproofexpirydt", Pfraddressproofexpirydt.ToArray()); OracleParameter loAddressasperkra = oOraclecommand.Parameters.Add("Addressasperkra", Addressasperkra.ToArray()); 
                OracleParameter loKycupdatedflag = oOraclecommand.Parameters.Add("Changeflag", Changeflag.ToArray()); OracleParameter loPannamematch = oOraclecommand.Parameters.Add("Pannamematch", Pannamematch.ToArray()); 
                OracleParameter loPandobmatch = oOraclecommand.Parameters.Add("Pandobmatch", Pandobmatch.ToArray()); OracleParameter loDigilockerStatus = oOraclecommand.Parameters.Add("DigilockerStatus", DigilockerStatus.ToArray());
                OracleParameter loOcrDone = oOraclecommand.Parameters.Add("OCRdone", OCRdone.ToArray());
                // Executes the single-row insert inside the transaction; a constraint or
                // conversion error throws and is rolled back in the catch block.
                int lnInsert = oOraclecommand.ExecuteNonQuery();


                // Marks the form's task rows as processed. It matches every row for the FormCode,
                // whatever the statuses tested at the start.
                lcQuery = @"update raise_backofficetsk set TskfrmAppProcessFlag = 1 where FormCode= :FormId";

                // Clears the insert's bindings so that only FormId is bound for the update; the
                // command and its transaction are reused.
                oOraclecommand.Parameters.Clear();
                oOraclecommand.CommandText = lcQuery;
                oOraclecommand.CommandType = CommandType.Text;
                oOraclecommand.BindByName = true;
                oOraclecommand.ArrayBindCount = 1;
                oOraclecommand.Parameters.Add("FormId", formId.ToArray());

                int lnupdate = oOraclecommand.ExecuteNonQuery();

                // The commit comes only after both statements have run, so a failure in either
                // leaves neither in place.
                olTransaction.Commit();
                // Success-path cleanup; the finally block then disposes the connection and adapter
                // as on every other exit from the try.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                if (olTransaction != null)
                {
                    olTransaction.Dispose();
                }
                if (oOraclecommand != null)
                {
                    oOraclecommand.Parameters.Clear();
                    oOraclecommand.Dispose();

                }
                if (loDatatablecheck != null)
                {
                    loDatatablecheck.Rows.Clear();
                    loDatatablecheck.Dispose();
                }
                return "Data uploaded in application table successfully";
            }
            catch (Exception lopException)
            {
                // lnlinenumber stays 0 when the trace carries no line information.
                int lnlinenumber = 0;
                if (Regex.IsMatch(lopException.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(lopException.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        // This takes the digits after the first ":line " in the trace.
                        lnlinenumber = Convert.ToInt32(Regex.Match(lopException.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // olTransaction is non-null only once BeginTransaction has run, so failures during
                // validation skip the rollback.
                if (olTransaction != null)
                {
                    olTransaction.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The message joins the exception text, this method's name found by reflection and
                // the parsed line, e.g. 'Error Found while Fetching Client File:
                // <message>--method:UpdateProfileDetails in Line :42'.
                loLdcommon.gcErrormessage = "Error Found while Fetching Client File: " + lopException.Message + "--method:" + MethodBase.GetCurrentMethod().Name + " in Line :" + lnlinenumber;
                // The log call receives the method name, the raw trace, the composed message, the
                // firm number and the value of the EMERG_EMAIL_LOG parameter read through
                // Getstring.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, lopException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, Getstring(loLdcommon, "EMERG_EMAIL_LOG"));
                return null;
            }
            finally
            {
                // Runs on every exit from the try block, including the validation returns and the
                // catch, but not on the two connection and process checks above it. Nulling both
                // fields leaves the Cliole instance with no connection afterwards.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Value of the named setting in Systemparameters (firm 0, the table getDigioStampPDFDownload reads
        /// its Digio settings from). Empty when the connection is not open, the setting is missing or the
        /// read fails, as it is called from catch blocks.
        /// </summary>
        public string Getstring(clientlevel.Cliole loLdcommon, string tcParamname)
        {
            string lcValue = string.Empty;
            try
            {
                // Without an open connection no query is attempted and the empty default is
                // returned.
                if (loLdcommon.gcConn != null && loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    DataTable loParamvaluedt = new DataTable();
                    // Only rows for firm 0 are read; when several rows share the name, the first
                    // row returned is used.
                    OracleDataAdapter loAdapter = new OracleDataAdapter("Select Cparamvalue from Systemparameters where Cparamname = :paramname and CFIRMNO=0", loLdcommon.gcConn);
                    loAdapter.SelectCommand.BindByName = true;
                    loAdapter.SelectCommand.Parameters.Add("paramname", tcParamname);
                    loAdapter.Fill(loParamvaluedt);
                    if (loParamvaluedt.Rows.Count > 0)
                    {
                        // Convert.ToString turns a DBNull value into an empty string, so a
                        // parameter stored as null reads as empty.
                        lcValue = Convert.ToString(loParamvaluedt.Rows[0]["Cparamvalue"]);
                    }
                    loParamvaluedt.Dispose();
                    loAdapter.Dispose();
                }
            }
            catch (Exception)
            {
                lcValue = string.Empty;
            }
            return lcValue;
        }
    }
}
