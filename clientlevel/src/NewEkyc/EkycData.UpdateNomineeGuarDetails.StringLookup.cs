/*
 * Validates one nominee's details for a form and, when every check passes, writes them to Oracle
 * in one transaction. Guardian details are also checked when the minor flag takes one particular
 * value. Every SQL fragment and message text comes from StringLookup.GetString by number, and
 * input values are inlined after EscapeSqlQuotes. Failures collect into one help text instead of
 * stopping at the first. The shared Cliole object supplies the open connection, the data adapter
 * and gcErrormessage, which carries the outcome back to the caller. The connection is disposed and
 * cleared before the method returns from inside its try block.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Linq;
using clientlevel;
using EncodedStrings;

#pragma warning disable CS1591

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {

         /// <summary>
         /// Returns a lookup string on success and null on any failure, with the reason left in
         /// loLdcommon.gcErrormessage. The caller must pass an already open connection on
         /// loLdcommon. Once the try block is entered, the finally block disposes that connection
         /// and sets gcConn to null, so a new connection is needed before the next call. The
         /// guardian arguments are only checked when tcMinor takes one specific value, but they are
         /// written to the database in every case.
         /// </summary>
         public string UpdateNomineeGuarDetails(Cliole loLdcommon, int tnAngleselection, string tcFormcode, int tnNomineeno , string tcNomineename, 
           string tcNomineemiddlename , string tcNomineelastname, string tcNomineeaddress1, string tcNomineeaddress2, string tcNomineeaddress3,
           string tcNomineecity, string tcNomineestate , string tcNomineecountry, string tcNomineepin,
          string tcNomineepan, string tcMinor, string tdMinordateofbirth, string tdNomineesetupdate, string tcNomineerelationship,
           int tnNomineerelationcode, string tcNomineeresidualcode, string tcNomineeemail, string tcNomineephone, string tcNomineeuid, string tcNomineeuidverification ,
            int tnNomineesharepercent, 
          string tcNmguardianfirstname, string tcNmguardianmiddlename, string tcNmguardianlastname, 
          string tcNmguardianaddress1, string tcNmguardianaddress2, string tcNmguardianaddress3,
          string tcNmguardiancity, string tcNmguardianstate , string tcNmguardiancountry, string tcNmguardianpin,
          string tcNmguardianpan, string tcNmguardianresidualcode, int tnNmguardianrelationcode, int tnNmguardiansharepercent, string tnNmguardianuid, 
         string tcNmguardianuidverification, string tcNmguardianphone,string tcNmguardianemail,string tcNomvid,string tcNomprefix,string tcNomproofid,int tnNomobtain,
        string tdnmGuardob , string tcnmGuarvid , string tcnmGuarprefix)
        {

            // Declared outside the try block so the catch can pass the last SQL text to the error
            // log.
            string lcSql = string.Empty;
            // Held outside the try so the catch block can roll back whatever ran before an
            // exception; it stays null until every validation has passed.
            OracleTransaction transaction = null;

            // The connection is never opened here. A closed or broken one ends the call at once,
            // and because this return comes before the try block, the finally block does not
            // dispose it.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            // Rejects a 32-bit process running on a 64-bit operating system. The connection is
            // closed but, as with the check above, not disposed, because the finally block has not
            // been entered yet.
            if (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(228);

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                return null;
            }

            try
            {

                // Accumulates every validation message, so one call reports all failing fields
                // together; an empty value at the end means the data is valid.
                string lcErrorhelptext = string.Empty;
                string lcResCode = string.Empty;

                // Each lookup below replaces this table before filling it, so a row count always
                // reflects only the latest query.
                System.Data.DataTable loDataRowSelect = new System.Data.DataTable();

                // A blank form code skips the lookup. Otherwise the form code is looked up, and
                // zero returned rows adds a message.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(6146);
                else
                {
                    lcSql = "";
                    lcSql = lcSql + StringLookup.GetString(19204) + EscapeSqlQuotes(tcFormcode) + StringLookup.GetString(738);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                    loLdcommon.moDataadapter.Fill(loDataRowSelect);

                    if (loDataRowSelect.Rows.Count == 0)
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(6328);
                }

                // Form problems end the call here, before any nominee field is examined, so they
                // are reported on their own with the prefix from entry 2802.
                if (!string.IsNullOrWhiteSpace(lcErrorhelptext))
                {
                    // Any leading '~' characters are stripped from the accumulated text before it
                    // is stored.
                    loLdcommon.gcErrormessage = StringLookup.GetString(2802) + lcErrorhelptext.TrimStart('~');

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    return null;
                }

                if (string.IsNullOrWhiteSpace(tcNomineename))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(84806);
                }
                else
                {

                    // checkspecialchar is trimmed-name in, text out. Any non-blank result counts
                    // as a failure and is appended after its message so the caller sees the
                    // detail.
                    lcResCode = checkspecialchar(tcNomineename.Trim(), "");

                    if (!string.IsNullOrWhiteSpace(lcResCode))
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(84871) + lcResCode;
                }
                // Cleared so a result from the name check cannot leak into later checks that reuse
                // this variable.
                lcResCode = string.Empty;

                // The three address checks that follow compare upper-cased, trimmed lines, so "12
                // Main St" and " 12 main st " count as the same line. A pair is only compared when
                // both lines are non-blank.
                if (string.IsNullOrWhiteSpace(tcNomineeaddress1) )
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(84956);
                }
                if (!string.IsNullOrWhiteSpace(tcNomineeaddress1))
                {
                    if (!string.IsNullOrWhiteSpace(tcNomineeaddress2))
                    {
                        if (tcNomineeaddress1.ToUpper().Trim() == tcNomineeaddress2.ToUpper().Trim())
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85027);
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcNomineeaddress2))
                {
                    if (!string.IsNullOrWhiteSpace(tcNomineeaddress3))
                    {
                        if (tcNomineeaddress2.ToUpper().Trim() == tcNomineeaddress3.ToUpper().Trim())
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85142);
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcNomineeaddress1))
                {
                    if (!string.IsNullOrWhiteSpace(tcNomineeaddress3))
                    {
                        if (tcNomineeaddress1.ToUpper().Trim() == tcNomineeaddress3.ToUpper().Trim())
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85257);
                    }
                }
                // Total trimmed length of the three lines must fall between 3 and 255 inclusive,
                // with null treated as empty. For example, "A", null and "B" give 1 + 0 + 1 = 2
                // and fail, while 100 + 100 + 56 = 256 also fails.
                if ((tcNomineeaddress1 ?? "").ToUpper().Trim().Length + (tcNomineeaddress2 ?? "").ToUpper().Trim().Length + (tcNomineeaddress3 ?? "").ToUpper().Trim().Length < 3
                    || (tcNomineeaddress1 ?? "").ToUpper().Trim().Length + (tcNomineeaddress2 ?? "").ToUpper().Trim().Length + (tcNomineeaddress3 ?? "").ToUpper().Trim().Length > 255)
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85370);
                }
                // A line made only of digits, such as "221", is rejected. A blank line is skipped
                // rather than tested, because All returns true on an empty sequence.
                if ((!string.IsNullOrWhiteSpace(tcNomineeaddress1) && tcNomineeaddress1.All(char.IsDigit)) 
                    || (!string.IsNullOrWhiteSpace(tcNomineeaddress2) && tcNomineeaddress2.All(char.IsDigit)) 
                    || (!string.IsNullOrWhiteSpace(tcNomineeaddress3) && tcNomineeaddress3.All(char.IsDigit)))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85435);
                }
                if (string.IsNullOrWhiteSpace(tcNomineecity))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85528);
                }
                if (string.IsNullOrWhiteSpace(tcNomineestate))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85593);
                }
                if (string.IsNullOrWhiteSpace(tcNomineecountry))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(85660);
                }

                // Country check: the value is padded on the right to 50 characters and upper-cased
                // before it is inlined. For example, "abc" becomes "ABC" followed by 47 spaces. A
                // null country throws here and goes to the catch block.
                loDataRowSelect = new System.Data.DataTable();

                lcSql = StringLookup.GetString(85731);
                lcSql = lcSql + StringLookup.GetString(85861);
                lcSql = lcSql + StringLookup.GetString(85944) + EscapeSqlQuotes(tcNomineecountry.PadRight(50, ' ').ToUpper()) + StringLookup.GetString(738);
                lcSql = lcSql + StringLookup.GetString(86039);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(loDataRowSelect);

                if (loDataRowSelect.Rows.Count == 0)
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(86120);

                // The state lookup uses the trimmed, upper-cased state with no padding, unlike the
                // country lookup above.
                loDataRowSelect = new System.Data.DataTable();

                lcSql = StringLookup.GetString(86173);
                lcSql = lcSql + StringLookup.GetString(86292);
                lcSql = lcSql + StringLookup.GetString(86371) + EscapeSqlQuotes(tcNomineestate.Trim().ToUpper()) + StringLookup.GetString(738);
                lcSql = lcSql + StringLookup.GetString(86472);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(loDataRowSelect);

                if (loDataRowSelect.Rows.Count == 0)
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(86547);

                // This runs only when the trimmed, upper-cased country equals lookup entry 13119.
                // The PIN must be exactly 6 characters and must still have characters left after
                // every occurrence of entry 13998 is removed.
                if (tcNomineecountry.Trim().ToUpper() == StringLookup.GetString(13119))
                    if (tcNomineepin.ToString().Length != 6 || tcNomineepin.ToString().Replace(StringLookup.GetString(13998), "").Length ==0)
                        lcErrorhelptext = StringLookup.GetString(86596);


                // An empty phone is skipped. Otherwise every character must be a digit, so a value
                // with spaces, dashes or a plus sign fails.
                if (!string.IsNullOrEmpty(tcNomineephone)) 
                {
                    if (!tcNomineephone.ToString().All(char.IsDigit))
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(86649);
                }

                // An empty email is skipped; a non-empty one must pass IsValidEmail.
                if (!string.IsNullOrEmpty(tcNomineeemail)) 
                {
                    if (!IsValidEmail(tcNomineeemail))
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(86712);
                }

                // The minor flag must equal one of two lookup values exactly. The comparison is
                // ordinal and case-sensitive, and null fails.
                if (tcMinor != StringLookup.GetString(6787) && tcMinor != StringLookup.GetString(6790))
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(86765);

                // The residual code is checked against the database only when it is supplied, and
                // it is trimmed and escaped first.
                if (!string.IsNullOrEmpty(tcNomineeresidualcode))
                {
                    loDataRowSelect = new System.Data.DataTable();

                    lcSql = StringLookup.GetString(86822);
                    lcSql = lcSql + StringLookup.GetString(87008) + EscapeSqlQuotes(tcNomineeresidualcode.Trim()) + StringLookup.GetString(738);
                    lcSql = lcSql + StringLookup.GetString(87057);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                    loLdcommon.moDataadapter.Fill(loDataRowSelect);

                    if (loDataRowSelect.Rows.Count == 0)
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87106);
                }

                // The relationship text only decides whether the lookup runs. The query itself
                // filters on the integer relation code, inlined without quotes because it is a
                // number.
                if (!string.IsNullOrEmpty(tcNomineerelationship))
                {
                    loDataRowSelect = new System.Data.DataTable();

                    lcSql = StringLookup.GetString(87171);
                    lcSql = lcSql + StringLookup.GetString(87355) + tnNomineerelationcode.ToString().Trim();
                    lcSql = lcSql + StringLookup.GetString(87402);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                    loLdcommon.moDataadapter.Fill(loDataRowSelect);

                    if (loDataRowSelect.Rows.Count == 0)
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87451);
                }

                // The length is measured after trimming, but the digit test runs on the untrimmed
                // value, so a 12-digit value with surrounding spaces still fails.
                if (!string.IsNullOrEmpty(tcNomineeuid)) 
                {
                    if (tcNomineeuid.ToString().Trim().Length != 12 || !tcNomineeuid.ToString().All(char.IsDigit))
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87516);
                }

                // Because the value is an int, only a negative number can fail: its text starts
                // with '-', which is not a digit.
                if (!tnNomineesharepercent.ToString().All(char.IsDigit))
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87565);

                // UID verification must equal one of the same two lookup values accepted for the
                // minor flag.
                if (tcNomineeuidverification != StringLookup.GetString(6787) && tcNomineeuidverification != StringLookup.GetString(6790))
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87628);

      
                // State and PIN are checked together in one lookup, so a PIN that exists under a
                // different state still yields zero rows.
                loDataRowSelect = new System.Data.DataTable();

                lcSql = StringLookup.GetString(87695);
                lcSql = lcSql + StringLookup.GetString(14200);
                lcSql = lcSql + StringLookup.GetString(14277) + EscapeSqlQuotes(tcNomineestate.Trim().ToUpper()) + StringLookup.GetString(738);
                lcSql = lcSql + StringLookup.GetString(14342) + EscapeSqlQuotes(tcNomineepin) + StringLookup.GetString(14387);
                lcSql = lcSql + StringLookup.GetString(14406);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(loDataRowSelect);

                if (loDataRowSelect.Rows.Count == 0)
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87845);

       
                loDataRowSelect = new System.Data.DataTable();
                // The returned table is not examined; the outcome is read from gcErrormessage. Its
                // first two characters are compared with entry 11542, and on a mismatch the text
                // from index 3 onward is appended. A message shorter than 3 characters throws and
                // is handled by the catch block.
                loDataRowSelect = ValidateCdslPin(loLdcommon, tnAngleselection, tcNomineestate.ToUpper().Trim(), tcNomineecity.ToUpper().Trim(), tcNomineepin.ToString(), StringLookup.GetString(87916), "", false);

                if (loLdcommon.gcErrormessage.Substring(0, 2) != StringLookup.GetString(11542))
                {
                    lcErrorhelptext = lcErrorhelptext + loLdcommon.gcErrormessage.Substring(3);
                }
                if (!tnNomineesharepercent.ToString().All(char.IsDigit))
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87925);

                // Only 0 and 1 are accepted. Any other value, such as 2, is appended to the
                // message so the caller sees what was sent.
                if (tnNomobtain != 0 && tnNomobtain != 1)
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(87990) + tnNomobtain.ToString();

                // The proof id is required; a blank value adds a message.
                if (string.IsNullOrWhiteSpace(tcNomproofid))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88051);
                }
                // The prefix must exactly equal one of three lookup entries, and the rejected
                // value is echoed in the message. Null fails every comparison.
                if (tcNomprefix != StringLookup.GetString(9940) && tcNomprefix != StringLookup.GetString(9952) && tcNomprefix != StringLookup.GetString(9959))
                {
                    lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88120) + tcNomprefix;
                }

                // Guardian validation runs only when the minor flag equals entry 6787. It mirrors
                // the nominee checks above, but each failure uses its own message number.
                if (tcMinor == StringLookup.GetString(6787))
                {
                    if (string.IsNullOrWhiteSpace(tcNmguardianfirstname))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88177);
                    }
                    else
                    {

                        // The guardian's first name must be non-blank and pass checkspecialchar;
                        // the middle and last names are not validated.
                        lcResCode = checkspecialchar(tcNmguardianfirstname.Trim(), "");

                        if (!string.IsNullOrWhiteSpace(lcResCode))
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88260)+ lcResCode;
                    }
                    lcResCode = string.Empty;
                    if (string.IsNullOrWhiteSpace(tcNmguardianaddress1))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88363);
                    }
                    if (!string.IsNullOrWhiteSpace(tcNmguardianaddress1))
                    {
                        if (!string.IsNullOrWhiteSpace(tcNmguardianaddress2))
                        {
                            if (tcNmguardianaddress1.ToUpper().Trim() == tcNmguardianaddress2.ToUpper().Trim())
                                lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88452);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(tcNmguardianaddress2))
                    {
                        if (!string.IsNullOrWhiteSpace(tcNmguardianaddress3))
                        {
                            if (tcNmguardianaddress2.ToUpper().Trim() == tcNmguardianaddress3.ToUpper().Trim())
                                lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88586);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(tcNmguardianaddress1))
                    {
                        if (!string.IsNullOrWhiteSpace(tcNmguardianaddress3))
                        {
                            if (tcNmguardianaddress1.ToUpper().Trim() == tcNmguardianaddress3.ToUpper().Trim())
                                lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88720);
                        }
                    }
                    // Same 3 to 255 character total rule as for the nominee address, applied to
                    // the guardian's three lines.
                    if ((tcNmguardianaddress1 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress2 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress3 ?? "").ToUpper().Trim().Length < 3
                    || (tcNmguardianaddress1 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress2 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress3 ?? "").ToUpper().Trim().Length > 255)
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88852);
                    }
                    if ((!string.IsNullOrWhiteSpace(tcNmguardianaddress1) && tcNmguardianaddress1.All(char.IsDigit)) ||
                        (!string.IsNullOrWhiteSpace(tcNmguardianaddress2) && tcNmguardianaddress2.All(char.IsDigit)) ||
                        (!string.IsNullOrWhiteSpace(tcNmguardianaddress3) && tcNmguardianaddress3.All(char.IsDigit)))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(88935);
                    }
                    if (string.IsNullOrWhiteSpace(tcNmguardiancity))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89046);
                    }
                    if (string.IsNullOrWhiteSpace(tcNmguardianstate))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89129);
                    }
                    if (string.IsNullOrWhiteSpace(tcNmguardiancountry))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89214);
                    }

                    // The guardian's country and state go through the same padded and trimmed
                    // lookups as the nominee's, using the same SQL entries but different failure
                    // messages.
                    loDataRowSelect = new System.Data.DataTable();

                    lcSql = StringLookup.GetString(85731);
                    lcSql = lcSql + StringLookup.GetString(85861);
                    lcSql = lcSql + StringLookup.GetString(85944) + EscapeSqlQuotes(tcNmguardiancountry.PadRight(50, ' ').ToUpper()) + StringLookup.GetString(738);
                    lcSql = lcSql + StringLookup.GetString(86039);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                    loLdcommon.moDataadapter.Fill(loDataRowSelect);

                    if (loDataRowSelect.Rows.Count == 0)
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89303);

                    loDataRowSelect = new System.Data.DataTable();

                    lcSql = StringLookup.GetString(86173);
                    lcSql = lcSql + StringLookup.GetString(86292);
                    lcSql = lcSql + StringLookup.GetString(86371) + EscapeSqlQuotes(tcNmguardianstate.Trim().ToUpper()) + StringLookup.GetString(738);
                    lcSql = lcSql + StringLookup.GetString(86472);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                    loLdcommon.moDataadapter.Fill(loDataRowSelect);

                    if (loDataRowSelect.Rows.Count == 0)
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89374);

                    // Same 6-character PIN rule as the nominee's, applied when the guardian's
                    // country matches entry 13119.
                    if (tcNmguardiancountry.Trim().ToUpper() == StringLookup.GetString(13119))
                        if (tcNmguardianpin.ToString().Length != 6 || tcNmguardianpin.ToString().Replace(StringLookup.GetString(13998), "").Length == 0)
                            lcErrorhelptext = StringLookup.GetString(89441);

                    if (!string.IsNullOrEmpty(tcNmguardianphone))
                    {
                        if (!tcNmguardianphone.ToString().All(char.IsDigit))
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89512);
                    }
                    if (!string.IsNullOrEmpty(tcNmguardianemail))
                    {
                        if (!IsValidEmail(tcNmguardianemail))
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89593);
                    }

                    if (!string.IsNullOrEmpty(tcNmguardianresidualcode))
                    {
                        loDataRowSelect = new System.Data.DataTable();

                        lcSql = StringLookup.GetString(86822);
                        lcSql = lcSql + StringLookup.GetString(87008) + EscapeSqlQuotes(tcNmguardianresidualcode.Trim()) + StringLookup.GetString(738);
                        lcSql = lcSql + StringLookup.GetString(87057);

                        loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                        loLdcommon.moDataadapter.Fill(loDataRowSelect);

                        if (loDataRowSelect.Rows.Count == 0)
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89664);
                    }

                    // The converted text of an int is never empty, so this lookup runs for every
                    // minor and inlines the relation code as a number.
                    if (!string.IsNullOrEmpty(tnNmguardianrelationcode.ToString()))
                    {
                        loDataRowSelect = new System.Data.DataTable();

                        lcSql = StringLookup.GetString(87171);
                        lcSql = lcSql + StringLookup.GetString(87355) + Convert.ToString(tnNmguardianrelationcode).Trim();
                        lcSql = lcSql + StringLookup.GetString(87402);

                        loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                        loLdcommon.moDataadapter.Fill(loDataRowSelect);

                        if (loDataRowSelect.Rows.Count == 0)
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89747);
                    }

                    if (!string.IsNullOrEmpty(tnNmguardianuid))
                    {
                        if (tnNmguardianuid.ToString().Trim().Length != 12 || !tnNmguardianuid.ToString().All(char.IsDigit))
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89857);
                    }

                    if (tcNmguardianuidverification != StringLookup.GetString(6787) && tcNmguardianuidverification != StringLookup.GetString(6790))
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(89924);

                    // Guardian state and PIN must match together in the same lookup used for the
                    // nominee.
                    loDataRowSelect = new System.Data.DataTable();

                    lcSql = StringLookup.GetString(87695);
                    lcSql = lcSql + StringLookup.GetString(14200);
                    lcSql = lcSql + StringLookup.GetString(14277) + EscapeSqlQuotes(tcNmguardianstate.Trim().ToUpper()) + StringLookup.GetString(738);
                    lcSql = lcSql + StringLookup.GetString(14342) + EscapeSqlQuotes(tcNmguardianpin) + StringLookup.GetString(14387);
                    lcSql = lcSql + StringLookup.GetString(14406);

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, (OracleConnection)loLdcommon.gcConn);

                    loLdcommon.moDataadapter.Fill(loDataRowSelect);

                    if (loDataRowSelect.Rows.Count == 0)
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(90009);



                    loDataRowSelect = new System.Data.DataTable();
                    // As with the nominee, the outcome comes from the first two characters of
                    // gcErrormessage, and the message text from index 3 onward is appended.
                    loDataRowSelect = ValidateCdslPin(loLdcommon, tnAngleselection, tcNmguardianstate.ToUpper().Trim(), tcNmguardiancity.ToUpper().Trim(), tcNmguardianpin.ToString(), StringLookup.GetString(87916), "",false);

                    if (loLdcommon.gcErrormessage.Substring(0, 2) != StringLookup.GetString(11542))
                    {
                        lcErrorhelptext = lcErrorhelptext + loLdcommon.gcErrormessage.Substring(3);
                    }

                    if (tcnmGuarprefix != StringLookup.GetString(9940) && tcnmGuarprefix != StringLookup.GetString(9952) && tcnmGuarprefix != StringLookup.GetString(9959))
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(90096) + tcnmGuarprefix;
                    }

                    // When a date of birth is present, it must parse exactly with the format and
                    // culture named by entries 90250 and 90271. A mismatch throws and the error is
                    // reported through the catch block.
                    if (tdnmGuardob == null)
                    {
                        lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(90171) + tdnmGuardob;
                    }
                    else 
                    {
                        DateTime dob = DateTime.ParseExact(tdnmGuardob, StringLookup.GetString(90250), new System.Globalization.CultureInfo(StringLookup.GetString(90271)));
                        // Age is whole days divided by 365 using integer division. 6570 days gives
                        // 18 and passes, while 6569 gives 17 and fails. Leap days are not counted,
                        // so the check passes a few days before the calendar 18th birthday.
                        if ((DateTime.Today - dob).Days / 365 < 18)
                        {
                            lcErrorhelptext = lcErrorhelptext + StringLookup.GetString(90282) + tdnmGuardob;
                        }
                    }

                }

                // Any validation failure ends the call here, before a transaction exists, so
                // nothing is written. The message includes the nominee number between entries
                // 90353 and 90424.
                if (!string.IsNullOrWhiteSpace(lcErrorhelptext))
                {

                    loLdcommon.gcErrormessage = StringLookup.GetString(90353) + tnNomineeno.ToString() + StringLookup.GetString(90424) + lcErrorhelptext.TrimStart('~');

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    transaction?.Dispose();
                    transaction = null;

                    loDataRowSelect?.Rows?.Clear();
                    loDataRowSelect?.Dispose();
                    loDataRowSelect = null;

                    return null;
                }

                // A single command and transaction carry both statements below, so they commit
                // together or not at all.
                var loOraCmd = loLdcommon.gcConn.CreateCommand();

                transaction = loLdcommon.gcConn.BeginTransaction();
                loOraCmd.Transaction = transaction;

                // The write statement is built only when the selection value is 2. It is
                // concatenated from lookup fragments with every text value escaped and every
                // number inlined through ToString.
                if (tnAngleselection == 2)
                {
                    lcSql = "";
                    lcSql = lcSql + StringLookup.GetString(90451);
                    lcSql = lcSql + StringLookup.GetString(16415) + EscapeSqlQuotes(tcFormcode) + StringLookup.GetString(90526) + tnNomineeno.ToString() + StringLookup.GetString(90557);
                    lcSql = lcSql + StringLookup.GetString(90616);
                    lcSql = lcSql + StringLookup.GetString(16523);
                    lcSql = lcSql + StringLookup.GetString(16566);
                    lcSql = lcSql + StringLookup.GetString(90758) + EscapeSqlQuotes(tcNomineename) + StringLookup.GetString(90815) +
                    EscapeSqlQuotes(tcNomineemiddlename) + StringLookup.GetString(90866) + EscapeSqlQuotes(tcNomineelastname) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(90922) + EscapeSqlQuotes(tcNomineeaddress1) + StringLookup.GetString(90981) + EscapeSqlQuotes(tcNomineeaddress2) + StringLookup.GetString(91028) + EscapeSqlQuotes(tcNomineeaddress3) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91075) + EscapeSqlQuotes(tcNomineecity) + StringLookup.GetString(91126) + EscapeSqlQuotes(tcNomineestate) + StringLookup.GetString(91167) + EscapeSqlQuotes(tcNomineecountry) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91212) + EscapeSqlQuotes(tcNomineepin) + StringLookup.GetString(91261) + EscapeSqlQuotes(tcNomineepan) + StringLookup.GetString(91298) + EscapeSqlQuotes(tcMinor) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91325) + EscapeSqlQuotes(tdMinordateofbirth) + StringLookup.GetString(91402) + EscapeSqlQuotes(tcNomineerelationship) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91485) + tnNomineerelationcode.ToString() + StringLookup.GetString(91552) + EscapeSqlQuotes(tcNomineeresidualcode) + StringLookup.GetString(91607) + EscapeSqlQuotes(tcNomineeemail) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91648) + EscapeSqlQuotes(tcNomineephone) + StringLookup.GetString(91701) + EscapeSqlQuotes(tcNomineeuid) + StringLookup.GetString(91738) + EscapeSqlQuotes(tcNomineeuidverification) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91799) + tnNomineesharepercent.ToString() + StringLookup.GetString(91866) + EscapeSqlQuotes(tcNmguardianfirstname) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(91921) + EscapeSqlQuotes(tcNmguardianmiddlename) + StringLookup.GetString(91990) + EscapeSqlQuotes(tcNmguardianlastname) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92043) + EscapeSqlQuotes(tcNmguardianaddress1) + StringLookup.GetString(92108) + EscapeSqlQuotes(tcNmguardianaddress2) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92161) + EscapeSqlQuotes(tcNmguardianaddress3) + StringLookup.GetString(92226) + EscapeSqlQuotes(tcNmguardiancity) + StringLookup.GetString(92271) + EscapeSqlQuotes(tcNmguardianstate) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92318) + EscapeSqlQuotes(tcNmguardiancountry) + StringLookup.GetString(92381) + EscapeSqlQuotes(tcNmguardianpin) + StringLookup.GetString(92424) + EscapeSqlQuotes(tcNmguardianpan) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92467) + EscapeSqlQuotes(tcNmguardianresidualcode) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92542) + tnNmguardianrelationcode.ToString() + StringLookup.GetString(92615) + tnNmguardiansharepercent.ToString() + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92676) + EscapeSqlQuotes(tnNmguardianuid) + StringLookup.GetString(92729) + EscapeSqlQuotes(tcNmguardianuidverification) + StringLookup.GetString(90913);
                    lcSql = lcSql + StringLookup.GetString(92794) + EscapeSqlQuotes(tcNmguardianphone) + StringLookup.GetString(92853) + EscapeSqlQuotes(tcNmguardianemail) + StringLookup.GetString(92900);
                    lcSql = lcSql + StringLookup.GetString(92907) + EscapeSqlQuotes(tcNomvid) + StringLookup.GetString(92952) + EscapeSqlQuotes(tcNomprefix) + StringLookup.GetString(92985) + EscapeSqlQuotes(tcNomproofid) + StringLookup.GetString(93022)+tnNomobtain.ToString()+StringLookup.GetString(16706);
                    lcSql = lcSql + StringLookup.GetString(93055) + EscapeSqlQuotes(tdnmGuardob) + StringLookup.GetString(93120) + EscapeSqlQuotes(tcnmGuarvid) + StringLookup.GetString(93181) + EscapeSqlQuotes(tcnmGuarprefix) +StringLookup.GetString(893);
                                         

                    lcSql = lcSql + StringLookup.GetString(93220);

                    lcSql = lcSql + StringLookup.GetString(93277);
                    lcSql = lcSql + StringLookup.GetString(93314);

                    lcSql = lcSql + StringLookup.GetString(93604);
                    lcSql = lcSql + StringLookup.GetString(93918);
                    lcSql = lcSql + StringLookup.GetString(94220);
               
                    lcSql = lcSql + StringLookup.GetString(94512);
                    lcSql = lcSql + StringLookup.GetString(94772);

                    lcSql = lcSql + StringLookup.GetString(95064);

                    lcSql = lcSql + StringLookup.GetString(95276);

                    // The same input values are concatenated a second time in this later part of
                    // the statement. A new field must be added both here and in the column list
                    // above, in the same order.
                    lcSql = lcSql + StringLookup.GetString(95311) + EscapeSqlQuotes(tcNomineename) + StringLookup.GetString(5983) +
                        EscapeSqlQuotes(tcNomineemiddlename) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineelastname) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineeaddress1) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineeaddress2) + StringLookup.GetString(5983)
                        + EscapeSqlQuotes(tcNomineeaddress3) + StringLookup.GetString(95400);
                    lcSql = lcSql + StringLookup.GetString(95405) + EscapeSqlQuotes(tcNomineecity) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineestate) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineecountry) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineepin) +
                        StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineepan) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcMinor) + StringLookup.GetString(95440) + EscapeSqlQuotes(tdMinordateofbirth) + StringLookup.GetString(95463) + EscapeSqlQuotes(tcNomineerelationship) + StringLookup.GetString(95400);
                    lcSql = lcSql + StringLookup.GetString(95405) + tnNomineerelationcode.ToString() + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineeresidualcode) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineeemail) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineephone) + StringLookup.GetString(5983) +
                         EscapeSqlQuotes(tcNomineeuid) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomineeuidverification) + StringLookup.GetString(95400) + tnNomineesharepercent.ToString() + StringLookup.GetString(31565);
                    

                    lcSql = lcSql + StringLookup.GetString(95405) + EscapeSqlQuotes(tcNmguardianfirstname) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianmiddlename) + StringLookup.GetString(5983) +
                        EscapeSqlQuotes(tcNmguardianlastname) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianaddress1) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianaddress2) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianaddress3) + StringLookup.GetString(95400);
                    lcSql = lcSql + StringLookup.GetString(95405) + EscapeSqlQuotes(tcNmguardiancity) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianstate) + StringLookup.GetString(5983) +
                        EscapeSqlQuotes(tcNmguardiancountry) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianpin) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianpan) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianresidualcode) + StringLookup.GetString(95400);
                    lcSql = lcSql + StringLookup.GetString(95405) + tnNmguardianrelationcode.ToString() + StringLookup.GetString(95400) + tnNmguardiansharepercent.ToString() + StringLookup.GetString(31565) +
                        EscapeSqlQuotes(tnNmguardianuid) + StringLookup.GetString(95514) + EscapeSqlQuotes(tcNmguardianuidverification) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianphone) + 
                        StringLookup.GetString(5983) + EscapeSqlQuotes(tcNmguardianemail) + StringLookup.GetString(7743);

                    lcSql = lcSql + StringLookup.GetString(95405) + EscapeSqlQuotes(tcNomvid) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomprefix) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcNomproofid) + StringLookup.GetString(95440) + EscapeSqlQuotes(tdnmGuardob) +
                       StringLookup.GetString(95519) + EscapeSqlQuotes(tcnmGuarvid) + StringLookup.GetString(5983) + EscapeSqlQuotes(tcnmGuarprefix) + StringLookup.GetString(95400) + tnNomobtain.ToString() + StringLookup.GetString(95554);
                }
                // No parameters are bound because every value is already inlined, so BindByName
                // and an ArrayBindCount of 0 only reset the command's settings.
                loOraCmd.CommandText = lcSql;
                loOraCmd.CommandType = System.Data.CommandType.Text;
                loOraCmd.BindByName = true;
                loOraCmd.ArrayBindCount = 0;

                int i = loOraCmd.ExecuteNonQuery();

                // The second statement is keyed only on the form code and runs inside the same
                // transaction as the first.
                lcSql = StringLookup.GetString(95563) + EscapeSqlQuotes(tcFormcode) + StringLookup.GetString(95757);

                loOraCmd.Parameters.Clear();
                loOraCmd.CommandText = lcSql;
                loOraCmd.CommandType = System.Data.CommandType.Text;
                loOraCmd.BindByName = true;
                loOraCmd.ArrayBindCount = 0;

                loOraCmd.ExecuteNonQuery();

                // Commit happens only after both statements succeed. An exception in either one
                // reaches the catch block, where the pending transaction is rolled back.
                transaction.Commit();
                transaction?.Dispose();
                transaction = null;

                loOraCmd?.Parameters?.Clear();
                loOraCmd?.Dispose();
                loOraCmd = null;

                loDataRowSelect?.Rows?.Clear();
                loDataRowSelect?.Dispose();
                loDataRowSelect = null;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // Success is signalled by returning lookup entry 6065; every failure path returns
                // null instead.
                return StringLookup.GetString(6065);
            }
            catch (Exception ex)
            {
                // The line number stays 0 unless the stack trace matches pattern 6075 at an index
                // past 0. In that case, the digits that directly follow the marker from entry
                // 6086, skipping 6 characters, are parsed. If no digits are found, TryParse leaves
                // it at 0.
                int lnLineNumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out lnLineNumber);
                }
                // Rolls back only if a transaction was started, which means the failure came after
                // validation had passed.
                transaction?.Rollback();

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // The stored message joins prefix 2802, the exception text, the method name and
                // the extracted line number. The last SQL text built is also passed to the error
                // log.
                loLdcommon.gcErrormessage = StringLookup.GetString(2802) + ex.Message;
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + StringLookup.GetString(6099) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(6120) + lnLineNumber.ToString();
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber,lcSql);
                return null;
            }
            finally
            {
                // Runs after every return inside the try block and after the catch. It disposes
                // the adapter and the connection on the shared object and clears both references.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal; for example,
        /// it's becomes it''s. A null input returns null.
        /// </summary>
        private static string EscapeSqlQuotes(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }
    }
}
