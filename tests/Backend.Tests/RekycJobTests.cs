/*
 * Tests the re-KYC and client-detail change operations for firm F6, reseeding f6rekyc.sql before
 * every fact. Client builds the common argument pairs for an angle and a client code, With appends
 * the pairs for a single call, and KycUpdate fills the long updateKycdata argument list. Facts
 * check each reply and then read ldbo or ldccm tables to confirm what was stored. Outgoing SMS and
 * document uploads are caught by an HttpSink after a provider or settings row is pointed at its
 * Url. File results are checked under the EkycDocimages, Download and App_Data folders of
 * Site.Root, and names containing "../" must be refused without writing outside those folders.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J21: re-KYC and client changes (firm F6, clients F6C001..; data/f6rekyc.sql).</summary>
    public class RekycJobTests
    {
        const string Firm = "F6";

        /// <summary>
        /// Reseeding per test matters because the facts change reconciliation, ledger, link and
        /// request rows that other facts read.
        /// </summary>
        public RekycJobTests()
        {
            Db.Script("ldbo", "f6rekyc.sql");
        }

        /// <summary>
        /// Returns a new array of head followed by more. Neither input is changed, so a Client
        /// array can be reused.
        /// </summary>
        static object[] With(object[] head, params object[] more)
        {
            var all = new object[head.Length + more.Length];
            head.CopyTo(all, 0);
            more.CopyTo(all, head.Length);
            return all;
        }

        /// <summary>
        /// Fixes the financial year, branch HO and data string "x"; only the angle and the client
        /// code vary.
        /// </summary>
        static object[] Client(int angle, string client) => new object[] { "tnAngleselection", angle, "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcClientCode", client, "lcDataString", "x" };

        [Fact]
        public void Ckyc_reconciliation_lists_pending_fields_and_stores_the_clients_choice()
        {
            // Only the CDSL BO id is given, and the NSDL id is left empty.
            string pending = Service.Call("getcKycDetails", "lcClientcode", "F6C001", "lcCdslBoId", "1200000000000001", "lcNsdlBoId", "");
            Assert.StartsWith("99~{\"GT\":[{\"CRECORDID\":\"F6R1\"", pending);
            Assert.Contains("\"CFIELDNAME\":\"EMAIL\",\"CLDVALUE\":\"c1@f6.example\",\"CCKYCVALUE\":\"new@f6.example\",\"CSTATUS\":\"P\"", pending);
            Assert.DoesNotContain("F6R2", pending);   // another BO id

            // The record string is a record id, '*', then field~value pairs separated by '|'. Two
            // pairs give "2 field(s) updated".
            Assert.Equal("99~2 field(s) updated", Service.Call("updatecKycDetails", "lcClientcode", "F6C001", "lcCdslBoId", "1200000000000001", "lcNsdlBoId", "",
                "lcRecordString", "F6R1*EMAIL~new@f6.example|MOBILE~9000000001"));
            // Ordering by field name puts EMAIL in row 0 and MOBILE in row 1.
            var rows = Db.Query("ldccm", "select cfieldname, cacceptedvalue, cstatus from tblckycreconcile where crecordid = 'F6R1' order by cfieldname");
            Assert.Equal("new@f6.example", rows.Rows[0]["cacceptedvalue"]);
            Assert.Equal("9000000001", rows.Rows[1]["cacceptedvalue"]);
            Assert.Equal("U", rows.Rows[1]["cstatus"]);
            // Once both fields are updated, nothing is pending, so the same query returns an empty
            // GT list.
            Assert.Equal("99~{\"GT\":[]}", Service.Call("getcKycDetails", "lcClientcode", "F6C001", "lcCdslBoId", "1200000000000001", "lcNsdlBoId", ""));
        }

        [Fact]
        public void A_ckyc_field_that_is_not_pending_rolls_the_update_back()
        {
            // STATE is not pending in F6R1, so the whole update is refused.
            Assert.Equal("01~Field STATE is not pending in record F6R1", Service.Call("updatecKycDetails", "lcClientcode", "F6C001", "lcCdslBoId", "", "lcNsdlBoId", "",
                "lcRecordString", "F6R1*EMAIL~new@f6.example|STATE~GOA"));
            // Both fields are still pending, which shows that the valid EMAIL pair sent with STATE
            // was not kept.
            Assert.Equal(2, Db.Query("ldccm", "select * from tblckycreconcile where crecordid = 'F6R1' and cstatus = 'P'").Rows.Count);
        }

        [Fact]
        public void Mobile_and_email_changes_are_saved_and_a_number_or_address_in_use_is_refused()
        {
            // Checks that the update date of the client's row is set after a successful change.
            Assert.Equal("99~Seccess", Service.Call("UpdateMobile", With(Client(1, "F6C001"), "lcMobile", "9000000001", "tlLdccmlink", false)));
            Assert.NotEqual(DBNull.Value, Db.Query("ldbo", "select ldc_exthldmobileupddt from ekyc.ewftstldcdetails where ldc_firm_no = 'F6' and ldc_accno = 'F6C001'").Rows[0][0]);
            // 9000000002 already belongs to another client, and the reply text is asserted exactly
            // as the service returns it.
            Assert.Equal("01~Employee Identity Card Number already registered for other client",
                Service.Call("UpdateMobile", With(Client(1, "F6C001"), "lcMobile", "9000000002", "tlLdccmlink", false)));
            // A number nobody else holds is accepted and stored in ldc_mobile.
            Assert.Equal("99~Seccess", Service.Call("UpdateMobile", With(Client(1, "F6C001"), "lcMobile", "9000000031", "tlLdccmlink", false)));
            Assert.Equal("9000000031", Db.Query("ldbo", "select ldc_mobile from ekyc.ewftstldcdetails where ldc_firm_no = 'F6' and ldc_accno = 'F6C001'").Rows[0][0]);

            // A successful email change sets both the ledger email and its last remark.
            Assert.Equal("99~Seccess", Service.Call("UpdateEmail", With(Client(1, "F6C001"), "lcEmail", "changed@f6.example", "tlLdccmlink", false)));
            var ledger = Db.Query("ldbo", "select email, mlastremarks from ledger where firmnumber = 'F6' and accountnumber = 'F6C001'");
            Assert.Equal("changed@f6.example", ledger.Rows[0]["email"]);
            Assert.Equal("Email has been Changed", ledger.Rows[0]["mlastremarks"]);
            Assert.Equal("01~Email Id already Exists", Service.Call("UpdateEmail", With(Client(1, "F6C001"), "lcEmail", "kept@f6.example", "tlLdccmlink", false)));
        }

        [Fact]
        public void UpdateMobile_over_the_CCM_link_marks_the_clients_link_rows()
        {
            // With tlLdccmlink true, the update also marks the ldccmlink rows.
            Assert.Equal("99~Seccess", Service.Call("UpdateMobile", With(Client(1, "F6C001"), "lcMobile", "9000000021", "tlLdccmlink", true)));
            // group_concat over all F6 rows with the flag Y gives only F6C001, so no other
            // client's row was marked.
            Assert.Equal("F6C001", Db.Query("ldbo", "select group_concat(cp_code) from ldccmlink.any2addewftstlink where firm_no = 'F6' and mob_upd_sts = 'Y'").Rows[0][0]);
            Assert.Equal("Y", Db.Query("ldbo", "select mob_del_flg from ldccmlink.ewftstmobdtl where firm_no = 'F6' and cp_code = 'F6C001'").Rows[0][0]);
        }

        [Fact]
        public void Duplicate_checks_list_other_accounts_or_confirm_the_clients_own()
        {
            // Replaces the seed rows: F6C002 and F6C004 share an email and a mobile, userinfo
            // holds only F6U2, and vw_users_info gets a row with dummy 'F'.
            Db.Exec("ldbo", "delete from vw_users_account_info where firm_number = 'F6';\n" +
                "insert into vw_users_account_info (firm_number, account, accountname1, email, phoneno, userid) values ('F6', 'F6C002', 'F6 TWO', 'c2@f6.example', '9000000002', 'F6U2'), ('F6', 'F6C004', 'F6 FOUR', 'c2@f6.example', '9000000002', 'F6U4');\n" +
                "delete from userinfo where bank_number = 'F6';\n" +
                "insert into userinfo (bank_number, userid, email) values ('F6', 'F6U2', 'c2@f6.example');\n" +
                "delete from vw_users_info where dummy = 'F';\n" +
                "insert into vw_users_info (dummy) values ('F')");
            // Asking for F6C002 lists only F6C004: the client's own account is left out.
            Assert.Equal("99~{\"GT\":[{\"ACCOUNT\":\"F6C004\",\"ACCOUNTNAME1\":\"F6 FOUR\",\"REMARKS\":\"USER PROFILE\"}]}",
                Service.Call("CheckDuplicateMobile", With(Client(1, "F6C002"), "lcMobile", "9000000002")));
            // The email check lists the other account without its name column.
            Assert.Equal("99~{\"GT\":[{\"ACCOUNT\":\"F6C004\",\"REMARKS\":\"USER PROFILE\"}]}",
                Service.Call("CheckDuplicateEmail", With(Client(1, "F6C002"), "lcEmail", "c2@f6.example")));
            // Angle 2 answers from a different source, so the remark is SMS. A number nobody uses
            // gives an empty list.
            Assert.Equal("99~{\"GT\":[{\"REMARKS\":\"SMS\"}]}", Service.Call("CheckDuplicateEmail", With(Client(2, "F6C002"), "lcEmail", "c2@f6.example")));
            Assert.Equal("99~{\"GT\":[]}", Service.Call("CheckDuplicateMobile", With(Client(2, "F6C002"), "lcMobile", "9000000004")));
        }

        [Fact]
        public void EkycOtp_sends_the_otp_to_the_clients_mobile_and_answers_it()
        {
            using (var listener = new HttpSink(request => "sent"))
            {
                // Points provider 7 at the sink so the OTP SMS arrives there.
                Db.Exec("ldbo", "update tblsmsprovider set csmsproviderlink = @p0 where nsmsprovider = 7", listener.Url + "sms");

                // The reply splits into the code, the OTP and the mobile it was sent to.
                string[] parts = Service.Call("EkycOtp", "tcClientcode", "F6C001", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x",
                    "tcNewMobile", "", "tcNewEmailid", "", "tcOption", "MOBILE").Split('~');

                Assert.Equal("99", parts[0]);
                // The test accepts an OTP of one to six digits.
                Assert.Matches(@"^\d{1,6}$", parts[1]);
                Assert.Equal("9000000001", parts[2]);
                HttpSink.Request sms = listener.First(10000);
                Assert.NotNull(sms);
                // The query string carries the provider's user id, password, recipient and sender,
                // followed by the URL-encoded text, in which %20 stands for a space.
                Assert.StartsWith("/sms?uid=f6sms&pwd=f6pwd&to=9000000001&sender=F6SNDR&text=", sms.RawUrl + " " + sms.Body);
                Assert.Contains("R-Ekyc%20OTP%20" + parts[1] + "%20for%20user%20id%20F6C001", sms.RawUrl + " " + sms.Body);
            }
        }

        [Fact]
        public void EkycOtp_for_a_client_without_mobile_and_email_is_refused()
        {
            // F6C003 has no mobile or email, and the unknown code F6C404 gets the same reply even
            // with the EMAIL option.
            Assert.Equal("01~Client Mobile/Email details does not exist", Service.Call("EkycOtp", "tcClientcode", "F6C003", "lcFirmnumber", Firm, "lcFinancialYear", "2025",
                "lcBranchId", "HO", "lcDataString", "x", "tcNewMobile", "", "tcNewEmailid", "", "tcOption", "MOBILE"));
            Assert.Equal("01~Client Mobile/Email details does not exist", Service.Call("EkycOtp", "tcClientcode", "F6C404", "lcFirmnumber", Firm, "lcFinancialYear", "2025",
                "lcBranchId", "HO", "lcDataString", "x", "tcNewMobile", "", "tcNewEmailid", "", "tcOption", "EMAIL"));
        }

        [Fact]
        public void Document_images_are_written_into_EkycDocimages_and_a_name_outside_is_refused()
        {
            string images = Path.Combine(Site.Root, "EkycDocimages");
            // lcBase64 and tcFileName are matching '~' lists: the first content goes to the first
            // name, the second to the second.
            Assert.Equal("99~File has been Uploaded", Service.Call("UploadDocimageData",
                "lcBase64", Convert.ToBase64String(Encoding.UTF8.GetBytes("f6 pan")) + "~" + Convert.ToBase64String(Encoding.UTF8.GetBytes("f6 sign")),
                "tcFileName", "f6pan.jpg~f6sign.jpg"));
            Assert.Equal("f6 pan", File.ReadAllText(Path.Combine(images, "f6pan.jpg")));
            Assert.Equal("f6 sign", File.ReadAllText(Path.Combine(images, "f6sign.jpg")));
            // A name with a "../" parent segment is refused, and the check that follows shows
            // nothing was written in the site root.
            Assert.Equal("01~Invalid file name : ../f6out.jpg", Service.Call("UploadDocimageData", "lcBase64", Convert.ToBase64String(Encoding.UTF8.GetBytes("x")), "tcFileName", "../f6out.jpg"));
            Assert.False(File.Exists(Path.Combine(Site.Root, "f6out.jpg")));
        }

        [Fact]
        public void UpdateEsignbdet_fetches_the_NSDL_signed_pdf_into_EkycDocimages()
        {
            // With method NSDL, the named PDF is copied from App_Data/LdEkycService into
            // EkycDocimages. Deleting an earlier copy first proves that this call wrote it.
            string store = Path.Combine(Site.Root, "App_Data", "LdEkycService");
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(store, "f6signed.pdf"), "%PDF f6 signed");
            string fetched = Path.Combine(Site.Root, "EkycDocimages", "f6signed.pdf");
            if (File.Exists(fetched)) File.Delete(fetched);

            Assert.Equal("99~Seccess", Service.Call("UpdateEsignbdet", "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tnAngleselection", 1,
                "tcDocumentId", "F6DOC1", "tcClientcode", "F6C001", "tnEkycDocumentrefno", "5", "tcEsignmethod", "NSDL", "tcEsignPdffilename", "f6signed.pdf", "tcEsignfileinfo", ""));
            Assert.Equal("%PDF f6 signed", File.ReadAllText(fetched));
            Assert.Equal("01~Invalid file name.", Service.Call("UpdateEsignbdet", "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tnAngleselection", 1,
                "tcDocumentId", "F6DOC1", "tcClientcode", "F6C001", "tnEkycDocumentrefno", "5", "tcEsignmethod", "NSDL", "tcEsignPdffilename", "../f6signed.pdf", "tcEsignfileinfo", ""));
        }

        [Fact]
        public void UpdateEsignbdet_answers_a_failure_as_one()
        {
            // Varies only the PDF name. tcEsignfileinfo carries six '~' fields.
            string Emudhra(string pdf) => Service.Call("UpdateEsignbdet", "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x",
                "tnAngleselection", 1, "tcDocumentId", "F6DOC1", "tcClientcode", "F6C001", "tnEkycDocumentrefno", "5", "tcEsignmethod", "EMUDHRA", "tcEsignPdffilename", pdf,
                "tcEsignfileinfo", "t0~t1~s~01-01-2026 10:00:00~signed~01-01-2026 10:00:00");
            // EMUDHRA takes the signed PDF from EkycDocimages, where there is none of that name
            Assert.StartsWith("01~Error : Could not find file", Emudhra("f6none.pdf"));
            // with the PDF there, the store fails inside its transaction, which is rolled back before the connection closes
            File.WriteAllText(Path.Combine(Site.Root, "EkycDocimages", "f6emudhra.pdf"), "%PDF f6 emudhra");
            // Any failure comes back as a reply starting "01~Error : " instead of an exception.
            Assert.StartsWith("01~Error : ", Emudhra("f6emudhra.pdf"));
        }

        /// <summary>
        /// Only the device info, the KRA address flag, the mobile-update flag and the document
        /// reference vary; every other update flag is "0".
        /// </summary>
        static object[] KycUpdate(string tcDeviceinfo, string tcAddressasperKRA, string tnUpdateMobile, string tnEkycDocreferenceno = "0") => new object[] {
            "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tnAngleselection", "1", "tcClientcode", "F6C001", "tcRequstType", "R",
            "tcMobile", "9000000021", "tcEmailaddress", "c1@f6.example", "tcKYCstring", "", "tcCorrAddressstring", "", "tcPfrAddressstring", "", "tcFatcastring", "",
            "tpDocimageforAddress", "", "tpDocimageforKYC", "", "tpDocimageforFatca", "", "tcBankdetails", "", "tcBankdocument", "", "tcDematdetails", "", "tcDematdocument", "",
            "tnUpdateKYC", "0", "tnUpdateperaddress", "0", "tnUpdateCorraddress", "0", "tnUpadateFatca", "0", "tnUpdateMobile", tnUpdateMobile, "tnUpdatEmail", "0",
            "tnUpdateBank", "0", "tnUpdateDemat", "0", "tcuserid", "F6U1", "tcDeviceinfo", tcDeviceinfo, "tcIdentifier", "c1@f6.example", "tcAddressasperKRA", tcAddressasperKRA,
            "tnEkycDocreferenceno", tnEkycDocreferenceno, "tcEsignmethod", "DIGIO" };

        [Fact]
        public void updateKycdata_saves_the_change_request_with_its_rekyc_form()
        {
            // The reply is 99, the document number, "~~", then a form name of ReKYC_F6C001
            // followed by eight digits and .pdf. The two groups find the stored row and the file
            // in Download.
            string result = Service.Call("updateKycdata", KycUpdate("f6device", "F", "1"));
            var match = System.Text.RegularExpressions.Regex.Match(result, @"^99(\d+)~~(ReKYC_F6C001\d{8}\.pdf)$");
            Assert.True(match.Success, result);
            var request = Db.Query("ldbo", "select documenttype, requesttype, ipaddress, useragent, docstatus from dpinstruction where firmnumber = 'F6' and clientcode = 'F6C001' and documentno = @p0",
                match.Groups[1].Value);
            // documenttype holds the e-sign method, requesttype is MOBILE because tnUpdateMobile
            // is 1, and ipaddress holds the device info.
            Assert.Equal("DIGIO", request.Rows[0]["documenttype"]);
            Assert.Equal("MOBILE", request.Rows[0]["requesttype"]);
            Assert.Equal("f6device", request.Rows[0]["ipaddress"]);
            Assert.Equal("NEW", request.Rows[0]["docstatus"]);
            Assert.True(File.Exists(Path.Combine(Site.Root, "Download", match.Groups[2].Value)));
        }

        [Fact]
        public void updateKycdata_edit_saves_the_change_under_its_reference_number()
        {
            // Reference 77 makes the reply start with 99 followed by 77, and the change is stored
            // under that document number.
            Assert.StartsWith("9977~", Service.Call("updateKycdata", KycUpdate("f6device", "F", "1", "77")));
            Assert.Equal("77", Db.Query("ldbo", "select documentno from dpclimodhold where firmnumber = 'F6' and clientcode = 'F6C001' and mobileno = '9000000021'").Rows[0][0].ToString());
        }

        [Fact]
        public void updateKycdata_refuses_a_request_without_device_info_or_with_a_bad_kra_address_flag()
        {
            // The refusals keep the success layout, ending in document number 0 and an empty form
            // name.
            Assert.Equal("01~Device info required0~~", Service.Call("updateKycdata", KycUpdate("", "F", "0")));
            // "N" is refused because only true or false values are accepted, while "F" passes.
            Assert.Equal("01~Validation Result: Address as per Kyc accepted values are true/false. 0~~", Service.Call("updateKycdata", KycUpdate("f6device", "N", "0")));
            // Neither refused call wrote a request row.
            Assert.Equal(0, Db.Query("ldbo", "select * from dpinstruction where firmnumber = 'F6'").Rows.Count);
        }

        [Fact]
        public void getRekycstatus_by_DP_id_gives_only_that_accounts_rows()
        {
            // Calls EkycData.getRekycstatus directly over a connection opened by
            // ConnectionRuleTests.Connect, passing angle 2, the depository, the DP id and the
            // firm.
            var connection = new clientlevel.Cliole();
            ConnectionRuleTests.Connect(connection, "loadmin", "loadmin", "HO");
            var rows = new EKyc.EkycData().getRekycstatus(connection, 2, "", "CDSL", "F6DP000002", Firm);
            Assert.Equal(1, rows.Rows.Count);
            // CLIENT_CODE comes back padded to ten characters.
            Assert.Equal("F6C002    ", rows.Rows[0]["CLIENT_CODE"]);
        }

        [Fact]
        public void getDownloadPDF_without_an_esign_method_answers_N()
        {
            // the service passes the Esignmethod setting (none in Web.config), and only DIGIO or EMUDHRA documents are fetched
            Assert.Equal("N", Service.Call("getDownloadPDF", "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "tcClientcode", "F6C001", "lcDataString", "x",
                "tnAngleselection", 1, "tcDocumentID", "F6DOC1", "tnEkycDocumentno", 5));
        }

        [Fact]
        public void getKradetails_answers_the_KRA_record_of_the_clients_PAN_or_its_inquiry_when_none()
        {
            // the PAN, mobile and birth date are the client's (f6rekyc.sql); the NDML stand-in keeps a KRA record per PAN
            string folder = Path.Combine(Site.Root, "App_Data", "NdmlPan");
            Directory.CreateDirectory(folder);
            // Passes fixed credentials and a client code, and the client's PAN is found from that
            // code.
            Func<string, string> kra = client => Service.Call("getKradetails", "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x",
                "tcUserid", "f6user", "tcPassword", "f6pwd", "tcMemberid", "f6member", "tcClientcode", client);

            // With no record file for F6C001's PAN, the reply is an inquiry XML with status NOT
            // AVAILABLE, not JSON.
            File.Delete(Path.Combine(folder, "AAAPF6001A.xml"));
            string none = kra("F6C001");
            Assert.Contains("<APP_PAN_NO>AAAPF6001A</APP_PAN_NO>", none);
            Assert.Contains("<APP_STATUS>NOT AVAILABLE</APP_STATUS>", none);

            foreach (string n in new[] { "1", "3" })
                File.WriteAllText(Path.Combine(folder, "AAAPF600" + n + "A.xml"), "<APP_PAN_REC><APP_NAME>F6 KRA CLIENT " + n + "</APP_NAME><APP_DOB_INCORP>1" + n + "0" + n + "198" + n
                    + "</APP_DOB_INCORP><APP_STATUS>KRA VALIDATED</APP_STATUS></APP_PAN_REC>");
            // Each client's reply carries its own PAN, a numeric request number, a null ERROR and
            // the name written in its record file.
            foreach (string n in new[] { "1", "3" })
                Assert.Matches("^99~\\{\"GT\":\\[\\{\"APP_PAN_NO\":\"AAAPF600" + n + "A\",\"APP_REQ_NO\":\"\\d+\",\"APP_STATUS\":\"KRA VALIDATED\",\"ERROR\":null,\"APP_NAME\":\"F6 KRA CLIENT " + n + "\"",
                    kra("F6C00" + n));
        }

        [Fact]
        public void getdocumentid_sends_the_document_to_Digio()
        {
            using (var listener = new HttpSink(request => "{\"id\":\"DID-F6-1\"}"))
            {
                // Gives F6 a settings row whose two Digio URL fields both point at the sink. The
                // verticals.settings row is inserted only when it is absent, so a rerun does not
                // duplicate it.
                Db.Exec("ldbo", "delete from settings where firm_number = 'F6';\n" +
                    "insert into settings (firm_number, digio_keyid, digio_key, digio_hot, digio_esignhot, digio_signner1, digio_signner2, digio_signner3) values ('F6', 'f6kid', 'f6key', @p0, @p0, 's1', 's2', 's3');\n" +
                    "insert into verticals.settings (firm, cmdesc, company_code, strval) select ' ', 'LD_PROD', 'ALL', 'P' from dual where not exists (select 1 from verticals.settings where firm = ' ' and cmdesc = 'LD_PROD' and company_code = 'ALL')",
                    listener.Url + "upload");

                // tcFiledata is already base64 and is passed into the request body unchanged.
                string result = Service.Call("getdocumentid", "lcFirmNumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcClientCode", "F6C001", "lcDataString", "x",
                    "tcFilename", "f6.pdf", "tcidentifier", "c1@f6.example", "tcFiledata", "QUJD");

                HttpSink.Request digio = listener.First(10000);
                Assert.NotNull(digio);
                // The upload body must match exactly, including spacing, identifier array and
                // display page.
                Assert.Equal("/upload {\"identifier\" : [\"c1@f6.example\"], \"display_on_page\" : \"last\", \"file_name\" : \"f6.pdf\", \"file_data\" : \"QUJD\" }", digio.RawUrl + " " + digio.Body);
                // Digio's answer is read by JsonStringToDataTable, whose separators are hidden strings: the id is not read
                Assert.Equal("01~", result);
            }
        }
    }
}
