/*
 * Validates the e-KYC check answers for one contract and, when tnAngleselection is 2, stores them
 * in Ekyccheck and sets the contract's ekycsteps to '1' in a single transaction. Every input
 * problem is gathered into one '~'-separated message rather than stopping at the first. Returns
 * "Y" on success and null on failure, with the reason left in loLdcommon.gcErrormessage. Once the
 * try block is entered, the connection and data adapter held by loLdcommon are disposed and set to
 * null on every path, so each call needs a fresh open connection.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        public string UpdateKYCCheckDetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode,
                                                string tcPannumber, string tcBirthdate, string tcIsUSCitizen, string tcIsKRAVerified, string tcKraresponse,
                                                string tcMobileFamily, string tcEmailFamily, string tcConsentforEsign, string tcConsentline,
                                                string tcMobileFamilypername, string tcEmailFamilypername, string tcCityofbirth, string tcAuthforInterExch, string tcEconfirmation,
                                                string tcAuthforFundSecurities, string tcOCRdone, string tcNomineauthmode = "")
        {
            string lcSql = String.Empty;
            string tcIpVIV = String.Empty;
            OracleTransaction odbTrans = null;
            // Returns null here without closing or disposing anything, because the finally block
            // below is not yet in force; the caller's connection is left as it was.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Only on a 64-bit OS is a 32-bit process refused, and the connection is closed first;
            // a 32-bit OS skips this check entirely.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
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
                string lcErrormessage = string.Empty;
                string tcHolderremarks = string.Empty;
                DataTable dt = new DataTable();
                // The contract lookup runs only when a form code was given, and its result is used
                // only to test whether any matching row exists.
                if (String.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcErrormessage = lcErrormessage + "~contract number";
                }
                else
                {
                    lcSql = "";
                    lcSql = lcSql + "select formnumber ";
                    lcSql = lcSql + "from contract where btrim(formnumber) = :f01 ";
                    // The adapter is stored on loLdcommon rather than kept local, so the finally
                    // block disposes and clears it.
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":f01", tcFormcode);
                    loLdcommon.moDataadapter.Fill(dt);
                    if (dt.Rows.Count == 0)
                    {
                        lcErrormessage = lcErrormessage + "~Pls enter a valid contract number";
                    }
                }

                if (String.IsNullOrWhiteSpace(tcPannumber))
                {
                    lcErrormessage = lcErrormessage + "~PAN number";
                }
                else
                {
                    // The pattern asks for five letters, four digits and one letter, as in
                    // ABCDE1234F; it has no anchors, so IsMatch succeeds when such a run appears
                    // anywhere in the trimmed value.
                    Regex inst = new Regex(@"[a-zA-Z]{5}[0-9]{4}[a-zA-Z]{1}");
                    if (!inst.IsMatch(tcPannumber.Trim()))
                    {
                        lcErrormessage = lcErrormessage + "~PAN number is not matching the proper format";
                    }
                }

                if (String.IsNullOrWhiteSpace(tcBirthdate))
                {
                    lcErrormessage = lcErrormessage + "~Birthdate";
                }

                if (!String.IsNullOrWhiteSpace(tcEmailFamily))
                {
                    // An empty answer skips the check; otherwise the trimmed code must be 1, 2, 3
                    // or 9, so " 2 " passes but "4" adds an error.
                    if (((tcEmailFamily.Trim() != "1") && (tcEmailFamily.Trim() != "2")) && ((tcEmailFamily.Trim() != "3") && (tcEmailFamily.Trim() != "9")))
                    {
                        lcErrormessage = lcErrormessage + "~Email linked with your bank / family account";
                    }
                }

                if (!String.IsNullOrWhiteSpace(tcMobileFamily))
                {
                    if (((tcMobileFamily.Trim() != "1") && (tcMobileFamily.Trim() != "2")) && ((tcMobileFamily.Trim() != "3") && (tcMobileFamily.Trim() != "9")))
                    {
                        lcErrormessage = lcErrormessage + "~Mobile number linked with your bank / family account";
                    }
                }
                // Unlike the email and mobile codes, the OCR, eCAS and two authorisation answers
                // are compared untrimmed and accept only "1" or "2", so " 1" is rejected.
                if (!String.IsNullOrWhiteSpace(tcOCRdone))
                {
                    if ((tcOCRdone != "1") && (tcOCRdone != "2"))
                    {
                        lcErrormessage = lcErrormessage + "~OCR done";
                    }
                }
                // Code 1 for email or mobile makes the matching person name required; both checks
                // append the same text, so it can appear twice in the message.
                if (!String.IsNullOrWhiteSpace(tcEmailFamily))
                {
                    if (tcEmailFamily.Trim() == "1")
                    {
                        if (String.IsNullOrWhiteSpace(tcEmailFamilypername))
                        {
                            lcErrormessage = lcErrormessage + "~Person name linked with your bank / family account";
                        }
                    }
                }
                if (!String.IsNullOrWhiteSpace(tcMobileFamily))
                {
                    if (tcMobileFamily.Trim() == "1")
                    {
                        if (String.IsNullOrWhiteSpace(tcMobileFamilypername))
                        {
                            lcErrormessage = lcErrormessage + "~Person name linked with your bank / family account";
                        }
                    }
                }
                if (!String.IsNullOrWhiteSpace(tcEconfirmation))
                {
                    if ((tcEconfirmation != "1") && (tcEconfirmation != "2"))
                    {
                        lcErrormessage = lcErrormessage + "~Does your bank maintain electronic record of shareholders (eCAS)";
                    }
                }
                if (!String.IsNullOrWhiteSpace(tcAuthforInterExch))
                {
                    if ((tcAuthforInterExch != "1") && (tcAuthforInterExch != "2"))
                    {
                        lcErrormessage = lcErrormessage + "~Authorization for incorporating financial and KYC information in bank records";
                    }
                }
                if (!String.IsNullOrWhiteSpace(tcAuthforFundSecurities))
                {
                    if ((tcAuthforFundSecurities != "1") && (tcAuthforFundSecurities != "2"))
                    {
                        lcErrormessage = lcErrormessage + "~Authorization for Fund Managers to hold securities on your behalf and inclusion of these details in SEBI's KYC registration Agencies data base";
                    }
                }
                
                // Example: errors "~PAN number~Birthdate" become "The following are mandatory ~PAN
                // number~Birthdate", because TrimStart drops the leading '~' and the prefix
                // supplies one.
                if (!String.IsNullOrWhiteSpace(lcErrormessage))
                {
                    loLdcommon.gcErrormessage = "The following are mandatory ~" + lcErrormessage.TrimStart(new Char[] { '~' });
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Rows?.Clear();
                    dt?.Dispose();
                    dt = null;
                    return null;
                }
                // The insert and the contract update share this command and transaction, so either
                // both are committed or the catch block rolls both back.
                OracleCommand odbCommand = loLdcommon.gcConn.CreateCommand();
                odbTrans = loLdcommon.gcConn.BeginTransaction();
                odbCommand.Transaction = odbTrans;
                // Each value is wrapped in a one-element list so it can be bound as an array
                // parameter, matching the ArrayBindCount of 1 set below.
                List<string> lcFormcode = new List<string>();
                List<string> lcBirthdate = new List<string>();
                List<string> lcPannumber = new List<string>();
                List<string> lcIsUSCitizen = new List<string>();
                List<string> lcIsKRAVerified = new List<string>();
                List<string> lcKraresponse = new List<string>();
                List<string> lcMobileFamily = new List<string>();
                List<string> lcEmailFamily = new List<string>();
                List<string> lcConsentforEsign = new List<string>();
                List<string> lcConsentline = new List<string>();
                List<string> lcMobileFamilypername = new List<string>();
                List<string> lcEmailFamilypername = new List<string>();
                List<string> lcCityofbirth = new List<string>();
                List<string> lcAuthforInterExch = new List<string>();
                List<string> lcEconfirmation = new List<string>();
                List<string> lcAuthforFundSecurities = new List<string>();
                List<string> lcOCRdone = new List<string>();
                List<string> lcNomineauthmode = new List<string>();

                // The form code is padded with spaces to ten characters, so "AB123" is bound as
                // "AB123" plus five spaces in both the insert and the contract update.
                lcFormcode.Add((tcFormcode.PadRight(10, ' ')));
                lcBirthdate.Add(tcBirthdate);
                lcPannumber.Add((tcPannumber));
                lcIsUSCitizen.Add(tcIsUSCitizen);
                lcIsKRAVerified.Add(tcIsKRAVerified);
                lcKraresponse.Add(tcKraresponse);
                lcMobileFamily.Add(tcMobileFamily);
                lcEmailFamily.Add(tcEmailFamily);
                lcConsentforEsign.Add(tcConsentforEsign);
                lcConsentline.Add(tcConsentline);
                lcMobileFamilypername.Add(tcMobileFamilypername);
                lcEmailFamilypername.Add(tcEmailFamilypername);
                lcCityofbirth.Add(tcCityofbirth);
                lcAuthforInterExch.Add(tcAuthforInterExch);
                lcEconfirmation.Add(tcEconfirmation);
                lcAuthforFundSecurities.Add(tcAuthforFundSecurities);
                lcOCRdone.Add(tcOCRdone);
                lcNomineauthmode.Add(tcNomineauthmode);

                // Any value other than 2 skips both statements, yet still commits an empty
                // transaction and returns "Y".
                if (tnAngleselection == 2)
                {
                    // insert
                    lcSql = "";
                    lcSql = lcSql + "Insert into Ekyccheck ";
                    lcSql = lcSql + "(Formnumber,Datebirth ";
                    lcSql = lcSql + ",Pan";
                    lcSql = lcSql + ",usCitizen";
                    lcSql = lcSql + ",Kraverified";
                    lcSql = lcSql + ",Kraresponse";
                    lcSql = lcSql + ",Mobilelinked";
                    lcSql = lcSql + ",Emaillinked";
                    lcSql = lcSql + ",Esignapproval";
                    lcSql = lcSql + ",Consentline";
                    lcSql = lcSql + ",Mobilepername";
                    lcSql = lcSql + ",Emailpername";
                    lcSql = lcSql + ",Birthplace";
                    lcSql = lcSql + ",Authinterexc";
                    lcSql = lcSql + ",Updateemail";
                    lcSql = lcSql + ",Authfundsec";
                    lcSql = lcSql + ",Ocramended";
                    lcSql = lcSql + ",Nomineeauthmode";
                    lcSql = lcSql + ") ";
                    // The birth date must be text in YYYYMMDD form, such as "19900115", for
                    // to_date to accept it; the form code and nominee mode are upper-cased by the
                    // database.
                    lcSql = lcSql + "values(upper(:p01),to_date(:p02,'YYYYMMDD'),:p03,:p04,:p05,:p06,:p07,:p08,:p09,:p10,:p11,:p12,:p13,:p14,:p15,:p16,:p17,upper(:p18))";
                    odbCommand.CommandText = lcSql;
                    odbCommand.CommandType = CommandType.Text;
                    odbCommand.BindByName = true;
                    // With BindByName on, the parameters are matched by name and not by position;
                    // an array bind count of 1 with one-element arrays inserts exactly one row.
                    odbCommand.ArrayBindCount = 1;
                    odbCommand.Parameters.Clear();
                    odbCommand.Parameters.Add(":p01", lcFormcode.ToArray());
                    odbCommand.Parameters.Add(":p02", lcBirthdate.ToArray());
                    odbCommand.Parameters.Add(":p03", lcPannumber.ToArray());
                    odbCommand.Parameters.Add(":p04", lcIsUSCitizen.ToArray());
                    odbCommand.Parameters.Add(":p05", lcIsKRAVerified.ToArray());
                    odbCommand.Parameters.Add(":p06", lcKraresponse.ToArray());
                    odbCommand.Parameters.Add(":p07", lcMobileFamily.ToArray());
                    odbCommand.Parameters.Add(":p08", lcEmailFamily.ToArray());
                    odbCommand.Parameters.Add(":p09", lcConsentforEsign.ToArray());
                    odbCommand.Parameters.Add(":p10", lcConsentline.ToArray());
                    odbCommand.Parameters.Add(":p11", lcMobileFamilypername.ToArray());
                    odbCommand.Parameters.Add(":p12", lcEmailFamilypername.ToArray());
                    odbCommand.Parameters.Add(":p13", lcCityofbirth.ToArray());
                    odbCommand.Parameters.Add(":p14", lcAuthforInterExch.ToArray());
                    odbCommand.Parameters.Add(":p15", lcEconfirmation.ToArray());
                    odbCommand.Parameters.Add(":p16", lcAuthforFundSecurities.ToArray());
                    odbCommand.Parameters.Add(":p17", lcOCRdone.ToArray());
                    odbCommand.Parameters.Add(":p18", lcNomineauthmode.ToArray());
                    var result = odbCommand.ExecuteNonQuery();
                    // If the insert throws, this update never runs and the catch block rolls the
                    // transaction back.
                    lcSql = "Update Contract Set ekycsteps ='1' ";
                    lcSql = lcSql + "Where btrim(formnumber) = :w01 ";
                    odbCommand.CommandText = lcSql;
                    odbCommand.CommandType = CommandType.Text;
                    odbCommand.BindByName = true;
                    odbCommand.ArrayBindCount = 1;
                    odbCommand.Parameters.Clear();
                    odbCommand.Parameters.Add(":w01", lcFormcode.ToArray());
                    var result1 = odbCommand.ExecuteNonQuery();
                }
                // The cleanup after the commit closes the connection, and the finally block then
                // disposes it and sets it to null.
                odbTrans.Commit();
                dt?.Rows?.Clear();
                dt?.Dispose();
                odbTrans?.Dispose();
                odbCommand?.Parameters?.Clear();
                odbCommand?.Dispose();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return "Y";
            }
            catch (Exception loerror)
            {
                // The line number goes only into the error message, where it helps locate the
                // failing statement.
                Int32 lnLinenumber = 0;
                // lnLinenumber stays 0 when the stack trace carries no file and line information.
                if (Regex.IsMatch(loerror.StackTrace, @".cs:line"))
                {
                    if (Regex.Match(loerror.StackTrace, @".cs:line").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(loerror.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // odbTrans is still null when the failure happens before BeginTransaction, for
                // example during the contract lookup, so there is nothing to roll back.
                if (odbTrans != null)
                {
                    odbTrans.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The message joins the exception text, the current method's name and the
                // extracted line number, with "~Line no.:" before the number.
                loLdcommon.gcErrormessage = "Error in newekycdata -" + loerror.Message + ", in the source: " + MethodBase.GetCurrentMethod().Name + " ~Line no.: " + lnLinenumber.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loerror.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "E");
                return null;
            }
            finally
            {
                // Runs after the success return, after the validation return and after the catch,
                // so loLdcommon never keeps a usable connection or adapter after any of them.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
