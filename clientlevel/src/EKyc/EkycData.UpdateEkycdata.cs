/*
 * Validates a client's profile-change request and stages it as pending rows, returning
 * loLdcommon.glSuccess on success or null with the reason left in loLdcommon.gcErrormessage.
 * UpdateEkycdata first runs the field, lookup-table and helper checks chosen by the tnUpdate…
 * flags and writes nothing if any fails. It then opens one transaction on loLdcommon.gcConn and
 * takes or reuses a document number. Next it inserts a dpclimodhold row per requested section plus
 * array-bound nominee, segment and document-image rows, checking bank, demat, nominee, segment and
 * image data record by record between inserts. It may obtain an e-sign document id, records a
 * DPINSTRUCTION row for new requests and commits. tnAngleselection 1 targets local tables and any
 * other value the same tables through a database link, with images written over loCCMcon's
 * connection in a second transaction; files are read only through GetDocumentFilepath, which
 * rejects paths resolving outside the base folder.
 */
using System.Data;
using System.Data.SqlClient;
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using BLL;
using clientlevel;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;

namespace EKyc
{
  public partial class EkycData : BllDisposable
  {
    /// <summary>
    /// Returns loLdcommon.glSuccess when every requested section has been staged and committed, or
    /// null with loLdcommon.gcErrormessage set on any rejection or exception. Each tnUpdate… flag
    /// switches its section on only when it equals 1; any other value skips that section's checks
    /// and inserts. tcUseraction must be ADD or EDIT, and the list-valued arguments are delimited
    /// strings split on '|', '~', '#' and '$' as traced below. On success tnEkycDocumentno receives
    /// the document number, and tceSigndocumentid receives the e-sign or manual id when one of
    /// those methods applies.
    /// </summary>
    public string UpdateEkycdata(Cliole loLdcommon, int tnAngleselection,
      string tcClientcode, string tcRequstType, string tcMobile, string tcEmailaddress, string tcClientname, string tcFirstname, string tcSecondname, string tcLastname,
      string tcCorraddressline1, string tcCorraddressline2, string tcCorraddressline3, string tcCorraddresscity, string tnCorrpin, string tcCorrstate, string tcCorrstateother,
      string tcCorrcountry, string tcCorraddressproof, string tcCorraddressrefid, string tdCorraddressproofissuedt, string tdCorraddressproofexpirydt,
      string tcPfraddressline1, string tcPfraddressline2, string tcPfraddressline3, string tcPfraddresscity, int tnPfrpin,
      string tcPfrstate, string tcPfrstateother, string tcPfrcountry, string tcPfraddressproof, string tcPfraddressproofrefid, string tdPfraddressproofissuedt,
      string tdPfraddressproofexpirydt, string tcResdstatuscode, string tcGender, string tcMaritalstatus, string tcFatherSpousename, string tcNationality,
      string tcPrefixmaidenname, string tcApplicantMaidenname, string tcPrefixfatherspouse, string tcPrefixmothername, string tcMothername, string tcMothermaidenname,
      string tcFatcaProofofaddress, string tcFatcaIdnumber, string tcFatcataxresidence, string tcCountryofbirth, string tcCityofbirth, long tnAnnualincome,
      long tnNetworth, string tdNetworth, string tcDeviceinfo, int tnUpdateKYC, int tnUpdateaddress, int tnUpadateFatca, int tnUpdateMobile,
      int tnUpdateemail, int tnUpdateBank, int tnUpdateDemat, string tcUserid, string tcFatherHusbandflag, string tpDocimageforAddress, string tpDocimageforKYC,
      string tpDocimageforFatca, string tcBankdetails, string tpDocimageforBank, string tcDematdetails, string tpDocimageforDemat, string tcOccupation,
      string tcEsigneddoneby, out long tnEkycDocumentno, string tcFilepath, string tcAddressasperKyc, long tnEkycreferenceno, string tcUseraction,
      string tcIdentifier, string tcEsignPdffilename, out string tceSigndocumentid, Cliole loCCMcon, string tcEsignmethod,
      string tcEmailFamily, string tcEconfirmation, string tcMobilefamily,
      int tnUpdateOtherdetails, string tdDOB, string tcAadharnumber, string tceducation, string tcInternettradingflag, string tcDPfees, string tcIBTdetails,
      string tcIPVproofdetails, string tcDepository, int tnInternetsoftware, string tcKRAAddressIPV, bool tlEsignwithClientname,
      int tnUpdatenominee, string tcNomineedetails, string tcNomineeproof, string tcClientSignaturefile, string tcNomineeopted, string tcNomineeoptout,
      int tnUpdateSegment = 0, string tcSegmentActivationdetails = " ", string tcSegmentDeActivationdetails = " ", string tcSegmentproofdetails = " ",string tcSchemecode = "" , string tcEsigncoordinator = "",string tcsubcategoryforcomm="",string tcCommodiyitemlist="",string tcDerConsentgiven="N",string tcDerivativesegment="N",string tcNomineeauthmode="")
    {
      // Holds whichever SQL statement is being built at the moment. The catch block passes its
      // current text to the error log, so a failure report shows the last statement prepared
      // before the exception, which is usually the one that failed.
      string lcSqlcmd = string.Empty;
      string lcResult = string.Empty;
      // Collects validation messages in one string. The up-front checks append rather than stop,
      // so a rejected request reports all of its failing fields at once, and any non-blank content
      // aborts the request at the next checkpoint.
      string lcValidationresult = string.Empty;
      // Receives each checkspecialchar result. It is cleared before every call, so a previous
      // field's message is never appended under the next field's label.
      string lcSpecialchar = string.Empty;
      // Only one of these two receives tcDPfees, chosen by tcDepository in the other-details
      // section; the other stays empty and is still bound to its column in that row.
      string lcDPHOLDING = string.Empty;
      string lcBENHOLDING = string.Empty;
      // Helper instance used for the pincode validations. ValidateCdslPin reports its outcome by
      // overwriting loLdcommon.gcErrormessage, which each caller below inspects immediately after
      // the call, before anything else can change it.
      NewEkyc.EkycData loNewekyc = new NewEkyc.EkycData();

      // Both out parameters get defaults before the first possible return, as C# requires, so
      // early rejections hand back an empty id and 0. Once an ADD has drawn its number, later
      // failures leave that drawn number in tnEkycDocumentno.
      tceSigndocumentid = "";

      // Declared outside the try so the catch block can reach them. loTransaction stays null until
      // validation passes, and loCCMtransaction is started only when images are written over
      // loCCMcon's connection.
      OracleTransaction loTransaction = null;
      OracleTransaction loCCMtransaction = null;

      tnEkycDocumentno = 0;

      //LDC Connection Check
      if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
      {
        // This check runs before the try block, so its return skips the finally that disposes the
        // connection, and the caller keeps its non-open connection object unchanged apart from the
        // error message.
        loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
        return null;
      }

      //Operatingsystem and processor architecture are not compatible
      if ((Environment.Is64BitOperatingSystem) && (!Environment.Is64BitProcess))
      {
        // Still outside the try: the connection is closed here but not disposed, because the
        // finally block does not cover this return.
        loLdcommon.gcErrormessage = Bit64MismatchMessage;
        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
        {
          loLdcommon.gcConn.Close();
        }
        return null;
      }

      try
      {

        // tcDeviceinfo is later written to DEVICEIP in the section rows and to ipaddress in
        // DPINSTRUCTION, so a blank value is refused before any other check runs. From this point
        // every return passes through the finally block.
        if (string.IsNullOrWhiteSpace(tcDeviceinfo))
        {
          loLdcommon.gcErrormessage = "Device info required";
          if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
          {
            loLdcommon.gcConn.Close();
          }
          return null;
        }
        //Validate Input
        if (tcUseraction != "EDIT")
        {
          // The two nested tests admit exactly "ADD" or "EDIT", compared case-sensitively; "add"
          // or "Edit" fall into this branch and are refused with the value echoed in the message.
          if (tcUseraction != "ADD")
          {
            loLdcommon.gcErrormessage = "Invalid Useraction :" + tcUseraction;
            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
            {
              loLdcommon.gcConn.Close();
            }
            return null;
          }
        }

        // Pairs the action with tnEkycreferenceno. ADD must arrive with 0 because it draws a new
        // number from a sequence, while EDIT must carry a nonzero existing number, which then
        // becomes the documentno on every row it writes. For example, EDIT with 0 is refused here,
        // and EDIT with an existing reference number passes.
        if (((tcUseraction == "EDIT") && (tnEkycreferenceno == 0)) || ((tcUseraction == "ADD") && (tnEkycreferenceno > 0)))
        {
          loLdcommon.gcErrormessage = "tnEkycreferenceno is " + ((tcUseraction == "ADD") ? "zero" : "not zero") + " when request sent :" + tnEkycreferenceno;
          if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
          {
            loLdcommon.gcConn.Close();
          }
          return null;
        }

        // The client name matters here only when tlEsignwithClientname is true, because it is then
        // handed to getDocumentid for the e-sign request; otherwise a blank name passes this test
        // and is judged later only if KYC is updated.
        if ((string.IsNullOrWhiteSpace(tcClientname)) && (tlEsignwithClientname))
        {
          loLdcommon.gcErrormessage = "Clientname Should not be blank : " + tcClientcode;
          if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
          {
            loLdcommon.gcConn.Close();
          }
          return null;
        }

        lcValidationresult = string.Empty;
        lcResult = string.Empty;
        // One table object is reused throughout. It is replaced before each lookup, so Rows.Count
        // reflects only the latest query, and an empty result is read as "value not found".
        DataTable loDatatable = new DataTable();
        // Only the value 1 enables the address checks. The same flag later controls the address
        // row and the address images, so both the Corr and the Pfr address fields must be complete
        // whenever it is set.
        switch (tnUpdateaddress)
        {

          case 1:
          //Validating Updated Corrspondence Address            
          if (tcCorrcountry.Trim().ToUpper() == "INDIA")
          {
            // The country test above trims and upper-cases, so " india " also triggers this
            // pincode rule. tnCorrpin is a string: "560001" passes, "56001" fails on length,
            // "000000" fails because removing the zeros leaves an empty string, and surrounding
            // spaces count toward the length.
            if ((tnCorrpin.ToString().Length != 6) || ((tnCorrpin.ToString()).Replace("0", "").Length == 0))
            {
              lcValidationresult = "Pincode Should Be Six Digits And Not All Zeros. ";
            }
          }
          // The three line comparisons ignore case and outer spaces, so "Main Road" and " main
          // road " count as equal. Two blank lines also compare equal and produce the matching
          // message.
          if (tcCorraddressline1.ToUpper().Trim() == tcCorraddressline2.ToUpper().Trim())
          {
            lcValidationresult += "Addressline1 Should Not Be Same As Addressline2. ";
          }
          if (tcCorraddressline2.ToUpper().Trim() == tcCorraddressline3.ToUpper().Trim())
          {
            lcValidationresult += "Addressline2 Should Not Be Same As AddressLine3. ";
          }
          if (tcCorraddressline1.ToUpper().Trim() == tcCorraddressline3.ToUpper().Trim())
          {
            lcValidationresult += "Addressline1 Should Not Be Same As AddressLine3. ";
          }
          // Sums the trimmed lengths of the three lines. Lines "A", "B" and "" total 2 and fail;
          // lines of 100, 100 and 60 characters total 260 and also fail; anything from 3 to 255
          // passes.
          if ((tcCorraddressline1.ToUpper().Trim().Length + tcCorraddressline2.ToUpper().Trim().Length + tcCorraddressline3.ToUpper().Trim().Length < 3) | (tcCorraddressline1.ToUpper().Trim().Length + tcCorraddressline2.ToUpper().Trim().Length + tcCorraddressline3.ToUpper().Trim().Length > 255))
          {
            lcValidationresult += "Address Length Should Be Between 3 And 255 Including Spaces. ";
          }
          // A line is rejected only when it is non-blank and every character is a digit: "12"
          // fails, while "12A" and "" pass. Because && binds tighter than ||, the unparenthesised
          // third clause groups the same way as the first two.
          if ((!string.IsNullOrWhiteSpace(tcCorraddressline1) && tcCorraddressline1.All(char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcCorraddressline2) && tcCorraddressline2.All(char.IsDigit)) || !string.IsNullOrWhiteSpace(tcCorraddressline3) && tcCorraddressline3.All(char.IsDigit))
          {
            lcValidationresult += "Address Line Cannot Be All Digits. ";
          }
          if (tcCorrcountry.Trim().ToUpper() == "INDIA")
          {
            // The query upper-cases the stored column but binds tcCorrstate unchanged, so the
            // state must arrive in upper case to be found. "rownum = 1" stops at the first match
            // because only existence matters.
            lcSqlcmd = "select Corrstate from citycodemst where upper(Corrstate) = :t1state and rownum = 1";
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
            // BindByName makes the provider match parameters by their ":name" in the SQL rather
            // than by the order in which they are added.
            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", tcCorrstate);
            // Fill returns the number of rows loaded, and the test below reads the same count from
            // the table.
            int lnStatevalid = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count == 0)
            {
              lcValidationresult += "Invalid State. ";
            }
            loDatatable = new DataTable();

            // Confirms that the city exists under that same state, not merely anywhere. The city
            // is likewise bound unchanged against an upper-cased column, so it too must arrive in
            // upper case.
            lcSqlcmd = "select Citycode from citycodemst where upper(Corrstate) = :t1state and upper(Cityname) = :t1city and rownum = 1";
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", tcCorrstate);
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1city", tcCorraddresscity);
            int lnCityvalid = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count == 0)
            {
              lcValidationresult += "Invalid City. ";
            }
            loDatatable = new DataTable();
            // Unlike the two lookups above, this one compares the state column directly and binds
            // trimmed, upper-cased values, so a match needs the state stored in upper case in the
            // pincode table.
            lcSqlcmd = "select city,state from CDSLpincodemaster where state = :t1state and pincode = :t1pincode and rownum = 1";
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", tcCorrstate.Trim().ToUpper());
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1pincode", tnCorrpin.Trim());
            int lnCitystate = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count == 0)
            {
              lcValidationresult += "Invalid City - " + tcCorrstate.Trim().ToUpper() + tnCorrpin.Trim();
            }
            loDatatable = new DataTable();
            // The table returned by ValidateCdslPin is replaced right away; only its status
            // matters. gcErrormessage is read as a two-character status prefix compared with
            // glSuccess, and on any other status the text from the fourth character on is
            // appended, skipping the prefix and one separator character.
            loDatatable = loNewekyc.ValidateCdslPin(loLdcommon, tnAngleselection, tcCorrstate.ToUpper().Trim(), tcCorraddresscity.ToUpper().Trim(), tnCorrpin, "ADDRESSUPDATE", tcClientcode, false);
            if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
            {
              lcValidationresult += loLdcommon.gcErrormessage.Substring(3);
            }
            loDatatable = new DataTable();
          }
          loDatatable = new DataTable();
          // The country must appear as a countryname in the city table, for Indian and foreign
          // addresses alike. This message, like several below, is appended without a trailing
          // separator, so it runs straight into the next one.
          lcSqlcmd = "select Citycode from citycodemst where upper(countryname) = :t1country and rownum = 1";
          loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
          loLdcommon.moDataadapter.SelectCommand.BindByName = true;
          loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1country", tcCorrcountry);
          int lnCorrcountryvalid = loLdcommon.moDataadapter.Fill(loDatatable);
          if (loDatatable.Rows.Count == 0)
          {
            lcValidationresult += "Invalid Country" + tcCorrcountry;
          }
          loDatatable = new DataTable();

          // The proof code must be one of the a5column values listed under the PROOFOFADDRESS
          // column name, matched exactly with no trimming or case change.
          lcSqlcmd = "select rowcounter from a5column where columnname = 'PROOFOFADDRESS' and lvaluecode = :t1proof and rownum = 1";
          loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
          loLdcommon.moDataadapter.SelectCommand.BindByName = true;
          loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1proof", tcCorraddressproof);
          int lnCorraddressproofvalid = loLdcommon.moDataadapter.Fill(loDatatable);
          if (loDatatable.Rows.Count == 0)
          {
            lcValidationresult += "Invalid Correspondence Address Proof" + tcCorraddressproof;
          }
          // The Pfr address repeats the Corr checks. tnPfrpin is an int, so its digits come from
          // ToString: 400001 gives "400001" and passes, while any value below 100000 has fewer
          // than six digits and fails the length test.
          if (tcPfrcountry.Trim().ToUpper() == "INDIA")
          {
            if ((tnPfrpin.ToString().Length != 6) || ((tnPfrpin.ToString()).Replace("0", "").Length == 0))
            {
              lcValidationresult += "Permanent Pincode Should Be Six Digits And Not All Zeros. ";
            }
          }
          // Same equality checks as for the Corr lines, with messages prefixed "Permanent" so the
          // caller can tell which address failed.
          if (tcPfraddressline1.ToUpper().Trim() == tcPfraddressline2.ToUpper().Trim())
          {
            lcValidationresult += "Permanent Addressline1 Should Not Be Same As Addressline2. ";
          }
          if (tcPfraddressline2.ToUpper().Trim() == tcPfraddressline3.ToUpper().Trim())
          {
            lcValidationresult += "Permanent Addressline2 Should Not Be Same As AddressLine3. ";
          }
          if (tcPfraddressline1.ToUpper().Trim() == tcPfraddressline3.ToUpper().Trim())
          {
            lcValidationresult += "Permanent Addressline1 Should Not Be Same As AddressLine3. ";
          }
          // The Pfr length rule uses the same 3 to 255 bounds, and its message is word for word
          // the Corr one, so the message appearing twice means both addresses failed.
          if ((tcPfraddressline1.ToUpper().Trim().Length + tcPfraddressline2.ToUpper().Trim().Length + tcPfraddressline3.ToUpper().Trim().Length < 3) | (tcPfraddressline1.ToUpper().Trim().Length + tcPfraddressline2.ToUpper().Trim().Length + tcPfraddressline3.ToUpper().Trim().Length > 255))
          {
            lcValidationresult += "Address Length Should Be Between 3 And 255 Including Spaces. ";
          }
          // Pfr all-digit check, grouped the same way as the Corr version above.
          if ((!string.IsNullOrWhiteSpace(tcPfraddressline1) && tcPfraddressline1.All(char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcPfraddressline2) && tcPfraddressline2.All(char.IsDigit)) || !string.IsNullOrWhiteSpace(tcPfraddressline3) && tcPfraddressline3.All(char.IsDigit))
          {
            lcValidationresult += "Permanent Address Line Cannot Be All Digits. ";
          }
          loDatatable = new DataTable();
          if (tcPfrcountry.Trim().ToUpper() == "INDIA")
          {
            lcSqlcmd = "select Corrstate from citycodemst where upper(Corrstate) = :t1state and rownum = 1";
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
            // The Pfr state, like the Corr state, must be supplied in upper case for the
            // upper-cased column to match.
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", tcPfrstate);
            int lnStatevalid = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count == 0)
            {
              lcValidationresult += "Invalid Permanent State : " + tcPfrstate;
            }
            loDatatable = new DataTable();
            lcSqlcmd = "select Citycode from citycodemst where upper(Corrstate) = :t1state and upper(Cityname) = :t1city and rownum = 1";
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", tcPfrstate);
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1city", tcPfraddresscity);
            int lnCityvalid = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count == 0)
            {
              lcValidationresult += "Invalid Permanent City : " + tcPfrstate + "-" + tcPfraddresscity;
            }
            loDatatable = new DataTable();
            lcSqlcmd = "select city,state from CDSLpincodemaster where state = :t1state and pincode = :t1pincode and rownum = 1";
            loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
            loLdcommon.moDataadapter.SelectCommand.BindByName = true;
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", tcPfrstate.Trim().ToUpper());
            // The integer pincode is converted to text for the bind, matching the form in which
            // the Corr pincode string is bound above.
            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1pincode", tnPfrpin.ToString().Trim());
            int lnCitystate = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count == 0)
            {
              lcValidationresult += "Invalid Permanent City - " + tcPfrstate + " - " + tnPfrpin.ToString();
            }
            loDatatable = new DataTable();
            // Second ValidateCdslPin call, for the Pfr address. It overwrites
            // loLdcommon.gcErrormessage again, so the status has to be read right after the call.
            loDatatable = loNewekyc.ValidateCdslPin(loLdcommon, tnAngleselection, tcPfrstate.ToUpper().Trim(), tcPfraddresscity.ToUpper().Trim(), tnPfrpin.ToString(), "ADDRESSUPDATE", tcClientcode, false);
            if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
            {
              lcValidationresult += loLdcommon.gcErrormessage.Substring(3);
            }
            loDatatable = new DataTable();
          }
          loDatatable = new DataTable();
          lcSqlcmd = "select Citycode from citycodemst where upper(countryname) = :t1country and rownum = 1";
          loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
          loLdcommon.moDataadapter.SelectCommand.BindByName = true;
          // The Pfr country is checked the same way as the Corr country; this message does not
          // echo the rejected value.
          loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1country", tcPfrcountry);
          int lnPfrcountryvalid = loLdcommon.moDataadapter.Fill(loDatatable);
          if (loDatatable.Rows.Count == 0)
          {
            lcValidationresult += "Invalid Permanent Country. ";
          }
          loDatatable = new DataTable();

          // The Pfr proof is looked up in the same PROOFOFADDRESS list as the Corr proof.
          lcSqlcmd = "select rowcounter from a5column where columnname = 'PROOFOFADDRESS' and lvaluecode = :t1proof and rownum = 1";
          loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
          loLdcommon.moDataadapter.SelectCommand.BindByName = true;
          loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1proof", tcPfraddressproof);
          int lnPfraddressproofvalid = loLdcommon.moDataadapter.Fill(loDatatable);
          if (loDatatable.Rows.Count == 0)
          {
            lcValidationresult += "Invalid Permanent Address Proof. ";
          }
          // Leaving the case here ends address validation; the address row and address images are
          // handled much later, after the transaction has begun.
          break;


        }

        switch (tnUpdateMobile)
        {

          case 1:
          // Digits-only is tested for any country, but the ten-digit rule applies only when
          // tcCorrcountry is exactly "INDIA", without the trim and upper-casing used above. All()
          // is true for an empty string, so an empty mobile passes the digit test; with "INDIA" it
          // then fails on length.
          if (((!tcMobile.ToString().All(char.IsDigit)) || ((tcCorrcountry == "INDIA") && (tcMobile.Length != 10))))
          {
            lcValidationresult += "Invalid Mobile Number. ";
          }
          if (!string.IsNullOrWhiteSpace(tcMobilefamily))
          {
            NewEkyc.EkycData loEkycNew = new NewEkyc.EkycData();
            // The family value is validated through the Cliole for the selected target, loLdcommon
            // when tnAngleselection is 1 and loCCMcon otherwise, under the "PROFILE" purpose. A
            // false result adds a message naming the rejected family value.
            bool lbValid = loEkycNew.ValidateEmailMobileFamily(((tnAngleselection == 1) ? loLdcommon : loCCMcon), tnAngleselection, tcClientcode, "", "PROFILE", tcMobile, tcMobilefamily, false, false);
            lcValidationresult += ((!lbValid) ? "Invalid Mobile Family : " + tcMobilefamily : "");
          }
          break;


        }

        switch (tnUpdateemail)
        {

          case 1:
          // Email format is judged by this class's IsValid helper; the family check below mirrors
          // the mobile one with the "EMAIL" purpose.
          if (!IsValid(tcEmailaddress))
          {
            lcValidationresult += "Invalid Emailaddress. ";
          }
          if (!string.IsNullOrWhiteSpace(tcEmailFamily))
          {
            NewEkyc.EkycData loEkycNew = new NewEkyc.EkycData();
            bool lbValid = loEkycNew.ValidateEmailMobileFamily(((tnAngleselection == 1) ? loLdcommon : loCCMcon), tnAngleselection, tcClientcode, "", "EMAIL", tcEmailaddress, tcEmailFamily, false, false);
            lcValidationresult += ((!lbValid) ? "Invalid Email Family : " + tcEmailFamily : "");
          }
          // The verification indicator is optional, but when present it must be exactly "Y" or
          // "N"; "y" is rejected.
          if (!string.IsNullOrWhiteSpace(tcEconfirmation))
          {
            if ((tcEconfirmation != "Y") && (tcEconfirmation != "N"))
            {
              lcValidationresult += "Email Verification Indicator Should Be Y or N ";
            }
          }
          break;


        }

        switch (tnUpdateKYC)
        {

          case 1:
          // All() returns true for an empty sequence, so an empty client name is reported as
          // invalid here and again by the length rule below; "12345" fails only this test.
          if (tcClientname.All(char.IsDigit))
          {
            lcValidationresult += "Invalid Clientname. ";
          }
          // The length is measured on the untrimmed name, so surrounding spaces count: "A " has
          // length 2 and passes the 2 to 150 range.
          if (((tcClientname.Length < 2) || (tcClientname.Length > 150)))
          {
            lcValidationresult += "Clientname Should Be Between 2 And 150 Characters Including Spaces. ";
          }
          // These two comparisons run only when a second name is given and ignore case and outer
          // spaces.
          if (!string.IsNullOrWhiteSpace(tcSecondname))
          {
            if (tcFirstname.ToUpper().Trim() == tcSecondname.ToUpper().Trim())
            {
              lcValidationresult += "Firstname Should Be Different From Seondname ";
            }
            if (tcLastname.ToUpper().Trim() == tcSecondname.ToUpper().Trim())
            {
              lcValidationresult += "Lastname Should Be Different From Seondname ";
            }
          }
          if (!string.IsNullOrWhiteSpace(tcGender))
          {
            // Only the first character is compared, case-sensitively: "Male" and "F" pass, "m"
            // fails. IsNullOrWhiteSpace guarantees at least one character, so Substring(0, 1)
            // stays within the string.
            if (((tcGender.Substring(0, 1) != "M") & (tcGender.Substring(0, 1) != "F") & (tcGender.Substring(0, 1) != "O")))
            {
              lcValidationresult += "Invalid Gender. ";
            }
          }
          if (!string.IsNullOrWhiteSpace(tcMaritalstatus))
          {
            // Compared after trimming and upper-casing, so " married" passes; an empty status
            // skips the check.
            if (((tcMaritalstatus.ToUpper().Trim() != "MARRIED") & (tcMaritalstatus.ToUpper().Trim() != "UNMARRIED")))
            {
              lcValidationresult += "Invalid Maritalstatus. ";
            }
          }
          // Nationality is checked on every KYC update, exact and case-sensitive: "IN" or "IND"
          // pass, while "in" or an empty value fail.
          if (((tcNationality != "IN") & (tcNationality != "IND")))
          {
            lcValidationresult += "Nationality Should Be IN/IND. ";
          }
          // A state code of "OT" needs its free-text companion; the other-state fields are not
          // checked for any other state code.
          if (tcCorrstate == "OT")
          {
            if (string.IsNullOrWhiteSpace(tcCorrstateother))
            {
              lcValidationresult += "Corrstateother Cannot Be Blank ";
            }
          }
          if (tcPfrstate == "OT")
          {
            if (string.IsNullOrWhiteSpace(tcPfrstateother))
            {
              lcValidationresult += "Permanent Stateother Cannot Be Blank ";
            }
          }
          // As with the client name, All() on an empty string is true, so an empty father or
          // spouse name is reported as invalid.
          if (tcFatherSpousename.All(char.IsDigit))
          {
            lcValidationresult += "Invalid Father's Or Husband Name. ";
          }
          // The flag must be exactly "Y" or "N" whenever KYC is updated; it is stored unchanged in
          // fatherhusbandflag.
          if (((tcFatherHusbandflag != "Y") & (tcFatherHusbandflag != "N")))
          {
            lcValidationresult += "Father Husband Flag Should Be Y/N. ";
          }
          if (!string.IsNullOrWhiteSpace(tcMothermaidenname))
          {
            if (tcMothermaidenname.All(char.IsDigit))
            {
              lcValidationresult += "Only Alphabets Expected In Mothermaidenname. ";
            }
          }
          if (!string.IsNullOrWhiteSpace(tcMothername))
          {
            if (tcMothername.All(char.IsDigit))
            {
              lcValidationresult += "Only Alphabets Expected In Mothername. ";
            }
          }
          if (!string.IsNullOrWhiteSpace(tcApplicantMaidenname))
          {
            if (tcApplicantMaidenname.All(char.IsDigit))
            {
              lcValidationresult += "Only Alphabets Expected In ApplicationMaidenname. ";
            }
          }
          // Resident status must be one of three exact codes, "ROI", "R" or "FN"; anything else,
          // including an empty string, fails.
          if (((tcResdstatuscode != "ROI") & (tcResdstatuscode != "R") & (tcResdstatuscode != "FN")))
          {
            lcValidationresult += "Invalid Resident Status. ";
          }
          // A blank result from checkspecialchar counts as acceptable, and any other text is
          // appended after a field label. The first name is checked on every KYC update, even
          // though no blank test above covers it.
          lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcFirstname.Trim(), "");
          if (!string.IsNullOrWhiteSpace(lcSpecialchar))
          {
            lcValidationresult = lcValidationresult + "FirstName - " + lcSpecialchar;
          }
          if (!string.IsNullOrWhiteSpace(tcSecondname))
          {
            // Second names pass "SECONDNAME" and last names "LASTNAME" as the second argument; the
            // other names below pass an empty string.
            lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcSecondname.Trim(), "SECONDNAME");
            if (!string.IsNullOrWhiteSpace(lcSpecialchar))
            {
              lcValidationresult = lcValidationresult + "SecondName - " + lcSpecialchar;
            }
          }
          lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcLastname.Trim(), "LASTNAME");
          if (!string.IsNullOrWhiteSpace(lcSpecialchar))
          {
            lcValidationresult = lcValidationresult + "LastName - " + lcSpecialchar;
          }
          // The mother's maiden name, father or spouse name, mother name and applicant maiden name
          // are trimmed and checked here even when the optional tests above let them be blank.
          lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcMothermaidenname.Trim(), "");
          if (!string.IsNullOrWhiteSpace(lcSpecialchar))
          {
            lcValidationresult = lcValidationresult + "Mothermaidenname - " + lcSpecialchar;
          }
          lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcFatherSpousename.Trim(), "");
          if (!string.IsNullOrWhiteSpace(lcSpecialchar))
          {
            lcValidationresult = lcValidationresult + "FatherSpousename - " + lcSpecialchar;
          }
          lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcMothername.Trim(), "");
          if (!string.IsNullOrWhiteSpace(lcSpecialchar))
          {
            lcValidationresult = lcValidationresult + "Mothername - " + lcSpecialchar;
          }
          lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(tcApplicantMaidenname.Trim(), "");
          if (!string.IsNullOrWhiteSpace(lcSpecialchar))
          {
            lcValidationresult = lcValidationresult + "ApplicantMaidenname - " + lcSpecialchar;
          }

          // Prefixes are upper-cased but not trimmed before comparison: "mrs" passes, "MRS "
          // fails. The maiden-name prefix allows four values, the father or spouse prefix two, and
          // the mother prefix only one.
          if (!string.IsNullOrWhiteSpace(tcPrefixmaidenname))
          {
            if (((tcPrefixmaidenname.ToUpper() != "MR") && (tcPrefixmaidenname.ToUpper() != "MRS") && (tcPrefixmaidenname.ToUpper() != "MS") && (tcPrefixmaidenname.ToUpper() != "M/S")))
            {
              lcValidationresult += "Invalid Maidenname Prefix. ";
            }
          }
          if (!string.IsNullOrWhiteSpace(tcPrefixfatherspouse))
          {
            if ((tcPrefixfatherspouse.ToUpper() != "MR") && (tcPrefixfatherspouse.ToUpper() != "MS"))
            {
              lcValidationresult += "Invalid Father's Or Husband Prefix. ";
            }
          }
          if (!string.IsNullOrWhiteSpace(tcPrefixmothername))
          {
            if (((tcPrefixmothername.ToUpper() != "MS")))
            {
              lcValidationresult += "Invalid Mother Prefix. ";
            }

          }
          // A blank occupation is reported here, and the lookup below still runs with it, so one
          // request can collect both messages.
          if (string.IsNullOrWhiteSpace(tcOccupation))
          {
            lcValidationresult += "Occupation should not be blank. ";
          }

          DataTable kraOccupation;
          kraOccupation = new DataTable();
          // getKraOccupation is judged only by its result: a null table or one with no rows marks
          // the occupation as unknown.
          kraOccupation = getKraOccupation(loLdcommon, tcOccupation, false, false);
          if ((kraOccupation == null) || (kraOccupation.Rows.Count == 0))
          {
            lcValidationresult += "Invalid Occupation. ";
          }

          break;


        }
        // Checked for every request whatever the flags: only the single letters "F" and "T" are
        // accepted, although the message speaks of true and false.
        if (((tcAddressasperKyc != "F") & (tcAddressasperKyc != "T")))
        {
          lcValidationresult += "Address as per Kyc accepted values are true/false. ";
        }

        switch (tnUpdateaddress)
        {

          case 1:
            // Image lists are '~'-separated entries of the form "file$original$scheme". A list
            // that is empty or starts with '~' counts as blank: "~a.pdf$N" is refused, "a.pdf$N"
            // passes.
            if ((tpDocimageforAddress.Length == 0) || (tpDocimageforAddress.IndexOf('~') == 0))
          {
            lcValidationresult += "Docimageforaddress should not be blank. ";
          }
          break;


        }

        // The FATCA image is demanded only when tnUpdateSegment is 0 and tcDerivativesegment is
        // "Y"; with the default "N", a FATCA update needs no image at this stage.
        if ((tnUpdateSegment == 0))
        {
          switch (tnUpadateFatca)
          {
            case 1:
              if (tcDerivativesegment == "Y")
              {
                // The FATCA image list uses the same blank rule as the address list above.
                if ((tpDocimageforFatca.Length == 0) || (tpDocimageforFatca.IndexOf('~') == 0))
                {
                  lcValidationresult += "Docimageforfatca should not be blank. ";
                }
              }
              break;
          }
        }

        switch (tnUpdateBank)
        {

          case 1:
          // Bank proof images follow the same blank rule.
          if ((tpDocimageforBank.Length == 0) || (tpDocimageforBank.IndexOf('~') == 0))
          {
            lcValidationresult += "Docimageforbank should not be blank. ";
          }
          break;


        }

        switch (tnUpdateDemat)
        {

          case 1:
          // Demat images, and the KYC images below, use the same blank rule.
          if ((tpDocimageforDemat.Length == 0) || (tpDocimageforDemat.IndexOf('~') == 0))
          {
            lcValidationresult += "Docimagefordemat should not be blank. ";
          }
          break;


        }

        switch (tnUpdateKYC)
        {

          case 1:
          if ((tpDocimageforKYC.Length == 0) || (tpDocimageforKYC.IndexOf('~') == 0))
          {
            lcValidationresult += "Docimageforkyc should not be blank. ";
          }
          break;


        }

        // The signature file is required for KYC or address updates; it is read and stored only
        // when KYC, FATCA and address are all updated together.
        if ((tnUpdateKYC == 1) || (tnUpdateaddress == 1))
        {
          if (string.IsNullOrWhiteSpace(tcClientSignaturefile))
          {
            lcValidationresult += "ClientSignature File should not be blank. ";
          }
        }

        switch (tnUpdateOtherdetails)
        {

          case 1:
          // tcAadharnumber is optional, but when given every character must be a digit; the
          // internet trading flag must be exactly "Y" or "N".
          if ((!(string.IsNullOrWhiteSpace(tcAadharnumber))) && (!tcAadharnumber.All(char.IsDigit)))
          {
            lcValidationresult += "Proof Lastdigits Required Should be Numeric. ";
          }
          if (((tcInternettradingflag != "Y") & (tcInternettradingflag != "N")))
          {
            lcValidationresult += "Invalid Internettradingflag. ";
          }

          break;


        }

        switch (tnUpadateFatca)
        {

          case 1:
          // A FATCA update needs a tax residence value; country and city of birth and the proof
          // fields pass through unchecked.
          if (string.IsNullOrWhiteSpace(tcFatcataxresidence))
          {
            lcValidationresult += "Fatca Taxresidence should not be blank. ";
          }
          break;


        }

        switch (tnUpdatenominee)
        {

          case 1:
          // Both details and proof are demanded whenever this flag is 1, but the nominee rows and
          // proof images are written only when tcNomineeopted is also "Y".
          if (string.IsNullOrWhiteSpace(tcNomineedetails))
          {
            lcValidationresult += "Nominee details required. ";
          }
          if (string.IsNullOrWhiteSpace(tcNomineeproof))
          {
            lcValidationresult += "Nominee proof required. ";
          }
          break;


        }

        //  MORE THAN 1 SEGMENTS CAN BE REQUESTED AT ONE TIME
        //  SEGMENT ADD OR DEACTIVATION
        if (tnUpdateSegment == 1)
        {
          // The defaults for both detail strings are a single space, which IsNullOrWhiteSpace
          // treats as blank, so a segment update supplying neither fails here.
          if ((string.IsNullOrWhiteSpace(tcSegmentActivationdetails)) && (string.IsNullOrWhiteSpace(tcSegmentDeActivationdetails)))
          {
            lcValidationresult += "Segment details required (at least one) .";
          }

          // A derivative activation, detected by DRVNSE or DRVMCX anywhere in the upper-cased
          // activation text, needs proof details and consent. A blank consent adds the first
          // message, "N" (the default) adds the second, and any other non-blank value passes both.
          if ((tcSegmentActivationdetails.ToUpper().Contains("DRVNSE")) || (tcSegmentActivationdetails.ToUpper().Contains("DRVMCX")))
          {
            //DOCIMAGE MANDATORY
            if (string.IsNullOrWhiteSpace(tcSegmentproofdetails))
            {
              lcValidationresult += "Proof Details required . Dr Activation";
            }
            //Derivative consent
            if ((string.IsNullOrWhiteSpace(tcDerConsentgiven)))
            {
              lcValidationresult += ("Derivative consent details required for activation");
            }
            if (((tcDerConsentgiven == "N")))
            {
              lcValidationresult += ("Consent should be Y for Activation");
            }


          }

          // Commodity derivatives also need a subcategory and an item list, which segment
          // processing later parses per scheme.
          if ((tcSegmentActivationdetails.ToUpper().Contains("DRVMCX")))
          {
            //Subcategory && Item
            if ((string.IsNullOrWhiteSpace(tcsubcategoryforcomm)))
            {
              lcValidationresult += ("CommodityMinimum Subcategory Required for activation");
            }
            if ((string.IsNullOrWhiteSpace(tcCommodiyitemlist)))
            {
              lcValidationresult += ("CommodityMinimum Itemlist Required for segment activation");
            }


          }

          // A scheme code is required only for activations; a request that only deactivates may
          // leave it blank.
          if (string.IsNullOrWhiteSpace(tcSchemecode))
          {
            if (!string.IsNullOrWhiteSpace(tcSegmentActivationdetails))
            {
              lcValidationresult += "SchemeCode required. ";
            }
          }
        }

        // First checkpoint: every up-front check has run and no transaction exists yet, so a
        // refusal here writes nothing. The null return tells the caller to read gcErrormessage,
        // prefixed "Validation Result: ".
        if (!string.IsNullOrWhiteSpace(lcValidationresult))
        {
          loLdcommon.gcErrormessage = "Validation Result: " + lcValidationresult;
          if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
          {
            loLdcommon.gcConn.Close();
          }
          loDatatable?.Dispose();
          loDatatable = null;
          return null;
        }

        loDatatable = new DataTable();
        // One command object carries every insert on the main connection. Each block clears its
        // parameters and sets new text, and because all of them share loTransaction, none of their
        // rows is visible to other sessions until the commit near the end.
        var loCommand = loLdcommon.gcConn.CreateCommand();
        loTransaction = loLdcommon.gcConn.BeginTransaction();
        loCommand.Transaction = loTransaction;

        long lnDocumentno = 0;

        if (tcUseraction == "ADD")
        {
          // An ADD draws the next value of seq_dpinstructionid, and the out parameter takes it at
          // once, so even a later failure reports the number that was drawn; every row of this
          // request carries it as documentno.
          lcSqlcmd = "Select seq_dpinstructionid.nextval doc from dual";
          loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
          loLdcommon.moDataadapter.Fill(loDatatable);
          // A select from dual returns one row, so Rows[0] holds the drawn value.
          lnDocumentno = Convert.ToInt64(loDatatable.Rows[0]["doc"]);
          tnEkycDocumentno = lnDocumentno;
        }
        else
        {
          // An EDIT writes its new rows under the existing reference number instead of drawing
          // one; the out parameter is set to that number only on success.
          lnDocumentno = tnEkycreferenceno;
        }

        //Manage Requesttype for a new request
        if (tcUseraction == "ADD")
        {
          // New requests rebuild the request type from the flags and overwrite the caller's value.
          // Only MOBILE lacks a leading '|', so mobile plus KYC gives "MOBILE|KYC" while email
          // alone gives "|EMAIL". An EDIT keeps tcRequstType as passed.
          tcRequstType = string.Empty;
          if (tnUpdateMobile == 1)
          {
            tcRequstType = "MOBILE";
          }
          if (tnUpdateemail == 1)
          {
            tcRequstType += "|EMAIL";
          }
          if (tnUpdateKYC == 1)
          {
            tcRequstType += "|KYC";
          }
          if (tnUpadateFatca == 1)
          {
            tcRequstType += "|FATCA";
          }
          if (tnUpdateaddress == 1)
          {
            tcRequstType += "|ADDRESS";
          }
          if (tnUpdateOtherdetails == 1)
          {
            tcRequstType += "|OTHERDETAILS";
          }
          if (tnUpdatenominee == 1)
          {
            tcRequstType += "|NOMINEE";
          }
        }

        // MAIN KYC TABLE UPDATE START
        if ((tnUpadateFatca == 1))
        {
          // Each enabled single-value section inserts its own dpclimodhold row keyed by firm,
          // client and document number, with PREFINAL "NEW", phyadjudicatestatus "PENDING",
          // SETTCOUNT 1 and empty adjudicator fields. tnAngleselection 1 writes the local table;
          // any other value writes the same-named table through the database link, still on the
          // local connection and transaction.
          if (tnAngleselection == 1)
          {
            lcSqlcmd = " INSERT INTO dpclimodhold(";
          }
          else
          {
            lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
          }
          lcSqlcmd += " firmnumber,clientcode, documentno,requesttype, ";
          lcSqlcmd += " fatcaproofofaddress,fatcaidnumber,fatcataxresidence,countryofbirth,cityofbirth, ";
          lcSqlcmd += " Annualincome,Networth,Networthdate ";
          lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
          lcSqlcmd += " ,PREFINAL, createdby, createdon ";
          lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
          lcSqlcmd += " ,systemloggedon) VALUES";
          lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,:t1requesttype,";
          lcSqlcmd += " :t1fatcaproof,:t1fatcaidnumber,:t1fatcataxresidence,:t1countryofbirth,:t1cityofbirth,";
          lcSqlcmd += " :t1Annualincome,:t1Networth,:t1Networthdate";
          lcSqlcmd += " ,1,:t1userdevice";
          lcSqlcmd += " ,'NEW',:t1createdby,sysdate,";
          lcSqlcmd += " '',null,'PENDING','',";
          lcSqlcmd += " sysdate )";

          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          // ArrayBindCount is reset to 0 before each single-row insert because the shared command
          // may just have run an array insert; a leftover count would make the provider expect
          // arrays for every parameter.
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();
          loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          loCommand.Parameters.Add("t1clientcode", tcClientcode);
          // documentno is the same on every row of the request, tying section rows, nominee and
          // segment rows, images and the instruction row together.
          loCommand.Parameters.Add("t1documentno", lnDocumentno);
          loCommand.Parameters.Add("t1requesttype", tcRequstType);
          loCommand.Parameters.Add("t1fatcaproof", tcFatcaProofofaddress);
          loCommand.Parameters.Add("t1fatcaidnumber", tcFatcaIdnumber);
          loCommand.Parameters.Add("t1fatcataxresidence", tcFatcataxresidence);
          loCommand.Parameters.Add("t1countryofbirth", tcCountryofbirth);
          loCommand.Parameters.Add("t1cityofbirth", tcCityofbirth);
          loCommand.Parameters.Add("t1Annualincome", tnAnnualincome);
          loCommand.Parameters.Add("t1Networth", tnNetworth);
          // Dates travel as strings: tdNetworth is bound as text, and any conversion to the
          // column's type is left to the database.
          loCommand.Parameters.Add("t1Networthdate", tdNetworth);
          loCommand.Parameters.Add("t1userdevice", tcDeviceinfo);
          loCommand.Parameters.Add("t1createdby", tcUserid);
          int lnI;
          lnI = loCommand.ExecuteNonQuery();
        }

        // The two branches differ only in the target table name, so the column list and bind names
        // must stay identical in both strings for either target to work.
        if ((tnUpdateaddress == 1))
        {
          if (tnAngleselection == 1)
          {
            lcSqlcmd = " INSERT INTO dpclimodhold(";
            lcSqlcmd += " firmnumber,clientcode, documentno,requesttype, ";
            lcSqlcmd += " Corraddressline1, Corraddressline2, Corraddressline3, Corraddresscity, ";
            lcSqlcmd += "  Corrpin,Corrstate, Corrstateother, Corrcountry, Corraddressproof, Corraddressrefid, ";
            lcSqlcmd += " Corraddressproofissuedt,Corraddressproofexpirydt, Pfraddressline1, Pfraddressline2, Pfraddressline3, ";
            lcSqlcmd += " Pfraddresscity, Pfrpin, Pfrstate, Pfrstateother, Pfrcountry,  ";
            lcSqlcmd += " Pfraddressproof, Pfraddressproofrefid, Pfraddressproofissuedt,   Pfraddressproofexpirydt ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,kraaddressipv ";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode, :t1documentno,:t1updatetype,";
            lcSqlcmd += " :t1Corraddressline1,:t1Corraddressline2,:t1Corraddressline3,:t1Corraddresscity,";
            lcSqlcmd += " :t1Corrpin,:t1Corrstate,:t1Corrstateother,:t1Corrcountry,:t1Corraddressproof,:t1Corraddressrefid,";
            lcSqlcmd += " :t1Corraddressproofissuedt,:t1Corraddressproofexpirydt,:t1Pfraddressline1,:t1Pfraddressline2,:t1Pfraddressline3,";
            lcSqlcmd += " :t1Pfraddresscity,:t1Pfrpin,:t1Pfrstate,:t1Pfrstateother,:t1Pfrcountry,";
            lcSqlcmd += " :t1Pfraddressproof,:t1Pfraddressproofrefid,:t1Pfraddressproofissuedt,:t1Pfraddressproofexpirydt ";
            lcSqlcmd += " ,1,:t1userdevice";
            lcSqlcmd += " ,'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','',:t1kraaddress,";
            lcSqlcmd += " sysdate )";
          }
          else
          {
            lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
            lcSqlcmd += " firmnumber,clientcode, documentno,requesttype, ";
            lcSqlcmd += " Corraddressline1, Corraddressline2, Corraddressline3, Corraddresscity, ";
            lcSqlcmd += "  Corrpin,Corrstate, Corrstateother, Corrcountry, Corraddressproof, Corraddressrefid, ";
            lcSqlcmd += " Corraddressproofissuedt,Corraddressproofexpirydt, Pfraddressline1, Pfraddressline2, Pfraddressline3, ";
            lcSqlcmd += " Pfraddresscity, Pfrpin, Pfrstate, Pfrstateother, Pfrcountry,  ";
            lcSqlcmd += " Pfraddressproof, Pfraddressproofrefid, Pfraddressproofissuedt,   Pfraddressproofexpirydt ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,kraaddressipv ";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode, :t1documentno,:t1updatetype,";
            lcSqlcmd += " :t1Corraddressline1,:t1Corraddressline2,:t1Corraddressline3,:t1Corraddresscity,";
            lcSqlcmd += " :t1Corrpin,:t1Corrstate,:t1Corrstateother,:t1Corrcountry,:t1Corraddressproof,:t1Corraddressrefid,";
            lcSqlcmd += " :t1Corraddressproofissuedt,:t1Corraddressproofexpirydt,:t1Pfraddressline1,:t1Pfraddressline2,:t1Pfraddressline3,";
            lcSqlcmd += " :t1Pfraddresscity,:t1Pfrpin,:t1Pfrstate,:t1Pfrstateother,:t1Pfrcountry,";
            lcSqlcmd += " :t1Pfraddressproof,:t1Pfraddressproofrefid,:t1Pfraddressproofissuedt,:t1Pfraddressproofexpirydt ";
            lcSqlcmd += " ,1,:t1userdevice";
            lcSqlcmd += " ,'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','',:t1kraaddress,";
            lcSqlcmd += " sysdate )";
          }

          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();

          loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
          var lndocparameter = loCommand.Parameters.Add("t1documentno", lnDocumentno);
          var lcupdatetypeparameter = loCommand.Parameters.Add("t1updatetype", tcRequstType);
          var lccoraddrline1 = loCommand.Parameters.Add("t1Corraddressline1", tcCorraddressline1);
          var lccoraddrline2 = loCommand.Parameters.Add("t1Corraddressline2", tcCorraddressline2);
          var lccoraddrline3 = loCommand.Parameters.Add("t1Corraddressline3", tcCorraddressline3);
          loCommand.Parameters.Add("t1Corraddresscity", tcCorraddresscity);
          // tnCorrpin is bound as the string received, while tnPfrpin below is bound as an int.
          var lccorrpin = loCommand.Parameters.Add("t1Corrpin", tnCorrpin);
          var lncorrstateparam = loCommand.Parameters.Add("t1Corrstate", tcCorrstate);
          var lccorrstateother = loCommand.Parameters.Add("t1Corrstateother", tcCorrstateother);
          loCommand.Parameters.Add("t1Corrcountry", tcCorrcountry);
          loCommand.Parameters.Add("t1Corraddressproof", tcCorraddressproof);
          var lccorraddrprfref = loCommand.Parameters.Add("t1Corraddressrefid", tcCorraddressrefid);
          var lccorraddrproofissuedt = loCommand.Parameters.Add("t1Corraddressproofissuedt", tdCorraddressproofissuedt);
          var lccorraddrproofexpirydt = loCommand.Parameters.Add("t1Corraddressproofexpirydt", tdCorraddressproofexpirydt);

          var lcpfractaddrline1 = loCommand.Parameters.Add("t1Pfraddressline1", tcPfraddressline1);
          var lcpfractaddrline2 = loCommand.Parameters.Add("t1Pfraddressline2", tcPfraddressline2);
          loCommand.Parameters.Add("t1Pfraddressline3", tcPfraddressline3);
          var lcpfractaddrcity = loCommand.Parameters.Add("t1Pfraddresscity", tcPfraddresscity);
          var lcpfrpin = loCommand.Parameters.Add("t1Pfrpin", tnPfrpin);
          var lcpfrstate = loCommand.Parameters.Add("t1Pfrstate", tcPfrstate);
          loCommand.Parameters.Add("t1Pfrstateother", tcPfrstateother);
          loCommand.Parameters.Add("t1Pfrcountry", tcPfrcountry);
          var lcpfrproof = loCommand.Parameters.Add("t1Pfraddressproof", tcPfraddressproof);
          var lcpfraddrprfref = loCommand.Parameters.Add("t1Pfraddressproofrefid", tcPfraddressproofrefid);
          loCommand.Parameters.Add("t1Pfraddressproofissuedt", tdPfraddressproofissuedt);
          loCommand.Parameters.Add("t1Pfraddressproofexpirydt", tdPfraddressproofexpirydt);
          loCommand.Parameters.Add("t1userdevice", tcDeviceinfo);
          var lcuserparameter = loCommand.Parameters.Add("t1createdby", tcUserid);
          // tcKRAAddressIPV fills kraaddressipv on the address row; the KYC row below receives the
          // same value.
          loCommand.Parameters.Add("t1kraaddress", tcKRAAddressIPV);
          int lnI;
          lnI = loCommand.ExecuteNonQuery();
        }

        // The email row carries the address, the family value and the verification indicator
        // together, with no SETTCOUNT difference from the other sections.
        if ((tnUpdateemail == 1))
        {

          if (tnAngleselection == 1)
          {
            lcSqlcmd = " INSERT INTO dpclimodhold(";
            lcSqlcmd += " firmnumber,clientcode, documentno, requesttype ";
            lcSqlcmd += " ,Emailaddress ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
            lcSqlcmd += ",EMAILFAMILY,emailverificationindicator";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber, :t1clientcode, :t1documentno, :t1requestType ";
            lcSqlcmd += " ,:t2Email ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,1,:t1userdevice,'NEW',:t1userid,sysdate,";
            lcSqlcmd += " '',null,'PENDING','' ";
            lcSqlcmd += ",:t1emailfamily,:t1emailconfirm,";
            lcSqlcmd += " sysdate ) ";
          }
          else
          {
            lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
            lcSqlcmd += " firmnumber,clientcode, documentno, requesttype ";
            lcSqlcmd += " ,Emailaddress ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
            lcSqlcmd += ",EMAILFAMILY,emailverificationindicator";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber, :t1clientcode, :t1documentno, :t1requestType ";
            lcSqlcmd += " ,:t2Email ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,1,:t1userdevice,'NEW',:t1userid,sysdate,";
            lcSqlcmd += " '',null,'PENDING','' ";
            lcSqlcmd += ",:t1emailfamily,:t1emailconfirm,";
            lcSqlcmd += " sysdate ) ";
          }

          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();
          loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
          var lndocparameter = loCommand.Parameters.Add("t1documentno", lnDocumentno);
          var lcupdatetypeparameter = loCommand.Parameters.Add("t1requestType", tcRequstType);
          var lcemailidparameter = loCommand.Parameters.Add("t2Email", tcEmailaddress);
          loCommand.Parameters.Add("t1userdevice", tcDeviceinfo);
          var lcuserparameter = loCommand.Parameters.Add("t1userid", tcUserid);
          var lcfamilyparameter = loCommand.Parameters.Add("t1emailfamily", tcEmailFamily);
          var lcconfirmparameter = loCommand.Parameters.Add("t1emailconfirm", tcEconfirmation);

          loCommand.ExecuteNonQuery();
        }

        if ((tnUpdateKYC == 1))
        {
          // When FATCA is not updated, or it is but no net worth date was sent, the KYC row's
          // Networthdate becomes the current local time. It is formatted as day, abbreviated month
          // name, year and 24-hour time, and the month name follows the current culture.
          if ((tnUpadateFatca == 0) || (string.IsNullOrWhiteSpace(tdNetworth)))
          {
            DateTime lnDate = DateTime.Now;
            tdNetworth = lnDate.ToString("dd-MMM-yyyy HH:mm:ss");
          }

          if (tnAngleselection == 1)
          {
            lcSqlcmd = " INSERT INTO dpclimodhold(";
            lcSqlcmd += " firmnumber,clientcode, documentno,";
            lcSqlcmd += " requesttype,Clientname,";
            lcSqlcmd += "  ";
            lcSqlcmd += " Firstname,Secondname,Lastname,Residentstatuscode,Gender,Maritalstatus,";
            lcSqlcmd += " Fatherhusbandname,Nationality,Prefixfatherspouse,prefixmaidenname,applicantmaidenname, ";
            lcSqlcmd += " prefixmothername, mothername,Mothermaidenname,Occupation, fatherhusbandflag,";
            lcSqlcmd += " Annualincome, Networthdate, ";
            lcSqlcmd += " SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,kraaddressipv ";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
            lcSqlcmd += " :t1requesttype,:t1Clientname,";
            lcSqlcmd += " :t1Firstname,:t1Secondname,:t1Lastname,:t1Residentstatuscode,:t1Gender,:t1Maritalstatus,";
            lcSqlcmd += " :t1Fatherhusbandname,:t1Nationality,:t1Prefixfatherspouse,:t1prefixmaidenname,:t1applicantmaidenname,";
            lcSqlcmd += " :t1prefixmothername, :t1mothername,:t1Mothermaidenname, :t1Occupation,:t1fatherhusbandflag,";
            lcSqlcmd += " :t1Annualincome,:t1Networthdate";
            lcSqlcmd += " ,1,";
            lcSqlcmd += " :t1userdevice,";
            lcSqlcmd += "'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','',:t1kraaddress,";
            lcSqlcmd += " sysdate )";
          }
          else

          {
            lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
            lcSqlcmd += " firmnumber,clientcode, documentno,";
            lcSqlcmd += " requesttype,Clientname,";
            lcSqlcmd += "  ";
            lcSqlcmd += " Firstname,Secondname,Lastname,Residentstatuscode,Gender,Maritalstatus,";
            lcSqlcmd += " Fatherhusbandname,Nationality,Prefixfatherspouse,prefixmaidenname,applicantmaidenname, ";
            lcSqlcmd += " prefixmothername, mothername,Mothermaidenname,Occupation, fatherhusbandflag,";
            lcSqlcmd += " Annualincome, Networthdate, ";
            lcSqlcmd += " SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,kraaddressipv ";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
            lcSqlcmd += " :t1requesttype,:t1Clientname,";
            lcSqlcmd += " :t1Firstname,:t1Secondname,:t1Lastname,:t1Residentstatuscode,:t1Gender,:t1Maritalstatus,";
            lcSqlcmd += " :t1Fatherhusbandname,:t1Nationality,:t1Prefixfatherspouse,:t1prefixmaidenname,:t1applicantmaidenname,";
            lcSqlcmd += " :t1prefixmothername, :t1mothername,:t1Mothermaidenname, :t1Occupation,:t1fatherhusbandflag,";
            lcSqlcmd += " :t1Annualincome,:t1Networthdate";
            lcSqlcmd += " ,1,";
            lcSqlcmd += " :t1userdevice,";
            lcSqlcmd += "'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','',:t1kraaddress,";
            lcSqlcmd += " sysdate )";
          }
          // The KYC insert binds every name and status field validated earlier. Annualincome is
          // written here as well as on the FATCA row, while Networth itself is written only by the
          // FATCA row.
          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();
          loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
          var lndocparameter = loCommand.Parameters.Add("t1documentno", lnDocumentno);
          var lcupdatetypeparameter = loCommand.Parameters.Add("t1requesttype", tcRequstType);
          var lcclientnameparameter = loCommand.Parameters.Add("t1Clientname", tcClientname);
          var lcfirstnameparameter = loCommand.Parameters.Add("t1Firstname", tcFirstname);
          var lcsecondnameparameter = loCommand.Parameters.Add("t1Secondname", tcSecondname);
          var lclastnameparameter = loCommand.Parameters.Add("t1Lastname", tcLastname);
          loCommand.Parameters.Add("t1Residentstatuscode", tcResdstatuscode);
          loCommand.Parameters.Add("t1Gender", tcGender);
          loCommand.Parameters.Add("t1Maritalstatus", tcMaritalstatus);
          var lcfatherspousenameparameter = loCommand.Parameters.Add("t1Fatherhusbandname", tcFatherSpousename);
          var lcnationaliparameter = loCommand.Parameters.Add("t1Nationality", tcNationality);
          loCommand.Parameters.Add("t1prefixmaidenname", tcPrefixmaidenname);
          var lccustapplicantmaidennameparameter = loCommand.Parameters.Add("t1applicantmaidenname", tcApplicantMaidenname);
          var lcprefixfatherspouseparameter = loCommand.Parameters.Add("t1Prefixfatherspouse", tcPrefixfatherspouse);
          var lcprefixmotherparameter = loCommand.Parameters.Add("t1prefixmothername", tcPrefixmothername);
          loCommand.Parameters.Add("t1mothername", tcMothername);
          loCommand.Parameters.Add("t1Mothermaidenname", tcMothermaidenname);
          var lcoccuparameter = loCommand.Parameters.Add("t1Occupation", tcOccupation);
          loCommand.Parameters.Add("t1fatherhusbandflag", tcFatherHusbandflag);
          loCommand.Parameters.Add("t1Annualincome", tnAnnualincome);
          var lcnetworthdateparameter = loCommand.Parameters.Add("t1Networthdate", tdNetworth);
          loCommand.Parameters.Add("t1userdevice", tcDeviceinfo);
          var lcuserparameter = loCommand.Parameters.Add("t1createdby", tcUserid);
          loCommand.Parameters.Add("t1kraaddress", tcKRAAddressIPV);
          int lnI;
          lnI = loCommand.ExecuteNonQuery();
        }

        // The mobile row stores the number and its family value, with the same status columns as
        // the other single-row sections.
        if ((tnUpdateMobile == 1))
        {
          if (tnAngleselection == 1)
          {
            lcSqlcmd = " INSERT INTO dpclimodhold(";
            lcSqlcmd += " firmnumber,clientcode, documentno,";
            lcSqlcmd += " requesttype,Mobileno ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,mobilefamily";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno, ";
            lcSqlcmd += " :t1requestType,:t2Mobile";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,1,";
            lcSqlcmd += " :t1userdevice,";
            lcSqlcmd += "'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','',:t1mobilefamily,";
            lcSqlcmd += " sysdate )";
          }

          else
          {
            lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
            lcSqlcmd += " firmnumber,clientcode, documentno,";
            lcSqlcmd += " requesttype,Mobileno ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,mobilefamily";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno, ";
            lcSqlcmd += " :t1requestType,:t2Mobile";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,1,";
            lcSqlcmd += " :t1userdevice,";
            lcSqlcmd += "'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','',:t1mobilefamily,";
            lcSqlcmd += " sysdate )";
          }

          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();
          loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
          var lndocparameter = loCommand.Parameters.Add("t1documentno", lnDocumentno);
          var lcupdatetypeparameter = loCommand.Parameters.Add("t1requesttype", tcRequstType);
          var lcmobileparameter = loCommand.Parameters.Add("t2Mobile", tcMobile);
          loCommand.Parameters.Add("t1userdevice", tcDeviceinfo);
          var lcuserparameter = loCommand.Parameters.Add("t1createdby", tcUserid);
          var lcconfirmparameter = loCommand.Parameters.Add("t1mobilefamily", tcMobilefamily);
          int lnI;
          lnI = loCommand.ExecuteNonQuery();
        }

        if ((tnUpdateOtherdetails == 1))
        {
          // The depository code routes tcDPfees to DPHOLDING for one value and to BENHOLDING for
          // the other; any other value leaves both columns empty.
          if (tcDepository == "CDSL")
          {
            lcDPHOLDING = tcDPfees;
          }
          else if (tcDepository == "NSDL")
          {
            lcBENHOLDING = tcDPfees;
          }
          if (tnAngleselection == 1)
          {
            // DOB, the proof's last digits, education, holding fees, internet trading flag,
            // internet software and IBT details share this one row.
            lcSqlcmd = " INSERT INTO dpclimodhold(";
            lcSqlcmd += " firmnumber,clientcode, documentno,";
            lcSqlcmd += " requesttype,DOB,aadharlastdigits,education,BENHOLDING,DPHOLDING,INTERNETTRADINGFLAG ";
            lcSqlcmd += " ,internetsoftware,IBT ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
            lcSqlcmd += " :t1requesttype,:t1DOB,:t1aadharlastdigits,:t1education,:t1BENHOLDING,";
            lcSqlcmd += " :t1DPHOLDING,:t1INTERNETTRADINGFLAG,:t1internetsoftware,:t1IBT";
            lcSqlcmd += " ";
            lcSqlcmd += " ,1,";
            lcSqlcmd += " :t1userdevice,";
            lcSqlcmd += "'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','' ";
            lcSqlcmd += " ,sysdate )";
          }
          else
          {
            lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
            lcSqlcmd += " firmnumber,clientcode, documentno,";
            lcSqlcmd += " requesttype,DOB,aadharlastdigits,education,BENHOLDING,DPHOLDING,INTERNETTRADINGFLAG ";
            lcSqlcmd += " ,internetsoftware,IBT ";
            lcSqlcmd += "  ";
            lcSqlcmd += " ,SETTCOUNT " + ",DEVICEIP ";
            lcSqlcmd += " ,PREFINAL, createdby, createdon ";
            lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
            lcSqlcmd += " ,systemloggedon) VALUES";
            lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
            lcSqlcmd += " :t1requesttype,:t1DOB,:t1aadharlastdigits,:t1education,:t1BENHOLDING,";
            lcSqlcmd += " :t1DPHOLDING,:t1INTERNETTRADINGFLAG,:t1internetsoftware,:t1IBT";
            lcSqlcmd += " ";
            lcSqlcmd += " ,1,";
            lcSqlcmd += " :t1userdevice,";
            lcSqlcmd += "'NEW',:t1createdby,sysdate,";
            lcSqlcmd += " '',null,'PENDING','' ";
            lcSqlcmd += " ,sysdate )";
          }

          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();
          loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
          var lndocparameter = loCommand.Parameters.Add("t1documentno", lnDocumentno);
          var lcupdatetypeparameter = loCommand.Parameters.Add("t1requesttype", tcRequstType);
          loCommand.Parameters.Add("t1DOB", tdDOB);
          var lcaadharnumber = loCommand.Parameters.Add("t1aadharlastdigits", tcAadharnumber);
          loCommand.Parameters.Add("t1education", tceducation);
          var lbeneficiaryholdingfeesparameter = loCommand.Parameters.Add("t1BENHOLDING", lcBENHOLDING);
          var lcdemataccountsparameter = loCommand.Parameters.Add("t1DPHOLDING", lcDPHOLDING);
          loCommand.Parameters.Add("t1INTERNETTRADINGFLAG", tcInternettradingflag);
          // tnInternetsoftware is bound as an int, and tcIBTdetails is bound as text into the IBT
          // column.
          var lnisparameter = loCommand.Parameters.Add("t1internetsoftware", tnInternetsoftware);
          var ibtparameter = loCommand.Parameters.Add("t1IBT", tcIBTdetails);
          loCommand.Parameters.Add("t1userdevice", tcDeviceinfo);
          var lcuserparameter = loCommand.Parameters.Add("t1createdby", tcUserid);
          int lnI;
          lnI = loCommand.ExecuteNonQuery();
        }

        // Bank accounts are inserted one row per record, and each record is validated just before
        // its own insert rather than up front.
        if (tnUpdateBank == 1)
        {
          string lcBankname = string.Empty;
          string lcBankorder1 = string.Empty;
          string lcMicrcode = string.Empty;
          string lcBankifsc = string.Empty;
          string lcBankacctype = string.Empty;
          string lcBankaccount = string.Empty;
          string lcBankproofofaddress = string.Empty;
          string lcBankbranch = string.Empty;
          string lcBankaddress1 = string.Empty;
          string lcBankcity = string.Empty;
          string lcBankstate = string.Empty;
          string lcBankisdefault = "N";
          // tcBankdetails holds '|'-separated records with '~'-separated fields: 0 bank name, 1
          // order, 2 MICR, 3 IFSC, 4 account type, 5 account number, 6 proof, 7 branch, 8 address,
          // 10 city, 11 state, optional 12 default flag; field 9 is not read. A non-blank record
          // with fewer than 12 fields throws on indexing and ends in the catch block with a
          // rollback.
          string[] ldBankdetail = tcBankdetails.Split('|');
          if (ldBankdetail != null)
          {
            for (int l1 = 0; l1 <= ldBankdetail.Length - 1; l1++)
            {
              if (!string.IsNullOrWhiteSpace(ldBankdetail[l1]))
              {
                var ldbankdetailssplit = ldBankdetail[l1].Split('~');
                if (ldbankdetailssplit != null)
                {
                  lcBankname = ldbankdetailssplit[0];
                  lcBankorder1 = ldbankdetailssplit[1];
                  lcMicrcode = ldbankdetailssplit[2];
                  lcBankifsc = ldbankdetailssplit[3];
                  lcBankacctype = ldbankdetailssplit[4];
                  lcBankaccount = ldbankdetailssplit[5];
                  lcBankproofofaddress = ldbankdetailssplit[6];
                  lcBankbranch = ldbankdetailssplit[7];
                  lcBankaddress1 = ldbankdetailssplit[8];
                  lcBankcity = ldbankdetailssplit[10];
                  lcBankstate = ldbankdetailssplit[11];
                  // Records with exactly 12 fields default to "N"; when a thirteenth field is
                  // present, its text is stored as given.
                  lcBankisdefault = (ldbankdetailssplit.Length >= 13) ? ldbankdetailssplit[12] : "N";

                }

                // Account numbers may contain only digits; an empty account passes because All()
                // is true on an empty string.
                if (!lcBankaccount.All(char.IsDigit))
                {
                  lcValidationresult = "19-Account No. Should Be Numbers Only";
                }
                // The lookup result is kept only for its null test and is replaced by the next
                // lookup.
                loDatatable = new DataTable();
                loDatatable = getIFSCmaster(loLdcommon, lcBankifsc, "", "", "", false, false);
                // Only a null result from getIFSCmaster is reported here.
                if (loDatatable == null)
                {
                  lcValidationresult += "Bank Idfc Not Available";
                }
                // Accepted proofs are exactly BANKSTATEMENT, PASSBOOK or PASSBOOKFRONTPAGE; the
                // nested tests read as "not the first, and not either of the other two".
                if (lcBankproofofaddress != "BANKSTATEMENT")
                {
                  if ((lcBankproofofaddress != "PASSBOOK") && (lcBankproofofaddress != "PASSBOOKFRONTPAGE"))
                  {
                    lcValidationresult += "Proof of address value should be Bankstatement or passbook";
                  }
                }
                loDatatable = new DataTable();
                // The bank name must return at least one row from getBankmasterdetails; a null or
                // empty table gives the same message.
                loDatatable = getBankmasterdetails(loLdcommon, lcBankname, false, false);
                if ((loDatatable == null) || (loDatatable.Rows.Count == 0))
                {
                  lcValidationresult += "Invalid Bankname";
                }

                // The branch name goes through the same special-character check as the personal
                // names.
                lcSpecialchar = string.Empty; lcSpecialchar = checkspecialchar(lcBankbranch.Trim(), "");
                if (!string.IsNullOrWhiteSpace(lcSpecialchar))
                {
                  lcValidationresult = lcValidationresult + "Bank Branch - " + lcSpecialchar;
                }

                if (!string.IsNullOrWhiteSpace(lcMicrcode))
                {
                  // A MICR code is optional, but when given its trimmed length must be 9.
                  if (lcMicrcode.Trim().Length != 9)
                  {
                    lcValidationresult = lcValidationresult + "Invalid Bank Micrcode Length. Value : " + lcMicrcode + " Required 9Nos.";
                  }
                }

                // A failure returns before this record's insert and before the commit. Rows this
                // call has already inserted are left uncommitted by this method; the connection is
                // closed here and then disposed in the finally block.
                if (!string.IsNullOrWhiteSpace(lcValidationresult))
                {
                  loLdcommon.gcErrormessage = "Validation Error: " + lcValidationresult;
                  if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                  {
                    loLdcommon.gcConn.Close();
                  }
                  loDatatable?.Dispose();
                  loDatatable = null;
                  return null;
                }

                // Bank rows carry no SETTCOUNT or DEVICEIP, and bankorder takes field 1 through
                // the t1sequenceno bind.
                if (tnAngleselection == 1)
                {
                  lcSqlcmd = " INSERT INTO dpclimodhold(";
                  lcSqlcmd += " firmnumber,clientcode, documentno,";
                  lcSqlcmd += " accno,bankmicr,ifsccode,accnotype,";
                  lcSqlcmd += " BANKBRANCHNAME,BANKNAME,bankaddr1,bankcity,bankstate,bankdefault,bankproof";
                  lcSqlcmd += " ,PREFINAL, createdby, createdon ";
                  lcSqlcmd += ",bankorder,";
                  lcSqlcmd += " phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
                  lcSqlcmd += " ,systemloggedon)";
                  lcSqlcmd += " VALUES";
                  lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
                  lcSqlcmd += " :t1accno,:t1bankmicr,:t1ifsccode,:t1accnotype,";
                  lcSqlcmd += " :t1BANKBRANCHNAME,:t1BANKNAME,:t1bankaddr1,:t1bankcity,:t1bankstate,:t1bankdefault,";
                  lcSqlcmd += " :t1bankproof,'NEW',:t1createdby,sysdate,:t1sequenceno,";
                  lcSqlcmd += " '',null,'PENDING','' ";
                  lcSqlcmd += " ,sysdate )";
                }

                else
                {
                  lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
                  lcSqlcmd += " firmnumber,clientcode, documentno,";
                  lcSqlcmd += " accno,bankmicr,ifsccode,accnotype,";
                  lcSqlcmd += " BANKBRANCHNAME,BANKNAME,bankaddr1,bankcity,bankstate,bankdefault,bankproof";
                  lcSqlcmd += " ,PREFINAL, createdby, createdon ";
                  lcSqlcmd += ",bankorder,";
                  lcSqlcmd += " phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason ";
                  lcSqlcmd += " ,systemloggedon)";
                  lcSqlcmd += " VALUES";
                  lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
                  lcSqlcmd += " :t1accno,:t1bankmicr,:t1ifsccode,:t1accnotype,";
                  lcSqlcmd += " :t1BANKBRANCHNAME,:t1BANKNAME,:t1bankaddr1,:t1bankcity,:t1bankstate,:t1bankdefault,";
                  lcSqlcmd += " :t1bankproof,'NEW',:t1createdby,sysdate,:t1sequenceno,";
                  lcSqlcmd += " '',null,'PENDING','' ";
                  lcSqlcmd += " ,sysdate )";
                }

                loCommand.CommandText = lcSqlcmd;
                loCommand.CommandType = CommandType.Text;
                loCommand.BindByName = true;
                loCommand.ArrayBindCount = 0;
                loCommand.Parameters.Clear();
                loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
                var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
                var lndocparameter = loCommand.Parameters.Add("t1documentno", lnDocumentno);
                var lcbankparameter = loCommand.Parameters.Add("t1BANKNAME", lcBankname);
                var seqnoparameter = loCommand.Parameters.Add("t1sequenceno", lcBankorder1);
                var lcifscparameter = loCommand.Parameters.Add("t1ifsccode", lcBankifsc);
                var lcbankmicrparameter = loCommand.Parameters.Add("t1bankmicr", lcMicrcode);
                loCommand.Parameters.Add("t1accnotype", lcBankacctype);
                var lcaccnoparameter = loCommand.Parameters.Add("t1accno", lcBankaccount);
                loCommand.Parameters.Add("t1BANKBRANCHNAME", lcBankbranch);
                var lcproofparameter = loCommand.Parameters.Add("t1bankproof", lcBankproofofaddress);
                var bankdefaultparameter = loCommand.Parameters.Add("t1bankdefault", lcBankisdefault);
                var lcbanaddrparameter = loCommand.Parameters.Add("t1bankaddr1", lcBankaddress1);
                var lcbankcityparameter = loCommand.Parameters.Add("t1bankcity", lcBankcity);
                var lcbankstateparameter = loCommand.Parameters.Add("t1bankstate", lcBankstate);
                var lcuserparameter = loCommand.Parameters.Add("t1createdby", tcUserid);
                int lnI;
                lnI = loCommand.ExecuteNonQuery();
              }
            }
          }
        }

        if (tnUpdateDemat == 1)
        {
          string lcDematbo = string.Empty;
          string lcDpname = string.Empty;
          string lcDpid = string.Empty;
          string lcHolding = string.Empty;
          string lcDemataccount = string.Empty;
          string lcDpisdefault = string.Empty;
          string lcDpisprimary = "N";
          // tcDematdetails uses the same '|' and '~' layout: 0 depository BO, 1 DP name, 2 DP id,
          // 3 demat account, 4 default flag, 5 holding nature, and optional 6 primary flag, which
          // defaults to "N" when the record has only six fields.
          string[] ldDpdetail = tcDematdetails.Split('|');
          if (ldDpdetail != null)
          {
            for (int l1 = 0; l1 <= ldDpdetail.Length - 1; l1++)
            {
              var lcDPSingle = ldDpdetail[l1];
              if (!string.IsNullOrWhiteSpace(lcDPSingle))
              {
                var ldDpsplit = lcDPSingle.Split('~');
                if (ldDpsplit != null)
                {
                  lcDematbo = ldDpsplit[0];
                  lcDpname = ldDpsplit[1];
                  lcDpid = ldDpsplit[2];
                  lcDemataccount = ldDpsplit[3];
                  lcDpisdefault = ldDpsplit[4];
                  lcHolding = ldDpsplit[5];
                  lcDpisprimary = (ldDpsplit.Length >= 7) ? ldDpsplit[6] : "N";
                }
                loDatatable = new DataTable();
                // The DP name must return at least one row from getDPMaster; a null or an empty
                // table yields the same message.
                loDatatable = getDPMaster(loLdcommon, lcDpname, false, false);
                if (loDatatable == null)
                {
                  lcValidationresult += "Invalid DPname";
                }
                else if (loDatatable.Rows.Count == 0)
                {
                  lcValidationresult += "Invalid DPname";
                }
                // The BO field may contain only digits; empty text passes, as with the bank
                // account.
                if (!lcDematbo.All(char.IsDigit))
                {
                  lcValidationresult += "Invalid Demat Account. ";
                }

                // checkDuplicateDPid signals a clash through a status prefix equal to glWarning;
                // its "Validation Error: " prefix is stripped before appending, so the final
                // message does not repeat it.
                lcResult = checkDuplicateDPid(loLdcommon, tnAngleselection, tcClientcode, lcDpname, lcDematbo, false, false);
                if (lcResult.Substring(0, 2) == loLdcommon.glWarning)
                {
                  lcValidationresult += lcResult.Replace("Validation Error: ", "");
                }

                // As with bank records, this per-record check returns before the record's insert
                // and before any commit.
                if (!string.IsNullOrWhiteSpace(lcValidationresult))
                {
                  loLdcommon.gcErrormessage = "Validation Error: " + lcValidationresult;
                  if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                  {
                    loLdcommon.gcConn.Close();
                  }
                  loDatatable?.Dispose();
                  loDatatable = null;
                  return null;

                }
                if (tnAngleselection == 1)
                {
                  lcSqlcmd = " INSERT INTO dpclimodhold(";
                  lcSqlcmd += " firmnumber,clientcode, documentno,";
                  lcSqlcmd += " dpid,depositorybo,dpname,demataccountno,isdefault, ";
                  lcSqlcmd += "  ";
                  lcSqlcmd += " holdingnature";
                  lcSqlcmd += " ,PREFINAL, createdby, createdon ";
                  lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,dpprimary ";
                  lcSqlcmd += " ,systemloggedon) VALUES";
                  lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
                  lcSqlcmd += " :t1dpid,:t1depositorybo,:t1dpname,:t1demataccountno,:t1isdefault, ";
                  lcSqlcmd += " :t1holdingnature,";
                  lcSqlcmd += "'NEW',:t1createdby,sysdate,";
                  lcSqlcmd += " '',null,'PENDING','',:t1dpprimary ";
                  lcSqlcmd += " ,sysdate )";
                }

                else
                {
                  lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(";
                  lcSqlcmd += " firmnumber,clientcode, documentno,";
                  lcSqlcmd += " dpid,depositorybo,dpname,demataccountno,isdefault, ";
                  lcSqlcmd += "  ";
                  lcSqlcmd += " holdingnature";
                  lcSqlcmd += " ,PREFINAL, createdby, createdon ";
                  lcSqlcmd += " ,phyadjudicateby, phyadjudicateon, phyadjudicatestatus, phyadjudicatereason,dpprimary ";
                  lcSqlcmd += " ,systemloggedon) VALUES";
                  lcSqlcmd += " (:t1firmnumber,:t1clientcode,:t1documentno,";
                  lcSqlcmd += " :t1dpid,:t1depositorybo,:t1dpname,:t1demataccountno,:t1isdefault, ";
                  lcSqlcmd += " :t1holdingnature,";
                  lcSqlcmd += "'NEW',:t1createdby,sysdate,";
                  lcSqlcmd += " '',null,'PENDING','',:t1dpprimary ";
                  lcSqlcmd += " ,sysdate )";
                }

                // Each demat record becomes its own single-row insert with fresh bindings, rather
                // than part of an array insert.
                loCommand.Parameters.Clear();
                loCommand.CommandText = lcSqlcmd;
                loCommand.CommandType = CommandType.Text;
                loCommand.BindByName = true;
                loCommand.ArrayBindCount = 0;
                loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
                var lcclientparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
                loCommand.Parameters.Add("t1documentno", lnDocumentno);
                var lcdematboparameter = loCommand.Parameters.Add("t1depositorybo", lcDematbo);
                loCommand.Parameters.Add("t1dpname", lcDpname);
                var lcdpidparameter = loCommand.Parameters.Add("t1dpid", lcDpid);
                var lcdemataccountparameter = loCommand.Parameters.Add("t1demataccountno", lcDemataccount);
                var lcisdefparameter = loCommand.Parameters.Add("t1isdefault", lcDpisdefault);
                var lcholdingparameter = loCommand.Parameters.Add("t1holdingnature", lcHolding);
                var lcuserparameter = loCommand.Parameters.Add("t1createdby", tcUserid);
                var ldpprimaryparameter = loCommand.Parameters.Add("t1dpprimary", lcDpisprimary);
                loCommand.ExecuteNonQuery();
              }
            }
          }
        }

        // MAIN KYC TABLE UPDATE END
        // NOMINEE PROCESSING START
        if ((tcNomineeopted == "Y") && (tnUpdatenominee == 1))
        {
          // Nominee rows are written only for an opted-in nominee update; when tcNomineeopted is
          // anything other than "Y", the details and proof required above are not stored.
          int lnNominee_sr_no = 0;
          string lcNomineecity = string.Empty;
          int lnNomineepincode = 0;
          string lcNomineestate = string.Empty;
          int lnNomineeminor = 0;
          double lnNomineepercentage = 0;
          string lcGuardianname = string.Empty;
          string lcGuardiancity = string.Empty;
          int lnGuardianpincode = 0;
          string lcGuardianstate = string.Empty;
          double lnMinorpercentage = 0;
          long lnNomineefield55 = 0;
          string lcNomineefield57 = string.Empty;
          string lcNomineefield58 = string.Empty;

          // Parallel lists, one entry per accepted nominee record: the same index across all of
          // them describes one row of the array insert below.
          var lafirmnumbernominee = new List<string>();
          var laclientcodenominee = new List<string>();
          var ladocumentnonominee = new List<long>();
          var lasrnonominee = new List<long>();
          var lapincodenominee = new List<long>();
          var laminornominee = new List<int>();
          var lapercentagenominee = new List<double>();
          var laguardianpincode = new List<int>();
          var laminorpercentage = new List<double>();
          var lafield55nominee = new List<long>();
          var lacreatedbynominee = new List<string>();
          // text values of the nominee detail string, by position
          var latextnominee = new List<string>[59];
          // Every one of the 59 positions gets a list so the index matches the field number.
          // Positions 0, 10, 20, 23, 32, 54 and 55 are bound from the typed lists instead.
          for (int l2 = 0; l2 <= 58; l2++)
          {
            latextnominee[l2] = new List<string>();
          }

          // tcNomineedetails holds '|'-separated nominee records, each with '~'-separated fields;
          // a field's position becomes its nomineefield number in the table.
          var ldNominee = tcNomineedetails.Split('|');
          if (ldNominee != null)
          {
            for (int l1 = 0; l1 <= ldNominee.Length - 1; l1++)
            {
              var ldNomineesplit = ldNominee[l1];
              if (!string.IsNullOrWhiteSpace(ldNomineesplit))
              {
                var lastNomineesplit = ldNomineesplit.Split('~');
                if (lastNomineesplit != null)
                {
                  // Typed fields are converted here: 0 serial number, 10 pincode, 20 minor flag
                  // ("Y" gives 1), 23 percentage, 32 guardian pincode, 54 minor percentage and 55
                  // a long, with blank 32, 54 and 55 becoming 0. A record needs at least 58
                  // fields, and field 58 becomes empty when exactly 58 are sent. A failed
                  // conversion throws into the catch block.
                  lnNominee_sr_no = Convert.ToInt32(lastNomineesplit[0]);
                  lcNomineecity = lastNomineesplit[9];
                  lnNomineepincode = Convert.ToInt32(lastNomineesplit[10]);
                  lcNomineestate = lastNomineesplit[18];
                  lnNomineeminor = (lastNomineesplit[20] == "Y") ? 1 : 0;
                  lnNomineepercentage = Convert.ToDouble(lastNomineesplit[23]);
                  lcGuardianname = lastNomineesplit[24];
                  lcGuardiancity = lastNomineesplit[31];
                  lnGuardianpincode = (string.IsNullOrWhiteSpace(lastNomineesplit[32].Trim())) ? 0 : Convert.ToInt32(lastNomineesplit[32].Trim());
                  lcGuardianstate = lastNomineesplit[40];
                  lnMinorpercentage = (string.IsNullOrWhiteSpace(lastNomineesplit[54].Trim())) ? 0 : Convert.ToDouble(lastNomineesplit[54].Trim());
                  lnNomineefield55 = (string.IsNullOrWhiteSpace(lastNomineesplit[55].Trim())) ? 0 : Convert.ToInt64(lastNomineesplit[55].Trim());
                  lcNomineefield57 = Convert.ToString(lastNomineesplit[57].Trim());
                  lcNomineefield58 = (lastNomineesplit.Length == 58) ? "" : Convert.ToString(lastNomineesplit[58].Trim());
                }
                // The first three records must carry serial numbers 1, 2 and 3 in that order, so a
                // list starting with serial 2 fails. Records after the third are not checked.
                if (((l1 == 0) && (lnNominee_sr_no != 1)) || ((l1 == 1) && (lnNominee_sr_no != 2)) || ((l1 == 2) && (lnNominee_sr_no != 3)))
                {
                  lcValidationresult += "Nominee sr_No Should be 1, 2 and 3 in order. ";
                }

                // A minor nominee needs a guardian name, and an adult nominee must not have one.
                if (lnNomineeminor == 1)
                {
                  if (string.IsNullOrWhiteSpace(lcGuardianname))
                  {
                    lcValidationresult += "Guardian name required for minor nominee. ";
                  }
                }
                if (lnNomineeminor == 0)
                {
                  if (!string.IsNullOrWhiteSpace(lcGuardianname))
                  {
                    lcValidationresult += "Guardian name not allowed for major nominee. ";
                  }
                }

                // The nominee pincode and state are checked against the pincode table as for the
                // addresses above, with the int pincode converted to text.
                loDatatable = new DataTable();
                lcSqlcmd = "select city,state from CDSLpincodemaster where state = :t1state and pincode = :t1pincode and rownum = 1";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", lcNomineestate.Trim().ToUpper());
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1pincode", lnNomineepincode.ToString());
                int lnNomineepin = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                  lcValidationresult += "Invalid Nominee Pincode. ";
                }
                // The nominee address also goes through ValidateCdslPin with its city, and the
                // status is read straight away.
                loDatatable = new DataTable();
                loDatatable = loNewekyc.ValidateCdslPin(loLdcommon, tnAngleselection, lcNomineestate.ToUpper().Trim(), lcNomineecity.ToUpper().Trim(), lnNomineepincode.ToString(), "ADDRESSUPDATE", tcClientcode, false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
                {
                  lcValidationresult += loLdcommon.gcErrormessage.Substring(3);
                }

                // Minor nominees also need a valid guardian pincode and a minor percentage of
                // exactly 100: "100" or "100.00" converts to 100 and passes, while "99.5" fails.
                if (lnNomineeminor == 1)
                {
                  loDatatable = new DataTable();
                  lcSqlcmd = "select city,state from CDSLpincodemaster where state = :t1state and pincode = :t1pincode and rownum = 1";
                  loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                  loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                  loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1state", lcGuardianstate.Trim().ToUpper());
                  loLdcommon.moDataadapter.SelectCommand.Parameters.Add("t1pincode", lnGuardianpincode.ToString());
                  int lnGuardianpin = loLdcommon.moDataadapter.Fill(loDatatable);
                  if (loDatatable.Rows.Count == 0)
                  {
                    lcValidationresult += "Invalid Guardian Pincode. ";
                  }
                  loDatatable = new DataTable();
                  loDatatable = loNewekyc.ValidateCdslPin(loLdcommon, tnAngleselection, lcGuardianstate.ToUpper().Trim(), lcGuardiancity.ToUpper().Trim(), lnGuardianpincode.ToString(), "ADDRESSUPDATE", tcClientcode, false);
                  if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
                  {
                    lcValidationresult += loLdcommon.gcErrormessage.Substring(3);
                  }
                  if (lnMinorpercentage != 100)
                  {
                    lcValidationresult += "Single Minor Nominee percentage should be 100";
                  }
                }

                // Checked per record, so an invalid nominee stops the request before any nominee
                // row is written; all of them are inserted together afterwards.
                if (!string.IsNullOrWhiteSpace(lcValidationresult))
                {
                  loLdcommon.gcErrormessage = "Validation Error: " + lcValidationresult;
                  if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                  {
                    loLdcommon.gcConn.Close();
                  }
                  loDatatable?.Dispose();
                  loDatatable = null;
                  return null;
                }

                // Only records that passed every check reach these lists. Firm, client, document
                // number and creator repeat per row because array binding needs one value per row
                // for each parameter.
                lafirmnumbernominee.Add(loLdcommon.gcFirmnumber);
                laclientcodenominee.Add(tcClientcode);
                ladocumentnonominee.Add(lnDocumentno);
                lasrnonominee.Add(lnNominee_sr_no);
                lapincodenominee.Add(lnNomineepincode);
                laminornominee.Add(lnNomineeminor);
                lapercentagenominee.Add(lnNomineepercentage);
                laguardianpincode.Add(lnGuardianpincode);
                laminorpercentage.Add(lnMinorpercentage);
                lafield55nominee.Add(lnNomineefield55);
                lacreatedbynominee.Add(tcUserid);
                // Fields 1 to 56 are copied as raw text for every record, while 57 and 58 use the
                // trimmed values prepared above.
                for (int l2 = 1; l2 <= 56; l2++)
                {
                  latextnominee[l2].Add(lastNomineesplit[l2]);
                }
                latextnominee[57].Add(lcNomineefield57);
                latextnominee[58].Add(lcNomineefield58);
              }
            }
          }

          // The statement lists four fixed columns followed by nomineefield0 to nomineefield58,
          // each with a matching ":t1nomineefield" bind, for 63 bound columns in all.
          string lcNomineecolumns = "firmnumber,clientcode,documentno,createdby";
          string lcNomineevalues = ":t1firmnumber,:t1clientcode,:t1documentno,:t1createdby";
          for (int l2 = 0; l2 <= 58; l2++)
          {
            lcNomineecolumns += ",nomineefield" + l2.ToString();
            lcNomineevalues += ",:t1nomineefield" + l2.ToString();
          }
          if (tnAngleselection == 1)
          {
            lcSqlcmd = "INSERT INTO dpnominee(";
          }
          else
          {
            lcSqlcmd = "INSERT INTO bse.dpnominee@ccmsbseslays(";
          }
          lcSqlcmd += lcNomineecolumns + ",prefinal,createdon) VALUES(";
          lcSqlcmd += lcNomineevalues + ",'NEW',sysdate)";

          loCommand.Parameters.Clear();
          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          // ArrayBindCount equals the number of accepted records, and every bound array has that
          // length, so one ExecuteNonQuery inserts one row per nominee.
          loCommand.ArrayBindCount = lafirmnumbernominee.Count;
          loCommand.Parameters.Add("t1firmnumber", lafirmnumbernominee.ToArray());
          loCommand.Parameters.Add("t1clientcode", laclientcodenominee.ToArray());
          loCommand.Parameters.Add("t1documentno", ladocumentnonominee.ToArray());
          loCommand.Parameters.Add("t1createdby", lacreatedbynominee.ToArray());
          for (int l2 = 0; l2 <= 58; l2++)
          {
            string lcNomineeparameter = "t1nomineefield" + l2.ToString();
            // Numeric positions bind their typed arrays so the provider sends numbers; every other
            // position binds its text list.
            switch (l2)
            {
              case 0:
                loCommand.Parameters.Add(lcNomineeparameter, lasrnonominee.ToArray());
                break;
              case 10:
                loCommand.Parameters.Add(lcNomineeparameter, lapincodenominee.ToArray());
                break;
              case 20:
                loCommand.Parameters.Add(lcNomineeparameter, laminornominee.ToArray());
                break;
              case 23:
                loCommand.Parameters.Add(lcNomineeparameter, lapercentagenominee.ToArray());
                break;
              case 32:
                loCommand.Parameters.Add(lcNomineeparameter, laguardianpincode.ToArray());
                break;
              case 54:
                loCommand.Parameters.Add(lcNomineeparameter, laminorpercentage.ToArray());
                break;
              case 55:
                loCommand.Parameters.Add(lcNomineeparameter, lafield55nominee.ToArray());
                break;
              default:
                loCommand.Parameters.Add(lcNomineeparameter, latextnominee[l2].ToArray());
                break;
            }
          }
          int lnI;
          lnI = loCommand.ExecuteNonQuery();
        }
        // NOMINEE PROCESSING END

        // segment processing start
        if (tnUpdateSegment == 1)
        {
          // Parallel lists for the segment array insert, one entry per scheme pair; subcategory,
          // consent and scheme code are request-wide values repeated on each row.
          var lasegment = new List<string>();
          var laschemecodesegment = new List<string>();
          var laactivated = new List<string>();
          var laitem = new List<string>();
          var lafirmnumbersegment = new List<string>();
          var laclientcodesegment = new List<string>();
          var ladocumentnosegment = new List<long>();
          var lasubcategory = new List<string>();
          var laconsent = new List<string>();
          var laschemesegment = new List<string>();
          // Segment codes accepted in both activation and deactivation; an unknown code sets the
          // error text, which is checked once both lists have been parsed.
          string[] laSegmentcodes = { "BSECME", "BSECAS", "BSENME", "DRVMCX", "BSEMFE", "BSEIPO", "DRVNSE" };
          // Commodity names refused for the hedger and value-chain subcategories; a match anywhere
          // within an item's text counts.
          string[] laRestricteditems = { "GOLD", "SILVER", "CRUDEOIL", "NATURALGAS", "COPPER", "ZINC", "LEAD", "ALUMINIUM", "NICKEL", "COTTON" };
          // tcCommodiyitemlist holds '#'-separated "scheme:item" entries, looked up for each
          // DRVMCX scheme below.
          var laCommodityitems = tcCommodiyitemlist.Split('#');

          // Activation text holds '#'-separated segments, each "CODE~scheme|flag~scheme|flag". For
          // "DRVMCX~AB|Y" the code is DRVMCX and one row is queued with scheme AB and activated
          // "Y". A scheme part without '|' throws on index 1 and lands in the catch block.
          var activationsegments = tcSegmentActivationdetails.Split('#');
          if (activationsegments != null)
          {
            for (int l1 = 0; l1 <= activationsegments.Length - 1; l1++)
            {
              // A segment with no '~' parts yields only its code and queues no rows.
              var activationsegment = activationsegments[l1].Split('~');
              if (activationsegment != null)
              {
                var lcSegmentdata = activationsegment[0];

                if (!string.IsNullOrWhiteSpace(lcSegmentdata))
                {
                  if (!laSegmentcodes.Contains(lcSegmentdata))
                  {
                    lcValidationresult = "Invalid Segment : " + lcSegmentdata + " - " + tcSegmentActivationdetails;
                  }

                  for (int l2 = 1; l2 <= activationsegment.Length - 1; l2++)
                  {
                    var segmentdetails = activationsegment[l2].Split('|');
                    if (segmentdetails != null)
                    {
                      // Each scheme pair queues one row; its item entry is added by the branches
                      // below.
                      lasegment.Add(lcSegmentdata);
                      laschemecodesegment.Add(segmentdetails[0]);
                      laactivated.Add(segmentdetails[1]);
                      lafirmnumbersegment.Add(loLdcommon.gcFirmnumber);
                      laclientcodesegment.Add(tcClientcode);
                      ladocumentnosegment.Add(lnDocumentno);
                      lasubcategory.Add(tcsubcategoryforcomm);
                      laconsent.Add(tcDerConsentgiven);
                      laschemesegment.Add(tcSchemecode);
                      // For DRVMCX, the item is the text after "scheme:" in the first matching
                      // list entry: with scheme AB and list "AB:GOLD#CD:ZINC", the row stores
                      // "GOLD". Under a hedger or value-chain subcategory, a restricted name in an
                      // examined entry adds an error.
                      if (lcSegmentdata == "DRVMCX")
                      {
                        string lcItemprefix = segmentdetails[0] + ":";
                        if (tcCommodiyitemlist.Contains(lcItemprefix))
                        {
                          for (int l3 = 0; l3 <= laCommodityitems.Length - 1; l3++)
                          {
                            if ((tcsubcategoryforcomm.Trim().ToUpper() == "HEDGER") || (tcsubcategoryforcomm.Trim().ToUpper().Contains("VALUE CHAIN PARTICIPANT")))
                            {
                              string lcItem = laCommodityitems[l3].Replace(lcItemprefix, "").ToUpper();
                              if (laRestricteditems.Any(lcRestricted => lcItem.Contains(lcRestricted)))
                              {
                                lcValidationresult = lcValidationresult + "Commodity Item Not Allowed For Subcategory : " + tcsubcategoryforcomm;
                              }
                            }
                            if (laCommodityitems[l3].Contains(lcItemprefix))
                            {
                              laitem.Add(laCommodityitems[l3].Replace(lcItemprefix, ""));
                              break;
                            }
                          }
                        }
                        else
                        {
                          // A DRVMCX scheme with no "scheme:" entry in the list adds an error
                          // instead of an item.
                          lcValidationresult = lcValidationresult + "Commodity Item Required For Scheme : " + segmentdetails[0];
                        }
                      }
                      else
                      {
                        laitem.Add("");
                      }
                      // Scheme values longer than four characters are refused, and the flag must
                      // be exactly "Y" or "N".
                      if (segmentdetails[0].Length > 4)
                      {
                        lcValidationresult = lcValidationresult + "Invalid Scheme Value : " + segmentdetails[0];
                      }
                      if ((segmentdetails[1] != "Y") && (segmentdetails[1] != "N"))
                      {
                        lcValidationresult = lcValidationresult + "Invalid Segment Y/N Flag : " + segmentdetails[1];
                      }
                    }
                  }
                }
              }
            }
          }

          // DEACTIVATION PROCESSING
          var deactivatesegments = tcSegmentDeActivationdetails.Split('#');
          // Deactivation uses the same layout and checks, but every queued row gets an empty item
          // and there is no commodity lookup.
          if (deactivatesegments != null)
          {
            for (int l1 = 0; l1 <= deactivatesegments.Length - 1; l1++)
            {
              var activationsegment = deactivatesegments[l1].Split('~');
              if (activationsegment != null)
              {
                var lcSegmentdata = activationsegment[0];
                if (!string.IsNullOrWhiteSpace(lcSegmentdata))
                {
                  if (!laSegmentcodes.Contains(lcSegmentdata))
                  {
                    lcValidationresult = "Invalid Segment : " + lcSegmentdata + " - " + tcSegmentDeActivationdetails;
                  }
                  for (int l2 = 1; l2 <= activationsegment.Length - 1; l2++)
                  {
                    var segmentdetails = activationsegment[l2].Split('|');
                    if (segmentdetails != null)
                    {
                      lasegment.Add(lcSegmentdata);
                      laschemecodesegment.Add(segmentdetails[0]);
                      laactivated.Add(segmentdetails[1]);
                      laitem.Add("");
                      lafirmnumbersegment.Add(loLdcommon.gcFirmnumber);
                      laclientcodesegment.Add(tcClientcode);
                      ladocumentnosegment.Add(lnDocumentno);
                      lasubcategory.Add(tcsubcategoryforcomm);
                      laconsent.Add(tcDerConsentgiven);
                      laschemesegment.Add(tcSchemecode);

                      if (segmentdetails[0].Length > 4)
                      {
                        lcValidationresult = lcValidationresult + "Invalid Scheme Value : " + segmentdetails[0];
                      }
                      if ((segmentdetails[1] != "Y") && (segmentdetails[1] != "N"))
                      {
                        lcValidationresult = lcValidationresult + "Invalid Segment Y/N Flag : " + segmentdetails[1];
                      }
                    }
                  }


                }

              }
            }
          }

          // Segment errors stop the request before the segment insert; like the later checkpoints,
          // this returns without committing the section rows already inserted.
          if (!string.IsNullOrWhiteSpace(lcValidationresult))
          {
            loLdcommon.gcErrormessage = "Validation Result: " + lcValidationresult;
            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
            {
              loLdcommon.gcConn.Close();
            }
            loDatatable?.Dispose();
            loDatatable = null;
            return null;
          }

          // Activations and deactivations share one array insert and differ only in the activated
          // flag each pair carried; with no pairs queued, the insert is skipped.
          if (lasegment.Count > 0)
          {
            if (tnAngleselection == 1)
            {
              lcSqlcmd = "INSERT INTO dpclimodhold(firmnumber,clientcode,documentno,segment,schemecode,";
            }
            else
            {
              lcSqlcmd = " INSERT INTO bse.dpclimodhold@ccmsbseslays(firmnumber,clientcode,documentno,segment,schemecode,";
            }
            lcSqlcmd += "activated,item,subcategory,derconsent,scheme,";
            lcSqlcmd += "PREFINAL,createdon,phyadjudicatestatus,systemloggedon) ";
            lcSqlcmd += "VALUES(:t1firmnumber,:t1clientcode,:t1documentno,:t1segment,:t1schemecode,";
            lcSqlcmd += ":t1activated,:t1item,:t1subcategory,:t1derconsent,:t1scheme,";
            lcSqlcmd += "'NEW',sysdate,'PENDING',sysdate)";

            loCommand.Parameters.Clear();
            loCommand.CommandText = lcSqlcmd;
            loCommand.CommandType = CommandType.Text;
            loCommand.BindByName = true;
            // Array binding sends all segment rows in one execution; these rows get
            // phyadjudicatestatus "PENDING" like the others, but no createdby value.
            loCommand.ArrayBindCount = lasegment.Count;
            loCommand.Parameters.Add("t1firmnumber", lafirmnumbersegment.ToArray());
            loCommand.Parameters.Add("t1clientcode", laclientcodesegment.ToArray());
            loCommand.Parameters.Add("t1documentno", ladocumentnosegment.ToArray());
            loCommand.Parameters.Add("t1segment", lasegment.ToArray());
            loCommand.Parameters.Add("t1schemecode", laschemecodesegment.ToArray());
            loCommand.Parameters.Add("t1activated", laactivated.ToArray());
            loCommand.Parameters.Add("t1item", laitem.ToArray());
            loCommand.Parameters.Add("t1subcategory", lasubcategory.ToArray());
            loCommand.Parameters.Add("t1derconsent", laconsent.ToArray());
            loCommand.Parameters.Add("t1scheme", laschemesegment.ToArray());
            loCommand.ExecuteNonQuery();
          }
        }
        // segment processing end

        // DOCIMAGE PROCESSING START
        var larefimages = new List<byte[]>();
        // Parallel lists for document images. Sections append in a fixed order with segment
        // numbers 3 for KYC, 4 FATCA, 5 address, 6 bank, 7 demat, 8 IPV proof, 9 nominee proof, 11
        // segment proof and 96 signature.
        var lasegmentnoimage = new List<int>();
        var lasequencenoimage = new List<int>();
        var laattachment = new List<string>();
        var laoriginal = new List<string>();
        var lascheme = new List<string>();
        var lafirmnumber = new List<string>();
        var laclientcode = new List<string>();
        var ladocumentno = new List<long>();

        // Explicit parameters fix provider types that the array values could not imply: a BLOB for
        // the image bytes and character types for segment number, sequence and attachment name.
        // The other binds take their types from their arrays.
        var larefimagesparameter = new OracleParameter("t1refimage", OracleDbType.Blob, ParameterDirection.Input);
        var lasegmentnoparameter = new OracleParameter("t1segmentno", OracleDbType.NChar, ParameterDirection.Input);
        var lasequencenoparameter = new OracleParameter("t1sequenceno", OracleDbType.NChar, ParameterDirection.Input);
        var laattachmentparameter = new OracleParameter("t1attachment", OracleDbType.Char, ParameterDirection.Input);

        string[] addocimg = null;
        string[] addocsplit = null;
        // The message string is reset here, so the image checkpoint reports only image problems.
        lcValidationresult = string.Empty;
        //Imagepath Kyc
        if (tnUpdateKYC == 1)
        {
          // KYC images are collected only for KYC updates, from tpDocimageforKYC.
          addocimg = tpDocimageforKYC.Split('~');
          if (addocimg != null)
          {

            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                // Each entry splits on '$' into file name, original flag and scheme. The sequence
                // number is the entry's position in the '~' list plus one, counting blank entries,
                // so "a.pdf$N~~b.pdf$Y$S1" yields sequences 1 and 3.
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  // KYC and FATCA entries whose file-name part is blank are skipped before
                  // anything is queued.
                  if (!string.IsNullOrWhiteSpace(addocsplit[0]))
                  {
                    lasegmentnoimage.Add(3);
                    lasequencenoimage.Add(l1 + 1);
                    laoriginal.Add(addocsplit[1]);
                    // An original marked "Y" needs a scheme. Without one, the file name is
                    // recorded after a carriage-return separator and the rest of this list is
                    // skipped. The segment, sequence and original lists have already grown, so
                    // they are uneven at that point, and the error must stop the method before the
                    // insert.
                    if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                    {
                      lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                      break;
                    }
                    if (addocsplit[1] == "Y")
                    {
                      lascheme.Add(addocsplit[2]);
                    }
                    else
                    {
                      lascheme.Add("SPACE");
                    }
                    byte[] lnReadimgbytes;
                    // The file is resolved inside tcFilepath's folder by GetDocumentFilepath; a
                    // missing file or a path outside the folder throws, ending in the catch block
                    // with a rollback.
                    lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                    // An empty file is refused and stops this list; its bytes are not queued.
                    if ((lnReadimgbytes.Length == 0))
                    {
                      lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for kyc" + addocsplit[0];
                      break;
                    }
                    larefimages.Add(lnReadimgbytes);
                    laattachment.Add(addocsplit[0]);
                    lafirmnumber.Add(loLdcommon.gcFirmnumber);
                    laclientcode.Add(tcClientcode);
                    ladocumentno.Add(lnDocumentno);
                  }
                }
              }
            }
          }
        }
        addocimg = null;
        addocsplit = null;
        //Imagepath Fatca
        if (tnUpadateFatca == 1)
        {
          // FATCA images follow the same entry format and rules as the KYC list, under segment
          // number 4.
          addocimg = tpDocimageforFatca.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  if (!string.IsNullOrWhiteSpace(addocsplit[0]))
                  {
                    lasegmentnoimage.Add(4);
                    lasequencenoimage.Add(l1 + 1);
                    laoriginal.Add(addocsplit[1]);
                    if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                    {
                      lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                      break;
                    }
                    if (addocsplit[1] == "Y")
                    {
                      lascheme.Add(addocsplit[2]);
                    }
                    else
                    {
                      lascheme.Add("SPACE");
                    }

                    byte[] lnReadimgbytes;
                    lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                    if ((lnReadimgbytes.Length == 0))
                    {
                      lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for Fatca" + addocsplit[0];
                      break;
                    }
                    larefimages.Add(lnReadimgbytes);
                    laattachment.Add(addocsplit[0]);
                    lafirmnumber.Add(loLdcommon.gcFirmnumber);
                    laclientcode.Add(tcClientcode);
                    ladocumentno.Add(lnDocumentno);
                  }
                }
              }
            }
          }
        }

        addocimg = null;
        addocsplit = null;

        //Imagepath for address
        if (tnUpdateaddress == 1)
        {
          // Address images use the same format under segment number 5, but without the separate
          // non-blank file-name test applied in the KYC and FATCA loops.
          addocimg = tpDocimageforAddress.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  lasegmentnoimage.Add(5);
                  lasequencenoimage.Add(l1 + 1);
                  laoriginal.Add(addocsplit[1]);
                  if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                  {
                    lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                    break;
                  }
                  if (addocsplit[1] == "Y")
                  {
                    lascheme.Add(addocsplit[2]);
                  }
                  else
                  {
                    lascheme.Add("SPACE");
                  }

                  byte[] lnReadimgbytes;
                  lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                  if ((lnReadimgbytes.Length == 0))
                  {
                    lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for address" + addocsplit[0];
                    break;
                  }
                  larefimages.Add(lnReadimgbytes);
                  laattachment.Add(addocsplit[0]);
                  lafirmnumber.Add(loLdcommon.gcFirmnumber);
                  laclientcode.Add(tcClientcode);
                  ladocumentno.Add(lnDocumentno);
                }
              }
            }
          }
        }
        addocimg = null;
        addocsplit = null;

        //Imagepath for account
        if (tnUpdateBank == 1)
        {
          // Bank proof images, segment number 6, follow the address loop's pattern.
          addocimg = tpDocimageforBank.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  lasegmentnoimage.Add(6);
                  lasequencenoimage.Add(l1 + 1);
                  laoriginal.Add(addocsplit[1]);
                  if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                  {
                    lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                    break;
                  }
                  if (addocsplit[1] == "Y")
                  {
                    lascheme.Add(addocsplit[2]);
                  }
                  else
                  {
                    lascheme.Add("SPACE");
                  }
                  byte[] lnReadimgbytes;
                  lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));  
                  if ((lnReadimgbytes.Length == 0))
                  {
                    lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for account" + addocsplit[0];
                    break;
                  }
                  larefimages.Add(lnReadimgbytes);
                  laattachment.Add(addocsplit[0]);
                  lafirmnumber.Add(loLdcommon.gcFirmnumber);
                  laclientcode.Add(tcClientcode);
                  ladocumentno.Add(lnDocumentno);
                }
              }
            }
          }
        }

        addocimg = null;
        addocsplit = null;

        // Imagepath for demat
        if (tnUpdateDemat == 1)
        {
          // Demat images, segment number 7, follow the same pattern.
          addocimg = tpDocimageforDemat.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  lasegmentnoimage.Add(7);
                  lasequencenoimage.Add(l1 + 1);
                  laoriginal.Add(addocsplit[1]);
                  if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                  {
                    lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                    break;
                  }
                  if (addocsplit[1] == "Y")
                  {
                    lascheme.Add(addocsplit[2]);
                  }
                  else
                  {
                    lascheme.Add("SPACE");
                  }
                  byte[] lnReadimgbytes;
                  lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                  if ((lnReadimgbytes.Length == 0))
                  {
                    lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for demat" + addocsplit[0];
                    break;
                  }
                  larefimages.Add(lnReadimgbytes);
                  laattachment.Add(addocsplit[0]);
                  lafirmnumber.Add(loLdcommon.gcFirmnumber);
                  laclientcode.Add(tcClientcode);
                  ladocumentno.Add(lnDocumentno);
                }
              }
            }
          }
        }

        addocimg = null;
        addocsplit = null;
        //Imagepath for ipvproof
        if (tnUpdateOtherdetails == 1)
        {
          // IPV proof images come from tcIPVproofdetails under segment number 8 and are collected
          // only for other-details updates.
          addocimg = tcIPVproofdetails.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  lasegmentnoimage.Add(8);
                  lasequencenoimage.Add(l1 + 1);
                  laoriginal.Add(addocsplit[1]);
                  if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                  {
                    lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                    break;
                  }
                  if (addocsplit[1] == "Y")
                  {
                    lascheme.Add(addocsplit[2]);
                  }
                  else
                  {
                    lascheme.Add("SPACE");
                  }

                  byte[] lnReadimgbytes;
                  lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                  if ((lnReadimgbytes.Length == 0))
                  {
                    lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for ipvproof" + addocsplit[0];
                    break;
                  }
                  larefimages.Add(lnReadimgbytes);
                  laattachment.Add(addocsplit[0]);
                  lafirmnumber.Add(loLdcommon.gcFirmnumber);
                  laclientcode.Add(tcClientcode);
                  ladocumentno.Add(lnDocumentno);
                }
              }
            }
          }
        }

        addocimg = null;
        addocsplit = null;

        //Nominee proof
        if ((tcNomineeopted == "Y") && (tnUpdatenominee == 1))
        {
          addocimg = tcNomineeproof.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                // Nominee proof entries carry an extra prefix: "label|file$original$scheme". The
                // file part is handled as elsewhere, and the stored attachment joins label and
                // file with a comma, so "N1|a.pdf$N" stores "N1,a.pdf".
                var nomineeproofsplit = addocimg[l1].Split('|');
                if (nomineeproofsplit != null)
                {
                  addocsplit = nomineeproofsplit[1].Split('$');
                  if (addocsplit != null)
                  {
                    lasegmentnoimage.Add(9);
                    lasequencenoimage.Add(l1 + 1);
                    laoriginal.Add(addocsplit[1]);
                    if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                    {
                      lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                      break;
                    }
                    if (addocsplit[1] == "Y")
                    {
                      lascheme.Add(addocsplit[2]);
                    }
                    else
                    {
                      lascheme.Add("SPACE");
                    }
                    byte[] lnReadimgbytes;
                    lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                    if ((lnReadimgbytes.Length == 0))
                    {
                      lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for nominee" + addocsplit[0];
                      break;
                    }
                    larefimages.Add(lnReadimgbytes);
                    laattachment.Add(nomineeproofsplit[0] + "," + addocsplit[0]);
                    lafirmnumber.Add(loLdcommon.gcFirmnumber);
                    laclientcode.Add(tcClientcode);
                    ladocumentno.Add(lnDocumentno);
                  }
                }
              }
            }
          }
        }

        addocimg = null;
        addocsplit = null;
        //Imagepath for segment
        if (tnUpdateSegment == 1)
        {
          // Segment proof images use segment number 11 and are read whenever a segment update is
          // requested.
          addocimg = tcSegmentproofdetails.Split('~');
          if (addocimg != null)
          {
            for (int l1 = 0; l1 < addocimg.Length; l1++)
            {
              if (!string.IsNullOrWhiteSpace(addocimg[l1]))
              {
                addocsplit = addocimg[l1].Split('$');
                if (addocsplit != null)
                {
                  lasegmentnoimage.Add(11);
                  lasequencenoimage.Add(l1 + 1);
                  laoriginal.Add(addocsplit[1]);
                  if ((addocsplit[1] == "Y") && (string.IsNullOrWhiteSpace(addocsplit[2])))
                  {
                    lcValidationresult = lcValidationresult + GetChar(char.ConvertFromUtf32(13)) + addocsplit[0];
                    break;
                  }
                  if (addocsplit[1] == "Y")
                  {
                    lascheme.Add(addocsplit[2]);
                  }
                  else
                  {
                    lascheme.Add("SPACE");
                  }
                  byte[] lnReadimgbytes;
                  lnReadimgbytes = File.ReadAllBytes(GetDocumentFilepath(tcFilepath, addocsplit[0]));
                  if ((lnReadimgbytes.Length == 0))
                  {
                    lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for segment" + addocsplit[0];
                    break;
                  }
                  larefimages.Add(lnReadimgbytes);
                  laattachment.Add(addocsplit[0]);
                  lafirmnumber.Add(loLdcommon.gcFirmnumber);
                  laclientcode.Add(tcClientcode);
                  ladocumentno.Add(lnDocumentno);
                }
              }
            }
          }
        }

        //Imagepath for signature
        if ((tnUpdateKYC == 1) && (tnUpadateFatca == 1) && (tnUpdateaddress == 1))
        {
          // The signature image is added as segment 96, sequence 1, only when KYC, FATCA and
          // address are all updated; an empty file adds an error, which aborts the request at the
          // checkpoint below.
          lasegmentnoimage.Add(96);
          lasequencenoimage.Add(1);
          var llreadsign = System.IO.File.ReadAllBytes(GetDocumentFilepath(tcFilepath, tcClientSignaturefile));

          if (llreadsign.Length == 0)
          {
            lcValidationresult = lcValidationresult + "No bytes inside reading file from folder for signature : " + tcClientSignaturefile;
          }
          larefimages.Add(llreadsign);
          laattachment.Add(tcClientSignaturefile);
          lafirmnumber.Add(loLdcommon.gcFirmnumber);
          laclientcode.Add(tcClientcode);
          ladocumentno.Add(lnDocumentno);
        }
        // Image checkpoint: a problem here returns before the image insert and before the commit.
        if (!string.IsNullOrWhiteSpace(lcValidationresult))
        {
          loLdcommon.gcErrormessage = "Validation Result: " + lcValidationresult;
          if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
          {
            loLdcommon.gcConn.Close();
          }
          loDatatable?.Dispose();
          loDatatable = null;
          return null;
        }

        // With tnAngleselection 1, the images go through the shared command inside the main
        // transaction. Otherwise they are written over loCCMcon's connection in its own
        // transaction, which is committed only after the main one.
        if (larefimages.Count > 0)
        {
          if (tnAngleselection == 1)
          {
            lcSqlcmd = "INSERT INTO ekycrefimages(REFIMAGE,SEGMENTNO,SEQUENCENO,ATTACHMENT,original,scheme,FIRMNUMBER,CLIENTCODE,DOCUMENTNO) ";
            lcSqlcmd += "VALUES(:t1refimage,:t1segmentno,:t1sequenceno,:t1attachment,:t1original,:t1scheme,:t1firmnumber,:t1clientcode,:t1documentno)";

            loCommand.Parameters.Clear();
            loCommand.CommandText = GetChar(lcSqlcmd);
            loCommand.CommandType = CommandType.Text;
            loCommand.BindByName = true;
            // All images go in one array-bound execution; the explicit parameters receive their
            // arrays as values just before they are attached.
            loCommand.ArrayBindCount = larefimages.Count;

            larefimagesparameter.Value = larefimages.ToArray();
            lasegmentnoparameter.Value = lasegmentnoimage.ToArray();
            lasequencenoparameter.Value = lasequencenoimage.ToArray();
            laattachmentparameter.Value = laattachment.ToArray();

            loCommand.Parameters.Add("t1firmnumber", lafirmnumber.ToArray());
            loCommand.Parameters.Add("t1clientcode", laclientcode.ToArray());
            loCommand.Parameters.Add("t1documentno", ladocumentno.ToArray());
            loCommand.Parameters.Add(larefimagesparameter);
            loCommand.Parameters.Add(lasegmentnoparameter);
            loCommand.Parameters.Add(lasequencenoparameter);
            loCommand.Parameters.Add(laattachmentparameter);
            loCommand.Parameters.Add("t1original", laoriginal.ToArray());
            loCommand.Parameters.Add("t1scheme", lascheme.ToArray());
            int lnI;
            lnI = loCommand.ExecuteNonQuery();
          }
          else
          {
            lcSqlcmd = "INSERT INTO bse.ekycrefimages@ccmsbseslays(REFIMAGE,SEGMENTNO,SEQUENCENO,ATTACHMENT,original,scheme,FIRMNUMBER,CLIENTCODE,DOCUMENTNO) ";
            lcSqlcmd += "VALUES(:t1refimage,:t1segmentno,:t1sequenceno,:t1attachment,:t1original,:t1scheme,:t1firmnumber,:t1clientcode,:t1documentno)";

            // BeginTransaction needs loCCMcon's connection to be open already; this method does
            // not open it.
            var loCCMcommand = loCCMcon.gcConn.CreateCommand();
            loCCMtransaction = loCCMcon.gcConn.BeginTransaction();
            loCCMcommand.Transaction = loCCMtransaction;
            loCCMcommand.Parameters.Clear();
            loCCMcommand.CommandText = GetChar(lcSqlcmd);
            loCCMcommand.CommandType = CommandType.Text;
            loCCMcommand.BindByName = true;
            loCCMcommand.ArrayBindCount = larefimages.Count;

            // The explicit parameters are filled from the same lists as in the local branch.
            larefimagesparameter.Value = larefimages.ToArray();
            lasegmentnoparameter.Value = lasegmentnoimage.ToArray();
            lasequencenoparameter.Value = lasequencenoimage.ToArray();
            laattachmentparameter.Value = laattachment.ToArray();

            loCCMcommand.Parameters.Add("t1firmnumber", lafirmnumber.ToArray());
            loCCMcommand.Parameters.Add("t1clientcode", laclientcode.ToArray());
            loCCMcommand.Parameters.Add("t1documentno", ladocumentno.ToArray());
            loCCMcommand.Parameters.Add(larefimagesparameter);
            loCCMcommand.Parameters.Add(lasegmentnoparameter);
            loCCMcommand.Parameters.Add(lasequencenoparameter);
            loCCMcommand.Parameters.Add(laattachmentparameter);
            loCCMcommand.Parameters.Add("t1original", laoriginal.ToArray());
            loCCMcommand.Parameters.Add("t1scheme", lascheme.ToArray());
            // This insert runs in loCCMcon's transaction; the rows written on the main connection
            // are not part of it.
            loCCMcommand.ExecuteNonQuery();
          }
        }
        // DOCIMAGE PROCESSING END

        //Manage Requesttype
        if (tnUpdateBank == 1)
        {
          // Bank, demat and segment tokens are appended only now, after their rows are written, so
          // they reach the DPINSTRUCTION request type but not the dpclimodhold rows; "MOBILE" plus
          // a bank update gives "MOBILE|ACCOUNT".
          tcRequstType = tcRequstType + "|ACCOUNT";
        }
        if (tnUpdateDemat == 1)
        {
          tcRequstType = tcRequstType + "|DEMATACCOUNT";
        }
        if (tnUpdateSegment == 1)
        {
          tcRequstType = tcRequstType + "|SEGMENT";
        }

        //Esign Process
        string lcEsignflag = "N";
        string lcEsignmessage = "";
        // ESIGN is matched after trimming and upper-casing, and it proceeds only when at least one
        // section flag is 1; otherwise the document id stays empty.
        if (tcEsignmethod.ToUpper().Trim() == "ESIGN")
        {
          if ((tnUpdateBank == 1) || (tnUpdateaddress == 1) || (tnUpdateKYC == 1) || (tnUpadateFatca == 1) || (tnUpdateMobile == 1) || (tnUpdateemail == 1) || (tnUpdateDemat == 1) || (tnUpdateOtherdetails == 1) || (tnUpdatenominee == 1) || (tnUpdateSegment == 1))
          {

            bool llIpvesign = true;

            //BLOCKING ESIGN FOR UPDATES OF MOBILE & EMAIL FLAGS (IPV NO NEED ESIGNING) 
            if ((tnUpdateBank == 0) && (tnUpdateaddress == 0) && (tnUpdateKYC == 0) && (tnUpadateFatca == 0) && (tnUpdateDemat == 0) && (tnUpdateOtherdetails == 0) && (tnUpdatenominee == 0) && (tnUpdateSegment == 0))
            {
              // When the request touches only mobile or email, the first dpclipvcomplete row whose
              // upper-cased Approvalstatus is APPROVED is read. If its IPVDONE is "Y", e-signing
              // is skipped and the skip is recorded in lcEsignflag and lcEsignmessage. An empty
              // result makes Rows[0] throw, which ends in the catch block.
              if ((tnUpdateMobile == 1) || (tnUpdateemail == 1))
              {
                DataTable clientipv;
                clientipv = new DataTable();
                lcSqlcmd = "select * from dpclipvcomplete where  UPPER(Approvalstatus) = 'APPROVED' and rownum = 1";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                int lnipvstatus = loLdcommon.moDataadapter.Fill(clientipv);
                if (Convert.ToString(clientipv.Rows[0]["IPVDONE"]) == "Y")
                {
                  llIpvesign = false;
                  lcEsignflag = "Y";
                  lcEsignmessage = "MOBILE EMAIL IPV ESIGN UPDATION UNNECESSARY";
                }
                clientipv?.Dispose();
                clientipv = null;
              }
            }


            if (llIpvesign)
            {
              // The PDF is read whole and base64-encoded. getDocumentid receives its file name
              // rather than the full path, plus the identifier, the encoded content and the
              // client-name options, and the id it returns becomes both the out parameter and the
              // DPINSTRUCTION documentid.
              string strPdftobase64 = Convert.ToBase64String(File.ReadAllBytes(tcEsignPdffilename));
              tceSigndocumentid = getDocumentid(loLdcommon, Path.GetFileName(tcEsignPdffilename), tcIdentifier, strPdftobase64, tcClientname, tlEsignwithClientname, false, false, "", tcEsigncoordinator);
              // getDocumentid reports through gcErrormessage's two-character status prefix; a
              // non-success status returns null before the commit and leaves that message for the
              // caller.
              if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
              {
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                  loLdcommon.gcConn.Close();
                }
                loDatatable?.Dispose();
                loDatatable = null;
                return null;
              }
            }
          }
        }
        else if (tcEsignmethod.ToUpper().Trim() == "MANUAL")
        {
          // For MANUAL the document number doubles as the document id; any other method leaves the
          // id empty.
          tceSigndocumentid = Convert.ToString(lnDocumentno);
        }

        // COMMON ESIGN VALUES (FOR MANUAL/ESIGN)
        if (tcUseraction == "ADD")
        {
          // Only ADD records a DPINSTRUCTION row; an EDIT adds section rows under its existing
          // document number and stops there.
          if (tnAngleselection == 1)
          {
            lcSqlcmd = "INSERT INTO DPINSTRUCTION(firmnumber,clientcode,documentno,documenttype,documentid,requesttype,";
          }
          else
          {
            lcSqlcmd = "INSERT INTO bse.DPINSTRUCTION@ccmsbseslays(firmnumber,clientcode,documentno,documenttype,documentid,requesttype,";
          }
          lcSqlcmd += "esigndoneby,esigndoneon,ipaddress,useragent,enrollmentid,ipvflag,ipvproceed,createdon,createdby,modifiedon,modifiedby,walletbalance,docstatus) ";
          lcSqlcmd += "VALUES(:t1firmnumber,:t1clientcode,:t1documentno,:t1documenttype,:t1documentid,:t1requesttype,:t1esigndoneby,sysdate,";
          // docstatus starts as "NEW" with walletbalance 0, and tcUserid fills both useragent and
          // createdby through the shared ":t1useragent" bind.
          lcSqlcmd += ":t1ipaddress,:t1useragent,:t1enrollmentid,:t1ipvflag,:t1ipvproceed,sysdate,:t1useragent,null,null,0,'NEW')";

          loCommand.CommandText = lcSqlcmd;
          loCommand.CommandType = CommandType.Text;
          loCommand.BindByName = true;
          loCommand.ArrayBindCount = 0;
          loCommand.Parameters.Clear();
          var lcfirmnumberparameter = loCommand.Parameters.Add("t1firmnumber", loLdcommon.gcFirmnumber);
          var lcclientcodeparameter = loCommand.Parameters.Add("t1clientcode", tcClientcode);
          // tnEkycDocumentno equals the drawn sequence value here, since this branch runs only for
          // ADD.
          var lnreferencenoparameter = loCommand.Parameters.Add("t1documentno", tnEkycDocumentno);
          loCommand.Parameters.Add("t1documentid", tceSigndocumentid);
          var lcrequesttypeparameter = loCommand.Parameters.Add("t1requesttype", tcRequstType);
          var lcesignmethodparameter = loCommand.Parameters.Add("t1documenttype", tcEsignmethod);
          loCommand.Parameters.Add("t1ipaddress", tcDeviceinfo);
          var lcuserparameter = loCommand.Parameters.Add("t1useragent", tcUserid);
          var lcnomineeoptedparameter = loCommand.Parameters.Add("t1enrollmentid", tcNomineeopted);
          var lcnomineeoptoutparameter = loCommand.Parameters.Add("t1ipvflag", tcNomineeoptout);
          // lcEsignmessage, non-empty only when e-signing was skipped for a mobile or email
          // change, goes into esigndoneby, and lcEsignflag "Y" marks the same case in ipvproceed.
          var lcvalidparameter = loCommand.Parameters.Add("t1esigndoneby", lcEsignmessage);
          loCommand.Parameters.Add("t1ipvproceed", lcEsignflag);
          loCommand.ExecuteNonQuery();
        }

        // Commit point for everything written on the main connection, including rows sent through
        // the database link.
        loTransaction.Commit();
        loTransaction?.Dispose();

        // Cleanup after the commit releases the command, the table and the image buffers, so the
        // image byte arrays are no longer held by these lists.
        loCommand?.Parameters?.Clear();
        loCommand?.Dispose();
        loCommand = null;
        loDatatable?.Dispose();
        loDatatable = null;
        larefimages?.Clear();
        lasegmentnoimage?.Clear();
        lasequencenoimage?.Clear();
        laattachment?.Clear();
        laoriginal?.Clear();
        lascheme?.Clear();
        larefimagesparameter?.Dispose();
        lasegmentnoparameter?.Dispose();
        lasequencenoparameter?.Dispose();
        laattachmentparameter?.Dispose();

        // The second transaction exists only when images went over loCCMcon; it is committed after
        // the main one, and the loCCMcon object is then disposed.
        if ((tnAngleselection == 2) & (loCCMtransaction != null))
        {
          loCCMtransaction.Commit();
          loCCMtransaction?.Dispose();
          loCCMtransaction = null;
          loCCMcon?.Dispose();
          loCCMcon = null;
        }
        // The main connection is closed after both commits and then disposed by the finally block.
        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
        {
          loLdcommon.gcConn.Close();
        }
        // Set again for both actions, so on success an EDIT reports its reference number as the
        // document number.
        tnEkycDocumentno = lnDocumentno;
        lcResult = loLdcommon.glSuccess;
        return lcResult;
      }
      catch (Exception ex)
      {
        int lmethodlineno = 0;
        if ((Regex.IsMatch(ex.StackTrace, "<line number"))) if (Regex.Match(ex.StackTrace, "<line number").Index > 0) lmethodlineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf("<line number", 0) + 6));
        // The message names the method and a position read from the stack trace, which stays 0
        // when no marker is found; it replaces any earlier validation text.
        loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Occured In: " + MethodBase.GetCurrentMethod().Name + " At Line Number " + lmethodlineno.ToString();
        // loTransaction is still null when the exception comes from a lookup before the
        // transaction starts, hence the null-conditional call.
        loTransaction?.Rollback();
        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
        {
          loLdcommon.gcConn.Close();
        }
        // The log receives the stack trace, the message, the firm number and the last SQL text
        // built, which points to the statement in progress.
        loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcmd);
        return null;
      }
      finally
      {
        // Runs after every return inside the try: the adapter and the connection are disposed and
        // their fields on loLdcommon set to null, so a caller must assign a new connection before
        // using gcConn again.
        loLdcommon.moDataadapter?.Dispose();
        loLdcommon.moDataadapter = null;
        loLdcommon.gcConn?.Dispose();
        loLdcommon.gcConn = null;
      }
    }

    /// <summary>
    /// Resolves a document file name under a base folder and throws for any result outside it, such
    /// as "../x.pdf" resolving above the folder.
    /// </summary>
    private static string GetDocumentFilepath(string tcBasepath, string tcFilename)
    {
      string lcSeparator = Path.DirectorySeparatorChar.ToString();
      // An empty base means the current directory, turned into a full path ending in the
      // separator.
      string lcBase = Path.GetFullPath(string.IsNullOrEmpty(tcBasepath) ? "." + lcSeparator : tcBasepath);
      // A base without a trailing separator is treated as naming a file, so its parent directory
      // becomes the containment root: "/data/docs" gives "/data/".
      if (!lcBase.EndsWith(lcSeparator))
      {
        lcBase = Path.GetDirectoryName(lcBase) ?? lcBase;
        if (!lcBase.EndsWith(lcSeparator))
        {
          lcBase += lcSeparator;
        }
      }
      // The file name is appended directly to tcBasepath, so the base must end with a separator
      // for names to land inside it: "/data/docs/" plus "a.pdf" resolves to "/data/docs/a.pdf",
      // while "../x.pdf" resolves to "/data/x.pdf".
      string lcFullpath = Path.GetFullPath(tcBasepath + tcFilename);
      // Containment is a case-insensitive prefix comparison of full paths; on failure this throws
      // UnauthorizedAccessException naming the file, and UpdateEkycdata's catch block turns it
      // into its error message.
      if (!lcFullpath.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase))
      {
        throw new UnauthorizedAccessException("Document file is outside the document folder : " + tcFilename);
      }
      return lcFullpath;
    }
  }
}
