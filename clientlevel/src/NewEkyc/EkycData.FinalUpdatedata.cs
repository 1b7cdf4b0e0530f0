/*
 * Checks one customer form's data, read from an XML file, against an Oracle database, then writes
 * it and its document files in a single transaction. FinalUpdatedata first confirms the
 * connection, the process bitness and that the form code exists in SOFMAST. It then reads row 0 of
 * the XML and runs local rules and table lookups, collecting every problem in one message string.
 * Only when that string is empty does it begin a transaction, run the inserts, and array-bind the
 * document bytes, which are read through GetDocumentFullPath so every file stays inside the
 * document folder. State is shared through the Cliole argument: its connection, data adapter and
 * error message are used throughout, and the connection is disposed when the method ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using clientlevel;
using System.IO;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Checks the XML data for an existing form code and, when tnAngleselection is 2, writes it
        /// and the referenced document files inside one transaction on loLdcommon.gcConn. Failures
        /// caught inside the try block return null, with the reason in loLdcommon.gcErrormessage.
        /// formnumber is never reassigned, so a run that gets past every check returns an empty
        /// string, which callers can tell apart from null. The caller must pass an open connection,
        /// and the finally block disposes it and sets it to null, so each call needs a fresh one.
        /// </summary>
        public String FinalUpdatedata(Cliole loLdcommon, String tcFormcode, String tcXmlfilename, String tcFilepath, Int32 tnAngleselection, String tcDocfilepath)
        {

            // Holds the text of each query or statement as it is built; the catch block logs
            // whatever it holds last, which identifies the step that failed.
            String lcSqlcommand = string.Empty;
            // The value returned after the try block; nothing below assigns it, so success yields
            // string.Empty while each handled failure yields null.
            string formnumber = string.Empty;
            // Scratch table for the lookups. It is replaced with a new DataTable before most Fill
            // calls, because DataAdapter.Fill appends rows to an existing table and the Rows.Count
            // checks would otherwise count rows left by an earlier query.
            DataTable loDs = new DataTable();
            // One command is created up front and reused for every write. Each use clears its
            // parameters and resets CommandType, BindByName and ArrayBindCount, so nothing carries
            // over from the previous statement.
            OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTrans = null;

            // Pads the code to 10 characters, so "F123" becomes "F123" plus six spaces; the writes
            // bind this padded value, while the existence query trims it back. A blank code
            // becomes ten spaces, which the IsNullOrWhiteSpace check below still rejects. A null
            // code throws here, before the try block, so it reaches the caller as an exception
            // rather than as gcErrormessage.
            tcFormcode = tcFormcode.PadRight(10, ' ');

            try
            {
                // The method never opens the connection itself. A connection that is not already
                // open ends the call at once, and the finally block still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                // On a 64-bit operating system only a 64-bit process may continue; on a 32-bit
                // system this check is skipped. Each early exit from here on closes the connection
                // before returning null, and the finally block then disposes it.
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

                // The XML path is only checked for being non-blank here. A missing or unreadable
                // file surfaces later as an exception from ReadXml and is reported through the
                // catch block.
                if (string.IsNullOrWhiteSpace(tcXmlfilename))
                {
                    loLdcommon.gcErrormessage = "ERROR : XML file is not available/blank." + Environment.NewLine + "ERROR : LIVEDTLDATA_INVALID_XMLFILENAME";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    loLdcommon.gcErrormessage = "ERROR : Form number is blank or invalid." + Environment.NewLine + "ERROR : LIVEDTLDATA_INVALID_FORMNO";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                #region "## Check Whether This FormNumber is AVAILABLE or NOT ##"

                lcSqlcommand = "";

                // The trimmed code is compared with the trimmed stored column, so trailing spaces
                // on either side do not matter. Doubling single quotes keeps a quote inside the
                // SQL literal, so O'1 is sent as 'O''1'. The query only needs to return at least
                // one row.
                lcSqlcommand = lcSqlcommand + "SELECT * FROM SOFMAST WHERE COALESCE(trim(t_cform),'') = '" + tcFormcode.TrimEnd().Replace("'", "''") + "' ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDs);
                // Zero rows means no SOFMAST row carries this code, and the call stops before the
                // XML file is even opened.
                if (loDs.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "ERROR : Form Number is not available for UPDATING." + Environment.NewLine + "ERROR : LIVEDTLDATA_INVALID_FORMNO";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // A fresh table, so the rows from the form check are not counted by the
                // qualification lookup, which is the next query to fill loDs.
                loDs = new DataTable();
                #endregion

                #region "## XML File Reader and Read Data ##"

                DataSet loDsdata = new DataSet();

                // DataSet.ReadXml uses an inline schema if the file has one and otherwise infers
                // tables from the elements; the returned mode is not consulted. The applicant
                // fields come from Tables[0]; one other table, named by resource 205221, is
                // handled in the row loop near the end.
                System.Data.XmlReadMode xml_mode = loDsdata.ReadXml(tcXmlfilename); //read and fill data set

                // A file that parses but yields no tables is reported as corrupt. A file that does
                // not parse throws instead and ends in the catch block.
                if (loDsdata.Tables.Count == 0)
                {
                    loLdcommon.gcErrormessage = "ERROR : XML file cannot be read, Source file is corrupt." + Environment.NewLine + "ERROR : LIVEDTLDATA_READXML_FAIL";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                #endregion

                var lcErr = string.Empty;

                // Every field below comes from row 0 of the first table. An empty table makes
                // Rows[0] throw, and a missing column throws ArgumentException; both end in the
                // catch block. Convert.ToString turns DBNull into an empty string, while
                // Convert.ToInt32 and Convert.ToInt16 throw on DBNull or non-numeric text, so
                // every numeric column read here must be present and filled.
                string ldTrandate = Convert.ToString(loDsdata.Tables[0].Rows[0]["ACCOUNT_OPENING_DATE"]);

                // Integer flags read here fail the whole call through the catch block if the
                // element is empty or holds text such as "Y".
                Int32 lnAnnualtaxflag = Convert.ToInt32(loDsdata.Tables[0].Rows[0]["ANNUAL_TAXFLAG"]);
                Int32 lnAadhaarselectionflag = Convert.ToInt32(loDsdata.Tables[0].Rows[0]["ADDRESSPROOFFROMAADHAAR"]);

                string lcAccounttype = Convert.ToString(loDsdata.Tables[0].Rows[0]["ACCOUNT_TYPE"]);

                // Each yes/no option is reduced to "1" when the value is exactly 1 and "0"
                // otherwise, so 2 or -1 both become "0". These strings feed both the opt-out check
                // and the insert parameters.
                string lcIschqfacilityreq = Convert.ToInt16(loDsdata.Tables[0].Rows[0]["CHEQUEFACILITYREQUIRED"]) == 1 ? "1" : "0";
                string lcIssmsallow = Convert.ToInt16(loDsdata.Tables[0].Rows[0]["SMSREQUIRED"]) == 1 ? "1" : "0";
                string lcIschqfacility = Convert.ToInt16(loDsdata.Tables[0].Rows[0]["ACCOUNTTYPE_OPTED_CHQBOOK_FACILITY"]) == 1 ? "1" : "0";
                // Read as Int16, so a value above 32767 or below -32768 throws OverflowException
                // and fails the call through the catch block.
                Int16 lcTotalcheques = Convert.ToInt16(loDsdata.Tables[0].Rows[0]["CHEQUE_BOOK_LEAVES_REQUIRED"]);
                string lcIsnomination = Convert.ToInt16(loDsdata.Tables[0].Rows[0]["NOMINATION_REQUIRED"]) == 1 ? "1" : "0";
                string lcFocusproduct = Convert.ToInt16(loDsdata.Tables[0].Rows[0]["FOCUSED_AREA_PRODUCTS"]) == 1 ? "1" : "0";
                // The converted value is not stored, but the conversion still fails the call when
                // DP_OPT is missing or is not an integer.
                Convert.ToInt32(loDsdata.Tables[0].Rows[0]["DP_OPT"]);

                // Read as integers, so both columns must exist and hold numbers even though only
                // their presence is enforced here.
                Int32 lnIscustomername = Convert.ToInt32(loDsdata.Tables[0].Rows[0]["FINALCUSTOMERNAME_BLANK"]);
                Int32 lnIsfathername = Convert.ToInt32(loDsdata.Tables[0].Rows[0]["FINALFATHERNAME_BLANK"]);
                Convert.ToString(loDsdata.Tables[0].Rows[0]["FINALDATEOFBIRTH_BLANK"]);

                // These four columns are optional: each is converted only when the first table has
                // it, so a file without them passes, while a present but non-integer value still
                // throws.
                if (loDsdata.Tables[0].Columns.Contains(StringDecoder.ReadResourceString(201896)))
                {
                    Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(201896)]);
                }
                if (loDsdata.Tables[0].Columns.Contains(StringDecoder.ReadResourceString(201941)))
                {
                    Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(201941)]);
                }
                if (loDsdata.Tables[0].Columns.Contains(StringDecoder.ReadResourceString(201978)))
                {
                    Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(201978)]);
                }
                if (loDsdata.Tables[0].Columns.Contains(StringDecoder.ReadResourceString(202003)))
                {
                    Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202003)]);
                }

                string lcEmailid = Convert.ToString(loDsdata.Tables[0].Rows[0]["EMAILID"]);
                Int32 lnIsmobileno = Convert.ToInt32(loDsdata.Tables[0].Rows[0]["MOBILENO"]);

                // Unlike the guarded block above, these five columns are converted without a
                // Columns.Contains check, so each must exist in the first table and hold an
                // integer.
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202078)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202097)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202132)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202153)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202198)]);

                // ldFormdate is not read from the XML; it stays at DateTime.MinValue, and that is
                // the value the insert formats as the form date.
                DateTime ldFormdate = DateTime.MinValue;

                // Name, address and bank fields are read as text. A missing element value becomes
                // an empty string, never null, so the Trim and ToUpper calls below cannot hit a
                // null reference.
                string lcFirstname = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202227)]);
                string lcMiddlename = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202248)]);
                string lcLastname = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202271)]);

                string lcCurraddress1 = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202290)]);
                string lcCurraddress2 = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202317)]);
                string lcCurraddress3 = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202344)]);
                string lcCurrcity = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202371)]);
                string lcCurrpincode = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202390)]);
                string lcCurrstate = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202415)]);
                string lcCurrcountry = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202436)]);

                string lcPermaddress1 = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202461)]);
                string lcPermaddress2 = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202494)]);
                string lcPermaddress3 = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202527)]);
                string lcPermcity = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202560)]);
                string lcPermpincode = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202585)]);
                string lcPermstate = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202616)]);
                string lcPermcountry = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202643)]);

                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202674)]);
                string lcBankname = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202703)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202722)]);
                // The bank account type is not taken from the XML; it is set to the resource value
                // 37154.
                string lcBankaccounttype = StringDecoder.ReadResourceString(37154);
                string lcIfsccode = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202749)]);
                string lcBankaccountno = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202768)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202787)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202818)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202837)]);

                string lcImagesdoc = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202876)]);
                string lcGender = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202915)]);
                // Codes are left-padded to two digits: "3" becomes "03" and "12" stays "12".
                // Occupation and qualification are padded the same way, and the insert pads
                // marital status and qualification again, which leaves two-character values
                // unchanged.
                string lcMaritalstatus = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202930)]).PadLeft(2, '0');
                string lcPlaceofbirth = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202959)]);
                // Resident flag: an integer 0 maps to "0" and any other integer maps to "1".
                string lcResidentflag = Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(202982)]) == 0 ? "0" : "1";
                string lcOccupation = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203015)]).PadLeft(2, '0');
                string lcQualification = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203036)]).PadLeft(2, '0');
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203059)]);
                // These integers are bound directly as insert parameters, so a non-numeric value
                // in the XML fails the call here instead of at the database.
                Int32 lnNationalityflag = Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203096)]);
                Int32 lnIncomegroup = Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203129)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203172)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203203)]);
                Int32 lnTaxstatus = Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203234)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203277)]);
                // Nationality becomes one of two resource values chosen by the flag: 1 selects
                // 13601 and anything else selects 13606. The marital-status check below accepts
                // the same two values.
                string lcNationality = lnNationalityflag == 1 ? StringDecoder.ReadResourceString(13601) : StringDecoder.ReadResourceString(13606);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203308)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203327)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203350)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203399)]);
                Convert.ToInt32(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203426)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203461)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203496)]);
                string lcRelation = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203525)]);
                string lcApplicantDecname = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203562)]);

                // The full name joins the three parts with the resource separator 4495, so its
                // length includes both separators even when the middle name is empty. The
                // special-character check and the length check both run on this combined value.
                string lcCustomername = lcFirstname + StringDecoder.ReadResourceString(4495) + lcMiddlename + StringDecoder.ReadResourceString(4495) + lcLastname;
                // lcCategorycode stays empty; the insert binds it padded to "00".
                string lcCategorycode = string.Empty;
                // The declared name doubles as the signatory name and, below, as the applicant
                // first name in the bank write.
                string lcApplicantsignname = lcApplicantDecname;
                string lcApplicantDecplace = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203589)]);
                string lcApplicantDecdate = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203632)]);
                string lcApplicantfirstname = lcApplicantDecname;
                string lcSecdecplace = Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203661)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203700)]);
                Convert.ToString(loDsdata.Tables[0].Rows[0][StringDecoder.ReadResourceString(203719)]);

                string lcSpecialchar = string.Empty;
                string lcbankRemark = string.Empty;
                string lcbranchname = string.Empty;
                string lcbackofinstrument = string.Empty;
                string lcbankPan = string.Empty;
                // The number bound for this field is a fixed resource value, not something read
                // from the XML.
                string lcCkycnumber = StringDecoder.ReadResourceString(29322);

                // From here on each check appends a message to lcErr instead of returning, so one
                // call reports every problem together. The method stops only at the lcErr test
                // that follows the row loop.
                lcSpecialchar = checkspecialchar(lcCustomername, "");
                if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                {
                    lcErr = lcErr + " <BR>  Please Remove Special Characters in Customer Name: " + lcSpecialchar;
                }
                if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                {
                    // When the characters returned by checkspecialchar are all digits, a second
                    // message about digits is added on top of the first.
                    if (lcSpecialchar.All(Char.IsDigit))
                    {
                        lcErr = lcErr + " <BR> Digit's not allowed as a customer name";
                    }
                }

                // Accepts 2 to 100 characters inclusive, measured on the joined name including
                // separators.
                if (lcCustomername.Length < 2 || lcCustomername.Length > 100)
                {
                    lcErr = lcErr + " <BR> Please enter valid Customer Name, must be between 2 or 50 length";
                }

                if (string.IsNullOrWhiteSpace(ldTrandate))
                {
                    lcErr = lcErr + " <BR> Please Enter Valid Trandate";
                }

                // All returns true for an empty string, so a blank value passes this digit test
                // and is reported only by the blank check just above. For example, "12345678"
                // passes and "12-34" fails.
                if (!ldTrandate.ToString().All(Char.IsDigit))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(1994);
                }

                if (string.IsNullOrWhiteSpace(lcEmailid))
                {
                    lcErr = lcErr + " <BR> Email is Blank";
                }

                // This runs whether or not the blank check above fired; its message comes from
                // resource 204076.
                if (!IsValidEmail(lcEmailid))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(204076);
                }

                if (string.IsNullOrWhiteSpace(lcAccounttype))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(6299);
                }
                else
                {
                    // The account type is trimmed and then matched against the pattern from
                    // resource 6360. The Regex object is built on every call.
                    Regex loAccounttypeRegex = new Regex(StringDecoder.ReadResourceString(6360));
                    if (!loAccounttypeRegex.IsMatch(lcAccounttype.Trim()))
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(6423);
                    }
                }

                if (string.IsNullOrWhiteSpace(ldFormdate.ToString()))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(6466);
                }

                if (!string.IsNullOrWhiteSpace(lcResidentflag))
                {
                    if (lcResidentflag != "1" && lcResidentflag != "0")
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(6947);
                    }
                }

                if (string.IsNullOrWhiteSpace(lcFirstname))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(13206);
                }
                else
                {
                    // The first name is required, while the middle and last names are checked only
                    // when present. Each part is trimmed before the special-character check, and
                    // whatever that check returns is appended after the message for that part.
                    lcSpecialchar = checkspecialchar(lcFirstname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(13267) + lcSpecialchar;
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcMiddlename))
                {
                    lcSpecialchar = string.Empty;
                    lcSpecialchar = checkspecialchar(lcMiddlename.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(13348) + lcSpecialchar;
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcLastname))
                {
                    lcSpecialchar = string.Empty;
                    lcSpecialchar = checkspecialchar(lcLastname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(13431) + lcSpecialchar;
                    }
                }

                lcSpecialchar = string.Empty;
                // Place of birth is checked even when blank; trimming an empty string is harmless,
                // and the result decides whether a message is added.
                lcSpecialchar = checkspecialchar(lcPlaceofbirth.Trim(), "");
                if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(13767) + lcSpecialchar;
                }

                if (string.IsNullOrWhiteSpace(lcGender))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(13949);
                }
                else if (lcGender.Substring(0, 1) != StringDecoder.ReadResourceString(14002))
                {
                    if (lcGender.Substring(0, 1) != StringDecoder.ReadResourceString(14005))
                    {
                        if (lcGender.Substring(0, 1) != StringDecoder.ReadResourceString(14008))
                        {
                            lcErr = lcErr + StringDecoder.ReadResourceString(14011);
                        }
                    }
                }

                if (string.IsNullOrWhiteSpace(lcMaritalstatus))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(14155);
                }
                else if (!string.IsNullOrWhiteSpace(lcMaritalstatus))
                {
                    // Marital status is upper-cased and trimmed, and must then equal one of the
                    // two resource values also used for nationality.
                    if (lcMaritalstatus.ToUpper().Trim() != StringDecoder.ReadResourceString(13601))
                    {
                        if (lcMaritalstatus.ToUpper().Trim() != StringDecoder.ReadResourceString(13606))
                        {
                            lcErr = lcErr + StringDecoder.ReadResourceString(14226);
                        }
                    }
                }

                if (string.IsNullOrWhiteSpace(lcQualification))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(14277);
                }
                else
                {
                    // The qualification lookup text is built from resource fragments around the
                    // padded code, with quotes doubled, and fragment 568 follows the value. Only
                    // whether a row comes back matters.
                    lcSqlcommand = StringDecoder.ReadResourceString(14336);
                    lcSqlcommand += StringDecoder.ReadResourceString(14466);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(14581) + lcQualification.Replace("'", "''") + StringDecoder.ReadResourceString(568);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs.Rows.Count == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(14684);
                    }
                }

                if (lcNationality != StringDecoder.ReadResourceString(13601))
                {
                    if (lcNationality != StringDecoder.ReadResourceString(13606))
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(14801);
                    }
                }

                if (string.IsNullOrWhiteSpace(lcCurraddress1))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(15399);
                }

                if (!string.IsNullOrWhiteSpace(lcCurraddress1))
                {
                    if (!string.IsNullOrWhiteSpace(lcCurraddress2))
                    {
                        // Each pair of present address lines is compared upper-cased and trimmed,
                        // so "Main Road" and " MAIN ROAD " count as a repeat. A blank line is
                        // never compared.
                        if (lcCurraddress1.ToUpper().Trim() == lcCurraddress2.ToUpper().Trim())
                        {
                            lcErr = lcErr + StringDecoder.ReadResourceString(15484);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcCurraddress2))
                {
                    if (!string.IsNullOrWhiteSpace(lcCurraddress3))
                    {
                        if (lcCurraddress2.ToUpper().Trim() == lcCurraddress3.ToUpper().Trim())
                        {
                            lcErr = lcErr + StringDecoder.ReadResourceString(15614);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcCurraddress1) && !string.IsNullOrWhiteSpace(lcCurraddress3))
                {
                    if (lcCurraddress1.ToUpper().Trim() == lcCurraddress3.ToUpper().Trim())
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(15744);
                    }
                }

                // The trimmed lengths of the three lines must add up to 3 through 255 inclusive.
                // For example, "A", "B" and "" total 2 and are rejected.
                if (lcCurraddress1.ToUpper().Trim().Length + lcCurraddress2.ToUpper().Trim().Length + lcCurraddress3.ToUpper().Trim().Length < 3 || lcCurraddress1.ToUpper().Trim().Length + lcCurraddress2.ToUpper().Trim().Length + lcCurraddress3.ToUpper().Trim().Length > 255)
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(15871);
                }

                // A present line made only of digits, such as "221", is rejected; "221 B" passes
                // because the space is not a digit.
                if ((!string.IsNullOrWhiteSpace(lcCurraddress1) && lcCurraddress1.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(lcCurraddress2) && lcCurraddress2.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(lcCurraddress3) && lcCurraddress3.All(Char.IsDigit)))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(15950);
                }

                if (string.IsNullOrWhiteSpace(lcCurrcity))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(16057);
                }

                if (string.IsNullOrWhiteSpace(lcCurrstate))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(16136);
                }

                if (string.IsNullOrWhiteSpace(lcCurrcountry))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(16217);
                }

                // Country lookup. On a match, lcCurrcountry is replaced by column 204317 of the
                // first row, so later comparisons and the insert use the stored value rather than
                // the XML text. With no match, the XML text is kept and a message is added.
                loDs = new DataTable();
                lcSqlcommand = StringDecoder.ReadResourceString(204113);
                lcSqlcommand += StringDecoder.ReadResourceString(15030);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(204240) + lcCurrcountry.Replace("'", "''") + StringDecoder.ReadResourceString(568);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDs);
                if (loDs.Rows.Count == 0)
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(17116);
                }
                else
                {
                    lcCurrcountry = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204317)]);
                }
                loDs = new DataTable();

                // The state and pincode checks below apply only when the resolved country equals
                // resource 16302. For any other country, state, city and pincode are written
                // exactly as read.
                if (lcCurrcountry.Trim().ToUpper() == StringDecoder.ReadResourceString(16302))
                {
                    if (!string.IsNullOrWhiteSpace(lcCurrstate))
                    {
                        if (!string.IsNullOrWhiteSpace(lcCurrcity))
                        {
                            lcSqlcommand = StringDecoder.ReadResourceString(204334);
                            lcSqlcommand += StringDecoder.ReadResourceString(16402);
                            // The state code is left-padded to three digits, so "7" becomes "007",
                            // before the lookup. The lookup runs only when both state and city are
                            // present, and a match replaces lcCurrstate with column 204518.
                            lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(204449) + lcCurrstate.PadLeft(3, '0').Replace("'", "''") + StringDecoder.ReadResourceString(568);

                            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.Fill(loDs);
                            if (loDs.Rows.Count == 0)
                            {
                                lcErr = lcErr + StringDecoder.ReadResourceString(16621);
                            }
                            else
                            {
                                lcCurrstate = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204518)]);
                            }
                        }
                    }
                }

                if (lcCurrcountry.Trim().ToUpper() == StringDecoder.ReadResourceString(16302))
                {
                    // The pincode must be exactly six characters and must not become empty once
                    // every occurrence of resource 17181 is removed. Both failures share one
                    // message.
                    if (lcCurrpincode.Length != 6 || lcCurrpincode.Replace(StringDecoder.ReadResourceString(17181), "").Length == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(17184);
                    }

                    loDs = new DataTable();
                    lcSqlcommand = StringDecoder.ReadResourceString(17251);
                    lcSqlcommand += StringDecoder.ReadResourceString(17383);
                    // The pincode lookup uses lcCurrstate after the state lookup may have replaced
                    // it, so the pair is checked against the stored state value. That is why this
                    // query has to follow the state lookup.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(17460) + lcCurrstate.Trim().ToUpper().Replace("'", "''") + StringDecoder.ReadResourceString(413);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(17525) + lcCurrpincode.Trim().Replace("'", "''") + StringDecoder.ReadResourceString(17570);
                    lcSqlcommand += StringDecoder.ReadResourceString(17589);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs.Rows.Count == 0)
                    {
                        // With no match, the full query text is written to the error log, and the
                        // message carries the pincode and state that were tried.
                        loLdcommon.WriteToErrorLog("", "", "", "", lcSqlcommand);
                        lcErr = lcErr + StringDecoder.ReadResourceString(204531) + lcCurrpincode + StringDecoder.ReadResourceString(17649) + lcCurrstate;
                    }
                }
                // A fresh table, so the permanent-address lookups below do not count rows returned
                // for the current address.
                loDs = new DataTable();

                if (string.IsNullOrWhiteSpace(lcPermaddress1))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(18219);
                }

                // The permanent address goes through the same duplicate, length and digits-only
                // rules as the current address.
                if (!string.IsNullOrWhiteSpace(lcPermaddress1) && !string.IsNullOrWhiteSpace(lcPermaddress2))
                {
                    if (lcPermaddress1.ToUpper().Trim() == lcPermaddress2.ToUpper().Trim())
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(18294);
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcPermaddress2) && !string.IsNullOrWhiteSpace(lcPermaddress3))
                {
                    if (lcPermaddress2.ToUpper().Trim() == lcPermaddress3.ToUpper().Trim())
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(18413);
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcPermaddress1))
                {
                    if (!string.IsNullOrWhiteSpace(lcPermaddress3))
                    {
                        if (lcPermaddress1.ToUpper().Trim() == lcPermaddress3.ToUpper().Trim())
                        {
                            lcErr = lcErr + StringDecoder.ReadResourceString(18530);
                        }
                    }
                }

                if (lcPermaddress1.ToUpper().Trim().Length + lcPermaddress2.ToUpper().Trim().Length + lcPermaddress3.ToUpper().Trim().Length < 3 || lcPermaddress1.ToUpper().Trim().Length + lcPermaddress2.ToUpper().Trim().Length + lcPermaddress3.ToUpper().Trim().Length > 255)
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(18647);
                }

                if ((!string.IsNullOrWhiteSpace(lcPermaddress1) && lcPermaddress1.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(lcPermaddress2) && lcPermaddress2.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(lcPermaddress3) && lcPermaddress3.All(Char.IsDigit)))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(18716);
                }

                if (string.IsNullOrWhiteSpace(lcPermcity))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(18813);
                }

                if (string.IsNullOrWhiteSpace(lcPermstate))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(18882);
                }

                if (string.IsNullOrWhiteSpace(lcPermcountry))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(18953);
                }

                loDs = new DataTable();
                lcSqlcommand = StringDecoder.ReadResourceString(204113);
                lcSqlcommand += StringDecoder.ReadResourceString(15030);
                // Uses the same country query prefix as the current address, with its own fragment
                // before the value; a match replaces lcPermcountry with column 204317.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(204564) + lcPermcountry.Replace("'", "''") + StringDecoder.ReadResourceString(568);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDs);
                if (loDs.Rows.Count == 0)
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(19128);
                }
                else
                {
                    lcPermcountry = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204317)]);
                }
                loDs = new DataTable();

                if (lcPermcountry.Trim().ToUpper() == StringDecoder.ReadResourceString(16302))
                {
                    // Unlike the current address, this state lookup runs whenever the country
                    // matches, without requiring state and city to be present. It reads column
                    // 204694 on a match.
                    lcSqlcommand = StringDecoder.ReadResourceString(204334);
                    lcSqlcommand += StringDecoder.ReadResourceString(16402);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(204449) + lcPermstate.PadLeft(3, '0').Replace("'", "''") + StringDecoder.ReadResourceString(568);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs.Rows.Count == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(204639);
                    }
                    else
                    {
                        lcPermstate = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204694)]);
                    }

                    if (lcPermpincode.Length != 6 || lcPermpincode.Replace(StringDecoder.ReadResourceString(17181), "").Length == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(19183);
                    }

                    loDs = new DataTable();
                    lcSqlcommand = StringDecoder.ReadResourceString(17251);
                    lcSqlcommand += StringDecoder.ReadResourceString(17383);
                    // Again built after the state lookup, so the pincode is checked against the
                    // state value it may have just replaced.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(17460) + lcPermstate.Trim().ToUpper().Replace("'", "''") + StringDecoder.ReadResourceString(413);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(19240) + lcPermpincode.Trim().Replace("'", "''") + StringDecoder.ReadResourceString(19285);
                    lcSqlcommand += StringDecoder.ReadResourceString(17589);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs.Rows.Count == 0)
                    {
                        loLdcommon.WriteToErrorLog("", "", "", "", lcSqlcommand);
                        lcErr = lcErr + StringDecoder.ReadResourceString(204707) + lcPermpincode + StringDecoder.ReadResourceString(17649) + lcPermstate;
                    }
                }

                // Occupation lookup on the trimmed, padded code; only whether a row comes back
                // matters.
                if (!string.IsNullOrEmpty(lcOccupation))
                {
                    loDs = new DataTable();
                    lcSqlcommand = StringDecoder.ReadResourceString(29865);
                    lcSqlcommand += StringDecoder.ReadResourceString(30071);
                    lcSqlcommand += StringDecoder.ReadResourceString(30257);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(30372) + lcOccupation.Trim().Replace("'", "''") + StringDecoder.ReadResourceString(413);
                    lcSqlcommand += StringDecoder.ReadResourceString(30516);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs.Rows.Count == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(30652);
                    }
                }

                // The relation lookup runs only for a non-empty value, and that value is not
                // trimmed, unlike occupation.
                if (!string.IsNullOrEmpty(lcRelation))
                {
                    loDs = new DataTable();
                    lcSqlcommand = StringDecoder.ReadResourceString(30709);
                    lcSqlcommand += StringDecoder.ReadResourceString(30796);
                    lcSqlcommand += StringDecoder.ReadResourceString(30867);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(30930) + lcRelation.Replace("'", "''") + StringDecoder.ReadResourceString(413);
                    lcSqlcommand += StringDecoder.ReadResourceString(30967);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs.Rows.Count == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(31052);
                    }
                }

                // The account number must be all digits; an empty value passes, because All is
                // true for an empty sequence.
                if (!lcBankaccountno.All(Char.IsDigit))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(36626);
                }

                loDs = new DataTable();
                // A null result counts as an unknown IFSC code. Otherwise row 0 supplies the bank
                // name, branch and a third value, and the bank name read from the XML is
                // overwritten by the master's name.
                loDs = getNewEkycIFSCmaster(loLdcommon, lcIfsccode, false, false, false, "");
                if (loDs == null)
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(37071);
                }
                else
                {
                    lcBankname = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204740)]);
                    lcbranchname = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204759)]);
                    lcbackofinstrument = Convert.ToString(loDs.Rows[0][StringDecoder.ReadResourceString(204778)]);

                    loDs = new DataTable();
                    lcSqlcommand = StringDecoder.ReadResourceString(204801);
                    // The master's bank name, upper-cased and trimmed, drives a second lookup
                    // whose first row supplies lcbankRemark. With no match, lcbankRemark stays
                    // empty and a message is added.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(204872) + lcBankname.ToUpper().Trim().Replace("'", "''") + StringDecoder.ReadResourceString(413);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDs);
                    if (loDs == null || loDs != null && loDs.Rows.Count == 0)
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(204973);
                    }
                    else
                    {
                        lcbankRemark = Convert.ToString(loDs?.Rows?[0]?[StringDecoder.ReadResourceString(205062)]);
                    }
                }

                if (lcBankaccounttype != StringDecoder.ReadResourceString(37154))
                {
                    if (lcBankaccounttype != StringDecoder.ReadResourceString(37169))
                    {
                        if (lcBankaccounttype != StringDecoder.ReadResourceString(37182))
                        {
                            lcErr = lcErr + StringDecoder.ReadResourceString(37197);
                        }
                    }
                }

                // The bank name check passes resource 37577 as its second argument, where the name
                // checks pass an empty string.
                lcSpecialchar = checkspecialchar(lcBankname.Trim(), StringDecoder.ReadResourceString(37577));
                if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(37614) + lcSpecialchar;
                }

                if (lcIschqfacilityreq != "1")
                {
                    if (lcIschqfacilityreq != "0")
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(42237);
                    }
                }

                if (lcIssmsallow != "1")
                {
                    if (lcIssmsallow != "0")
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(42716);
                    }
                }

                if (lcIschqfacility != "1" && lcIschqfacility != "0")
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(42572);
                }

                if (lcIsnomination != "1" && lcIsnomination != "0")
                {
                    lcErr = lcErr + StringDecoder.ReadResourceString(42300);
                }

                // Adds a combined message when all four options are "0", so at least one of the
                // cheque facility request, SMS, cheque book facility or nomination options must be
                // "1".
                if (lcIschqfacilityreq == "0")
                {
                    if (lcIssmsallow == "0")
                    {
                        if (lcIschqfacility == "0")
                        {
                            if (lcIsnomination == "0")
                            {
                                lcErr = lcErr + StringDecoder.ReadResourceString(205081);
                            }
                        }
                    }
                }

                if (lcFocusproduct != "1")
                {
                    if (lcFocusproduct != "0")
                    {
                        lcErr = lcErr + StringDecoder.ReadResourceString(45095) + lcFocusproduct;
                    }
                }

                // The optional table named by resource 205221 is checked row by row. Per-row
                // messages start with "~" and the row's 205236 value, so several rows can be told
                // apart in one message.
                if (loDsdata.Tables.Contains(StringDecoder.ReadResourceString(205221)))
                {
                    if (loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows.Count > 0)
                    {
                        for (Int32 i = 0; i <= loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows.Count - 1; i++)
                        {
                            // A 205236 value of 0 adds a message without the row prefix. A blank
                            // or non-numeric 205236 throws and ends the call through the catch
                            // block.
                            if (Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) == 0)
                            {
                                lcErr = lcErr + StringDecoder.ReadResourceString(205257);
                            }
                            // 205310 must be positive and 205396 must be 0 or 1; the four text
                            // columns checked after them must be non-blank once converted with
                            // ToString.
                            if (Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205310)]) <= 0)
                            {
                                lcErr = lcErr + "~" + Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) + StringDecoder.ReadResourceString(205337);
                            }
                            if (Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205396)]) != 0)
                            {
                                if (Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205396)]) != 1)
                                {
                                    lcErr = lcErr + "~" + Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) + StringDecoder.ReadResourceString(205427);
                                }
                            }
                            if (string.IsNullOrWhiteSpace(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205496)].ToString()))
                            {
                                lcErr = lcErr + "~" + Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) + StringDecoder.ReadResourceString(205523);
                            }
                            if (string.IsNullOrWhiteSpace(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205594)].ToString()))
                            {
                                lcErr = lcErr + "~" + Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) + StringDecoder.ReadResourceString(205627);
                            }
                            if (string.IsNullOrWhiteSpace(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205704)].ToString()))
                            {
                                lcErr = lcErr + "~" + Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) + StringDecoder.ReadResourceString(205735);
                            }
                            if (string.IsNullOrWhiteSpace(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205802)].ToString()))
                            {
                                lcErr = lcErr + "~" + Convert.ToInt32(loDsdata.Tables[StringDecoder.ReadResourceString(205221)].Rows[i][StringDecoder.ReadResourceString(205236)]) + StringDecoder.ReadResourceString(205837);
                            }
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcErr))
                {
                    // TrimStart removes only tildes at the very start, so "~2msg" is reported as
                    // "ERROR : 2msg"; tildes inside the string stay as separators.
                    loLdcommon.gcErrormessage = "ERROR : " + lcErr.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    // Validation failures return here, before any transaction starts, so nothing
                    // has been written yet.
                    loDs?.Dispose(); loDs = null;
                    return null;
                }

                #region "Starting the Transaction"

                // Every command after this runs in this transaction, and its writes become
                // permanent only when Commit is reached at the end of the branch below.
                loTrans = loLdcommon.gcConn.BeginTransaction();
                loCmd.Transaction = loTrans;

                #endregion

                #region "Inserting Records .. "

                // Parallel lists holding one entry per document. The array-bound insert needs
                // every bound list to have the same length, and each parsing branch adds exactly
                // one item per document to each list it uses.
                List<string> ldFormcode = new List<string>();
                List<byte[]> ldDocbyte = new List<byte[]>();
                List<string> ldDoccode = new List<string>();
                List<Int32> ldOrdercode = new List<Int32>();
                List<string> ldDocradio = new List<string>();
                List<string> ldUploadfile = new List<string>();
                List<string> ldDocflag = new List<string>();
                List<string> ldDocfile = new List<string>();

                // Only the value 2 runs the writes. Any other value skips to the return of
                // formnumber without executing a statement in the transaction.
                if (tnAngleselection == 2)
                {
                    lcSqlcommand = "";
                    lcSqlcommand += StringDecoder.ReadResourceString(205904);
                    lcSqlcommand += StringDecoder.ReadResourceString(205983);
                    lcSqlcommand += StringDecoder.ReadResourceString(206271);
                    lcSqlcommand += StringDecoder.ReadResourceString(206581);
                    lcSqlcommand += StringDecoder.ReadResourceString(206909);
                    lcSqlcommand += StringDecoder.ReadResourceString(207277);
                    lcSqlcommand += StringDecoder.ReadResourceString(207591);
                    lcSqlcommand += StringDecoder.ReadResourceString(207925);
                    lcSqlcommand += StringDecoder.ReadResourceString(208217);
                    lcSqlcommand += StringDecoder.ReadResourceString(208561);
                    lcSqlcommand += StringDecoder.ReadResourceString(208863);
                    lcSqlcommand += StringDecoder.ReadResourceString(209185);
                    lcSqlcommand += StringDecoder.ReadResourceString(8714);
                    lcSqlcommand += StringDecoder.ReadResourceString(8791);
                    lcSqlcommand += StringDecoder.ReadResourceString(8838);
                    lcSqlcommand += StringDecoder.ReadResourceString(209337);
                    lcSqlcommand += StringDecoder.ReadResourceString(209479);
                    lcSqlcommand += StringDecoder.ReadResourceString(209570);
                    lcSqlcommand += StringDecoder.ReadResourceString(209687);
                    lcSqlcommand += StringDecoder.ReadResourceString(209758);
                    lcSqlcommand += StringDecoder.ReadResourceString(209849);
                    lcSqlcommand += StringDecoder.ReadResourceString(209944);
                    lcSqlcommand += StringDecoder.ReadResourceString(210031);
                    lcSqlcommand += StringDecoder.ReadResourceString(210110);
                    lcSqlcommand += StringDecoder.ReadResourceString(210213);
                    lcSqlcommand += StringDecoder.ReadResourceString(210316);
                    lcSqlcommand += StringDecoder.ReadResourceString(210419);
                    lcSqlcommand += StringDecoder.ReadResourceString(210532);
                    lcSqlcommand += StringDecoder.ReadResourceString(210639);
                    lcSqlcommand += StringDecoder.ReadResourceString(210744);
                    lcSqlcommand += StringDecoder.ReadResourceString(210843);
                    lcSqlcommand += StringDecoder.ReadResourceString(210942);
                    lcSqlcommand += StringDecoder.ReadResourceString(211033);
                    lcSqlcommand += StringDecoder.ReadResourceString(211144);
                    lcSqlcommand += StringDecoder.ReadResourceString(211255);
                    lcSqlcommand += StringDecoder.ReadResourceString(211366);
                    lcSqlcommand += StringDecoder.ReadResourceString(211471);
                    lcSqlcommand += StringDecoder.ReadResourceString(211584);
                    lcSqlcommand += StringDecoder.ReadResourceString(211683);
                    lcSqlcommand += StringDecoder.ReadResourceString(211778);
                    lcSqlcommand += StringDecoder.ReadResourceString(211865);
                    lcSqlcommand += StringDecoder.ReadResourceString(211960);
                    lcSqlcommand += StringDecoder.ReadResourceString(212090);
                    lcSqlcommand += StringDecoder.ReadResourceString(212209);
                    lcSqlcommand += StringDecoder.ReadResourceString(212304);
                    lcSqlcommand += StringDecoder.ReadResourceString(212411);
                    lcSqlcommand += StringDecoder.ReadResourceString(212530);
                    lcSqlcommand += StringDecoder.ReadResourceString(212651);
                    lcSqlcommand += StringDecoder.ReadResourceString(212787);
                    lcSqlcommand += StringDecoder.ReadResourceString(212890);
                    lcSqlcommand += StringDecoder.ReadResourceString(213009);
                    lcSqlcommand += StringDecoder.ReadResourceString(213132);
                    lcSqlcommand += StringDecoder.ReadResourceString(213227);
                    lcSqlcommand += StringDecoder.ReadResourceString(213332);
                    lcSqlcommand += StringDecoder.ReadResourceString(213435);
                    lcSqlcommand += StringDecoder.ReadResourceString(10644);
                    lcSqlcommand += StringDecoder.ReadResourceString(10699);
                    lcSqlcommand += StringDecoder.ReadResourceString(213552);
                    lcSqlcommand += StringDecoder.ReadResourceString(213858);
                    lcSqlcommand += StringDecoder.ReadResourceString(214152);
                    lcSqlcommand += StringDecoder.ReadResourceString(214526);
                    lcSqlcommand += StringDecoder.ReadResourceString(214836);
                    lcSqlcommand += StringDecoder.ReadResourceString(214867);
                    lcSqlcommand += StringDecoder.ReadResourceString(215257);
                    lcSqlcommand += StringDecoder.ReadResourceString(215597);
                    lcSqlcommand += StringDecoder.ReadResourceString(215953);
                    lcSqlcommand += StringDecoder.ReadResourceString(216325);

                    // BindByName makes the provider match parameters by name instead of position,
                    // so the order of the Add calls below need not follow the placeholders.
                    // ArrayBindCount 0 runs the statement once with scalar values.
                    loCmd.CommandText = lcSqlcommand;
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.Parameters.Clear();

                    // The code already has ten characters from the top of the method, so this
                    // PadRight leaves it unchanged.
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));
                    // The form date is sent as text, formatted from the MinValue above with the
                    // resource pattern 216497.
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12146), ldFormdate.ToString(StringDecoder.ReadResourceString(216497)));
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12169), lcAccounttype);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(50087), lcFocusproduct);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216516), lcFirstname);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216539), lcMiddlename);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216564), lcLastname);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216585), lcNationality);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216628), lcCurraddress1);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216657), lcCurraddress2);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216686), lcCurraddress3);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216715), lcPermaddress1);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216750), lcPermaddress2);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216785), lcPermaddress3);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216820), lcPermstate);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(27714), lcGender);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12543), lcResidentflag);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216849), lcMaritalstatus.PadLeft(2, '0'));
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(27762), lcQualification.PadLeft(2, '0'));
                    // An empty category code is sent as "00" after padding.
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216880), lcCategorycode.PadLeft(2, '0'));
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(36021), lcOccupation);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216909), lnTaxstatus);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216950), lnIncomegroup);
                    // A nationality flag of 1 binds "1" and anything else binds "0", the same
                    // split used to choose lcNationality.
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(216987), lnNationalityflag == 1 ? "1" : "0");
                    // These four parameters are bound to the constant "1" rather than to values
                    // from the XML.
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217014), "1");
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12333), "1");
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12506), "1");
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12574), "1");
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217045), lcApplicantDecname);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217074), lcPlaceofbirth);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217111), lcCurrcountry);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217146), lcCurrstate);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217177), lcCurrcity);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217206), lcCurrpincode);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(28469), lcPermcountry);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(28531), lcPermcity);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217233), lcPermpincode);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(217258), lcCkycnumber);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(49768), lcIschqfacilityreq);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(49793), lcIsnomination);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(49824), lcIschqfacility);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(49853), lcIssmsallow);

                    // An Oracle error here throws into the catch block; the transaction is not
                    // committed, and the finally block disposes the connection.
                    loCmd.ExecuteNonQuery();

                    // A single-statement command keyed only by the form code; the affected-row
                    // count is returned into lnOut1.
                    lcSqlcommand = StringDecoder.ReadResourceString(217297);

                    loCmd.CommandText = lcSqlcommand;
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.Parameters.Clear();

                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));

                    Int32 lnOut1 = loCmd.ExecuteNonQuery();

                    // Another statement keyed only by the form code, built from resource
                    // fragments; its count goes to lnOut2.
                    lcSqlcommand = StringDecoder.ReadResourceString(50697);
                    lcSqlcommand += StringDecoder.ReadResourceString(217525);
                    lcSqlcommand += StringDecoder.ReadResourceString(38966);
                    lcSqlcommand += StringDecoder.ReadResourceString(40208);
                    lcSqlcommand += StringDecoder.ReadResourceString(40259);
                    lcSqlcommand += StringDecoder.ReadResourceString(51146);
                    lcSqlcommand += StringDecoder.ReadResourceString(40784);
                    lcSqlcommand += StringDecoder.ReadResourceString(217638);

                    loCmd.Parameters.Clear();
                    loCmd.CommandText = lcSqlcommand;
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;

                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));

                    Int32 lnOut2 = loCmd.ExecuteNonQuery();

                    #region "## TREATED AS COMMON SECTION ##"

                    // The document string lists records split by '|' and fields split by '~'.
                    // Which branch runs depends on whether '$' appears after the first character,
                    // because IndexOf returning 0 is not greater than 0, so a leading '$' selects
                    // the plain format.
                    string[] oargFilenames = null;

                    if (!string.IsNullOrWhiteSpace(lcImagesdoc))
                    {
                        if (lcImagesdoc.IndexOf("$") > 0)
                        {
                            string[] laRecord = lcImagesdoc.Split(new char[] { '|' });

                            if (laRecord.Length != 0)
                            {
                                for (Int32 i = 0; i <= laRecord.Length - 1; i++)
                                {
                                    if (!string.IsNullOrWhiteSpace(laRecord[i]))
                                    {
                                        string[] laRecorddetail = laRecord[i].Split(new char[] { '~' });

                                        if (laRecorddetail.Length != 0)
                                        {
                                            for (int j = 0; j < laRecorddetail.Length; j++)
                                            {
                                                if (!string.IsNullOrWhiteSpace(laRecorddetail[j]))
                                                {
                                                    if (laRecorddetail[j].IndexOf("$") > 0)
                                                    {
                                                        // Trace: the record "C1~5~scan.jpg$1$ref~R" splits
                                                        // into "C1", "5", "scan.jpg$1$ref" and "R". The
                                                        // third field holds a '$' and splits into
                                                        // "scan.jpg", "1" and "ref", so the entry gets code
                                                        // C1, order 5, flag "1", file "ref", radio "R" and
                                                        // the bytes of scan.jpg. Each field containing a '$'
                                                        // adds its own entry, taking fields 0, 1 and 3 of
                                                        // the same record.
                                                        oargFilenames = laRecorddetail[j].Split(new char[] { '$' });

                                                        if (oargFilenames.Length != 0)
                                                        {
                                                            // Codes A008 and A009 are collected into lcbankPan
                                                            // and joined by '~', so A008 then A009 gives
                                                            // "A008~A009". For the first code the ternary yields
                                                            // null, which concatenates as nothing.
                                                            if (laRecorddetail[0] == "A008" || laRecorddetail[0] == "A009")
                                                            {
                                                                lcbankPan = lcbankPan + (!string.IsNullOrWhiteSpace(lcbankPan.Trim()) ? "~" : null) + laRecorddetail[0];
                                                            }

                                                            // With flag "1" the third part is required. When it
                                                            // is blank, a message naming the uploaded file is
                                                            // added and break leaves the field loop for this
                                                            // record without adding the entry. Later records are
                                                            // still parsed, and the method returns at the lcErr
                                                            // check below.
                                                            if (oargFilenames[1] == "1")
                                                            {
                                                                if (string.IsNullOrWhiteSpace(oargFilenames[2]))
                                                                {
                                                                    lcErr = lcErr + GetChar(StringDecoder.ReadResourceString(51840)) + oargFilenames[0];
                                                                    break;
                                                                }
                                                            }

                                                            ldDoccode.Add(laRecorddetail[0]);
                                                            // Field 1 must be an integer and field 3 must exist;
                                                            // otherwise Convert.ToInt32 or the index throws and
                                                            // the call fails through the catch block.
                                                            ldOrdercode.Add(Convert.ToInt32(laRecorddetail[1]));
                                                            ldDocflag.Add(oargFilenames[1]);

                                                            if (oargFilenames[1] == "1")
                                                            {
                                                                ldDocfile.Add(oargFilenames[2]);
                                                            }
                                                            else
                                                            {
                                                                // For any flag other than "1" the file list gets the
                                                                // resource 4495 value, which keeps it the same
                                                                // length as the other lists.
                                                                ldDocfile.Add(StringDecoder.ReadResourceString(4495));
                                                            }

                                                            // Path.Combine joins the folder and the uploaded
                                                            // name, and GetDocumentFullPath throws into the
                                                            // catch block if the result resolves outside
                                                            // tcDocfilepath. The whole file is read into memory.
                                                            var laFilebytes = File.ReadAllBytes(GetDocumentFullPath(tcDocfilepath, Path.Combine(tcDocfilepath, oargFilenames[0])));

                                                            ldDocbyte.Add(laFilebytes);
                                                            ldDocradio.Add(laRecorddetail[3]);
                                                            ldUploadfile.Add(oargFilenames[0]);

                                                            ldFormcode.Add(tcFormcode);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Plain format: the fields are code, order, file name and radio, with
                            // no flag or file part. ldDocflag and ldDocfile therefore stay empty,
                            // which later selects the insert without those two parameters.
                            string[] laRecord = lcImagesdoc.Split(new char[] { '|' });
                            if (laRecord.Length != 0)
                            {
                                for (Int32 i = 0; i <= laRecord.Length - 1; i++)
                                {
                                    if (!string.IsNullOrWhiteSpace(laRecord[i]))
                                    {
                                        string[] laRecorddetail = laRecord[i].Split(new char[] { '~' });

                                        if (laRecorddetail.Length != 0)
                                        {
                                            if (laRecorddetail[0] == "A008" || laRecorddetail[0] == "A009")
                                            {
                                                lcbankPan = lcbankPan + (!string.IsNullOrWhiteSpace(lcbankPan.Trim()) ? "~" : null) + laRecorddetail[0];
                                            }

                                            ldDoccode.Add(laRecorddetail[0]);
                                            ldOrdercode.Add(Convert.ToInt32(laRecorddetail[1]));

                                            // Here the folder and name are joined by plain
                                            // concatenation, so tcDocfilepath must end with a
                                            // directory separator. For example, "docs" plus
                                            // "a.pdf" gives "docsa.pdf", which GetDocumentFullPath
                                            // rejects.
                                            var laFilebytes = File.ReadAllBytes(GetDocumentFullPath(tcDocfilepath, tcDocfilepath + laRecorddetail[2]));

                                            ldDocbyte.Add(laFilebytes);
                                            ldDocradio.Add(laRecorddetail[3]);
                                            ldUploadfile.Add(laRecorddetail[2]);
                                            ldFormcode.Add(tcFormcode);
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // Messages collected while parsing documents return here after the three
                    // writes above have run in the transaction; Commit is not reached on this
                    // path.
                    if (!string.IsNullOrWhiteSpace(lcErr))
                    {
                        loLdcommon.gcErrormessage = "ERROR : " + lcErr.TrimStart('~');
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }

                    // Runs only when an A008 or A009 code was seen, and binds the form code
                    // together with the '~'-joined code list.
                    if (!string.IsNullOrWhiteSpace(lcbankPan))
                    {
                        lcSqlcommand = StringDecoder.ReadResourceString(217717);

                        loCmd.Parameters.Clear();
                        loCmd.CommandText = lcSqlcommand;
                        loCmd.CommandType = CommandType.Text;
                        loCmd.BindByName = true;
                        loCmd.ArrayBindCount = 0;

                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(52169), lcbankPan);
                        loCmd.ExecuteNonQuery();
                    }



                    // ldDocflag has entries only after the '$' format was parsed; that branch also
                    // binds the flag and file arrays, while the other binds six arrays. A blank
                    // document string leaves every list empty and sends the call to the second
                    // branch with an array count of 0.
                    if (ldDocflag.Count > 0)
                    {
                        lcSqlcommand = StringDecoder.ReadResourceString(52184);
                        lcSqlcommand += StringDecoder.ReadResourceString(217901);
                        lcSqlcommand += StringDecoder.ReadResourceString(52391);
                        lcSqlcommand += StringDecoder.ReadResourceString(52635);
                        lcSqlcommand += StringDecoder.ReadResourceString(52823);
                        lcSqlcommand += StringDecoder.ReadResourceString(23483);
                        lcSqlcommand += StringDecoder.ReadResourceString(39035);
                        lcSqlcommand += StringDecoder.ReadResourceString(53029);
                        lcSqlcommand += StringDecoder.ReadResourceString(40208);
                        lcSqlcommand += StringDecoder.ReadResourceString(53339);
                        lcSqlcommand += StringDecoder.ReadResourceString(53370);
                        lcSqlcommand += StringDecoder.ReadResourceString(40784);
                        lcSqlcommand += StringDecoder.ReadResourceString(53586);

                        loCmd.Parameters.Clear();
                        loCmd.CommandText = GetChar(lcSqlcommand);
                        loCmd.CommandType = CommandType.Text;
                        loCmd.BindByName = true;
                        // Array binding: ArrayBindCount tells the provider to run the statement
                        // once per array element in a single call. Every bound array must
                        // therefore hold exactly ldDocbyte.Count items, so three documents mean
                        // three-element arrays for every parameter.
                        loCmd.ArrayBindCount = ldDocbyte.Count;

                        // Each element of the form-code array is the same padded code, one per
                        // document, because the array has to match the others in length.
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), ldFormcode.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218071), ldOrdercode.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218096), ldDoccode.ToArray());
                        // The file contents go as an array of byte arrays, one per document, in
                        // the same order as the codes and names.
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218115), ldDocbyte.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218138), ldDocradio.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(192117), ldUploadfile.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(53874), ldDocflag.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(53903), ldDocfile.ToArray());

                        loCmd.ExecuteNonQuery();
                    }
                    else
                    {
                        lcSqlcommand = StringDecoder.ReadResourceString(52184);
                        lcSqlcommand += StringDecoder.ReadResourceString(217901);
                        lcSqlcommand += StringDecoder.ReadResourceString(53936);
                        lcSqlcommand += StringDecoder.ReadResourceString(52823);
                        lcSqlcommand += StringDecoder.ReadResourceString(23483);
                        lcSqlcommand += StringDecoder.ReadResourceString(39035);
                        lcSqlcommand += StringDecoder.ReadResourceString(54208);
                        lcSqlcommand += StringDecoder.ReadResourceString(40208);
                        lcSqlcommand += StringDecoder.ReadResourceString(53339);
                        lcSqlcommand += StringDecoder.ReadResourceString(54394);
                        lcSqlcommand += StringDecoder.ReadResourceString(40784);
                        lcSqlcommand += StringDecoder.ReadResourceString(54560);

                        loCmd.Parameters.Clear();
                        loCmd.CommandText = lcSqlcommand;
                        loCmd.CommandType = CommandType.Text;
                        loCmd.BindByName = true;
                        // The same array-binding rule applies, with six parameters instead of
                        // eight.
                        loCmd.ArrayBindCount = ldDocbyte.Count;

                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), ldFormcode.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218071), ldOrdercode.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218096), ldDoccode.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218115), ldDocbyte.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(218138), ldDocradio.ToArray());
                        loCmd.Parameters.Add(StringDecoder.ReadResourceString(192117), ldUploadfile.ToArray());

                        loCmd.ExecuteNonQuery();
                    }

                    #endregion

                    // Final write of the bank and declaration details, keyed by form code. The
                    // bank name, branch and instrument value come from the IFSC master rather than
                    // the XML.
                    lcSqlcommand = StringDecoder.ReadResourceString(37800);
                    lcSqlcommand += StringDecoder.ReadResourceString(218167);
                    lcSqlcommand += StringDecoder.ReadResourceString(218423);
                    lcSqlcommand += StringDecoder.ReadResourceString(218671);
                    lcSqlcommand += StringDecoder.ReadResourceString(218993);
                    lcSqlcommand += StringDecoder.ReadResourceString(38933);
                    lcSqlcommand += StringDecoder.ReadResourceString(38966);
                    lcSqlcommand += StringDecoder.ReadResourceString(23483);
                    lcSqlcommand += StringDecoder.ReadResourceString(39035);
                    lcSqlcommand += StringDecoder.ReadResourceString(39072);
                    lcSqlcommand += StringDecoder.ReadResourceString(39614);
                    lcSqlcommand += StringDecoder.ReadResourceString(39934);
                    lcSqlcommand += StringDecoder.ReadResourceString(40208);
                    lcSqlcommand += StringDecoder.ReadResourceString(40259);
                    lcSqlcommand += StringDecoder.ReadResourceString(40292);
                    lcSqlcommand += StringDecoder.ReadResourceString(40554);
                    lcSqlcommand += StringDecoder.ReadResourceString(40784);
                    lcSqlcommand += StringDecoder.ReadResourceString(40815);
                    lcSqlcommand += StringDecoder.ReadResourceString(41185);

                    loCmd.Parameters.Clear();
                    loCmd.CommandText = lcSqlcommand;
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;

                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219231), lcbankRemark);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219252), lcBankaccountno);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219281), lcBankname);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219302), lcIfsccode);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219315), lcbranchname);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219328), lcBankaccounttype);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219353), lcbackofinstrument);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219378), lcApplicantsignname);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219407), lcApplicantDecplace);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219452), lcSecdecplace);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(41856), lcApplicantDecdate);
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(219487), lcApplicantfirstname);
                    // The last parameter is fixed at "0".
                    loCmd.Parameters.Add(StringDecoder.ReadResourceString(12621), "0");

                    Int32 lnOut3 = loCmd.ExecuteNonQuery();

                    #region "COMMIT AND CLOSE ALL CONNECTION"

                    // Commit makes every write of this call permanent together. The table,
                    // transaction and command are released after it, and the connection itself is
                    // disposed in the finally block.
                    loTrans.Commit();
                    loDs?.Rows?.Clear();
                    loDs?.Dispose();
                    loTrans?.Dispose(); loTrans = null;
                    loCmd?.Parameters?.Clear(); loCmd?.Dispose();

                    #endregion
                }

                #endregion
            }
            catch (Exception e)
            {
                // Any exception inside the try block ends here, whether it comes from reading the
                // XML, a conversion, a lookup, a file read, the path check or an Oracle command.
                string lcSource = string.Empty;

                // When the stack trace contains an execute frame followed by a bracket, the text
                // from near that point onward is kept as lcSource and added to the message.
                if (Regex.IsMatch(e.StackTrace, @"\s[E,e][x,X][C,c][O,o][U,u][T,t][E,e]\s+\[.*"))
                {
                    if (Regex.Match(e.StackTrace, @"\s[E,e][x,X][C,c][O,o][U,u][T,t][E,e]\s+\[.*").Index > 0)
                    {
                        lcSource = Convert.ToString(e.StackTrace.Substring(e.StackTrace.IndexOf(" Execute [", 0) + 6));
                    }
                }
                // The message combines the exception text with the current method's name, obtained
                // through reflection.
                loLdcommon.gcErrormessage = "ERROR : Critical error in program : " + e.Message + Environment.NewLine + "ERROR : ERROR while doing / happening , function name : " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " , Source : " + lcSource;

                // The log entry receives the stack trace, the message, the firm number and
                // lcSqlcommand, which still holds the last statement text assigned and so points
                // to the step that was running or had just been built.
                loLdcommon.WriteToErrorLog("LIVEDTLDATA_CRITICAL_ERROR", e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcommand);

                // The connection is closed here without committing, so an open transaction from
                // this call does not become permanent.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return null;
            }
            finally
            {
                // The finally block runs on every exit, including the early returns and success.
                // It disposes the adapter and the connection and clears both fields, so loLdcommon
                // cannot run another query until a new connection is assigned.
                loLdcommon.moDataadapter?.Dispose(); loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose(); loLdcommon.gcConn = null;
            }

            // Reached after a successful commit, or when tnAngleselection was not 2.
            return formnumber;
        }

        /// <summary>
        /// Resolves tcFilepath to an absolute path and returns it only if it lies inside
        /// tcBasefolder; otherwise it throws UnauthorizedAccessException, which FinalUpdatedata
        /// reports through its catch block.
        /// </summary>
        private static string GetDocumentFullPath(string tcBasefolder, string tcFilepath)
        {
            // The base folder defaults to "." when empty and is normalised to end with exactly one
            // separator, so "C:\docs\\" becomes "C:\docs\". The trailing separator stops
            // "C:\docs2\a.pdf" from matching the base "C:\docs\".
            string lcBase = Path.GetFullPath(string.IsNullOrEmpty(tcBasefolder) ? "." : tcBasefolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves "." and ".." segments, so "C:\docs\..\x.pdf" becomes "C:\x.pdf"
            // before the prefix test.
            string lcFull = Path.GetFullPath(tcFilepath);
            // The prefix test ignores case. A path equal to the folder itself, such as "C:\docs",
            // lacks the trailing separator and is rejected.
            if (!lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Document file is outside the document folder : " + tcFilepath);
            }
            return lcFull;
        }
    }
}
