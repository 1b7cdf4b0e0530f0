/*
 * Checks the upload and in-person verification operations end to end: each test calls the hosted
 * service through Service.Call, then reads back what it left behind in the Download folder under
 * Site.Root, in the ldbo database through Db, or at a local HTTP sink standing in for the SMS
 * provider. xUnit builds a new instance for each test, so the constructor reloads the two seed
 * scripts before every test. Several tests assert on the service's "status~text" answers, where
 * "99" marks success and "01" a refusal.
 */
using System;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J18: uploads and in-person verification (UploadData, ConvertBase64toFile, IPVStatus, IPVOtp, IPVSave).</summary>
    public class UploadJobTests
    {
        const string Firm = "E5";

        public UploadJobTests()
        {
            Db.Script("ldbo", "e5common.sql");
            Db.Script("ldbo", "e5ipv.sql");
        }

        /// <summary>
        /// Uploads travel as Base64 of UTF-8 text, so each saved file can be compared with the
        /// plain string, e.g. "pan" is sent as "cGFu".
        /// </summary>
        static string Base64(string text) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));

        [Fact]
        public void UploadData_and_ConvertBase64toFile_write_the_file_into_Download()
        {
            Assert.Equal("99~File has been Uploaded", Service.Call("UploadData", "lcBase64", Base64("uploaded"), "lcFileName", "e5upload.txt"));
            Assert.Equal("uploaded", File.ReadAllText(Path.Combine(Site.Root, "Download", "e5upload.txt")));
            Assert.Equal("99~File has been Upload Successfully", Service.Call("ConvertBase64toFile", "lcBase64", Base64("converted"), "lcFileName", "e5convert.txt"));
            Assert.Equal("converted", File.ReadAllText(Path.Combine(Site.Root, "Download", "e5convert.txt")));
        }

        [Fact]
        public void An_upload_outside_the_Download_folder_is_refused()
        {
            // A name that climbs out with "../" must be refused by all three writers, not only by
            // UploadData.
            Assert.Equal("01~Invalid file name", Service.Call("UploadData", "lcBase64", Base64("x"), "lcFileName", "../e5outside.txt"));
            Assert.Equal("01~Invalid file name", Service.Call("ConvertBase64toFile", "lcBase64", Base64("x"), "lcFileName", "../e5outside.txt"));
            // The empty document strings are still sent as empty elements, because Service.Call
            // leaves out only null values.
            Assert.Equal("01~Invalid file name", Service.Call("IPVSave", "tcClientcode", "E5C012", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x",
                "cMobile", "9999900012", "cQuestions", "a|b|c", "pVedioclip", Base64("video"), "pVedioclipFileName", "../e5outside.txt", "cDocumenttype", "PAN Card", "pUploadeddoc", "", "pUploadeddocFileName", ""));
            // "../" from Download resolves to Site.Root, so this is where an accepted upload would
            // have landed.
            Assert.False(File.Exists(Path.Combine(Site.Root, "e5outside.txt")));
        }

        [Fact]
        public void IPVSave_saves_the_request_and_its_files_and_IPVStatus_reads_it_back()
        {
            Assert.Equal("99~IPV Request has been register successfully", Service.Call("IPVSave", "tcClientcode", "E5C012", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x",
                "cMobile", "9999900012", "cQuestions", "a|b|c", "pVedioclip", Base64("video"), "pVedioclipFileName", "e5video.mp4", "cDocumenttype", "PAN Card", "pUploadeddoc", Base64("pan"), "pUploadeddocFileName", "e5pan.jpg"));
            // The CASTs read the blobs back as text, showing the decoded bytes were stored rather
            // than the Base64 string; cimagefiletype is expected to be the extension of
            // pUploadeddocFileName.
            var row = Db.Query("ldbo", "SELECT cquestions, CAST(pvideoclip AS CHAR) AS video, cdocumenttype, CAST(puploadeddoc AS CHAR) AS doc, cimagefiletype FROM tblipvdetails WHERE cfirmnumber = 'E5' AND cclientcode = 'E5C012'").Rows[0];
            Assert.Equal(new object[] { "a|b|c", "video", "PAN Card", "pan", ".jpg" }, row.ItemArray);
            Assert.Equal("video", File.ReadAllText(Path.Combine(Site.Root, "Download", "e5video.mp4")));
            // The document file is saved with the client code in front of its name, while the
            // video keeps its name as sent.
            Assert.Equal("pan", File.ReadAllText(Path.Combine(Site.Root, "Download", "E5C012e5pan.jpg")));
            Assert.StartsWith("99~{\"GT\":[{\"CCLIENTCODE\":\"E5C012\",\"CMOBILE\":\"9999900012\",",
                Service.Call("IPVStatus", "tcClientcode", "E5C012", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
            // the saved request is pending: IPVOtp sends no new OTP
            Assert.Equal("01~You have already uploaded record. Please wait for Rejection or Acceptance for further Information",
                Service.Call("IPVOtp", "tcClientcode", "E5C012", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
        }

        [Fact]
        public void IPVStatus_lists_the_clients_verification_rows()
        {
            string result = Service.Call("IPVStatus", "tcClientcode", "E5C010", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
            // The expected client code carries four trailing spaces, padding "E5C010" to ten
            // characters as the service returns it.
            Assert.StartsWith("99~{\"GT\":[{\"CCLIENTCODE\":\"E5C010    \",\"CMOBILE\":\"9999900010\",", result);
            Assert.Contains("\"CCHECKERNAME\":\"CHECKER1\",\"CCHECKERREMARKS\":\"documents seen\",\"DCHECKERDATE\":null,\"CSTATUS\":\"ACCEPTED\"}]}", result);
        }

        [Fact]
        public void IPVOtp_sends_the_otp_by_sms_and_answers_it_with_the_questions()
        {
            // The sink answers every request with an empty body; the provider row below points the
            // service at it, so the OTP SMS can be inspected.
            using (var listener = new HttpSink(request => ""))
            {
                Db.Exec("ldbo", "INSERT INTO tblsmsprovider (nsmsprovider, csmsproviderlink, csmsuseridcaption, csmsuserid, csmsuserpwdcaption, csmsuserpwd, cmessagesender, ctextcaption) VALUES (95, @p0, 'user', 'e5user', 'pwd', 'e5pwd', 'E5SEND', 'text')",
                    listener.Url + "sms");

                string dump = Path.Combine(Site.Root, "Download", "smsaccount");
                // Cleared first so the check below reflects only this call; File.Delete does
                // nothing when the file is absent.
                File.Delete(dump);
                string result = Service.Call("IPVOtp", "tcClientcode", "E5C012", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
                Assert.False(File.Exists(dump));   // the client's mobile and e-mail are not written into the served folder

                // The answer's fields are status, OTP, an unchecked third field, the document
                // types and the mobile number.
                string[] parts = result.Split('~');
                Assert.Equal("99", parts[0]);
                Assert.Matches(@"^\d{1,6}$", parts[1]);
                Assert.Equal("PAN Card|Aadhar Card|Voter Id|Passport", parts[3]);
                Assert.Equal("9999900012", parts[4]);
                HttpSink.Request sms = listener.First(10000);
                // A null here means the service never called the sink.
                Assert.NotNull(sms);
                string url = sms.RawUrl;
                // The query is built from the provider row's captions and values, followed by the
                // message text.
                Assert.StartsWith("/sms?user=e5user&pwd=e5pwd&from=E5SEND&text=", url);
                // Spaces in the message arrive encoded as %20, and the OTP sent by SMS must match
                // the one returned to the caller.
                Assert.Contains("OTP%20" + parts[1] + "%20for%20user%20id%20E5C012", url);
            }
        }

        [Fact]
        public void IPVOtp_refuses_an_active_client_and_a_pending_request()
        {
            // The seeded E5C013 is an active client and E5C011 already has a pending request, so
            // neither gets an OTP.
            Assert.Equal("01~This option only for Inactive client to Active it thru IPV system",
                Service.Call("IPVOtp", "tcClientcode", "E5C013", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
            Assert.Equal("01~You have already uploaded record. Please wait for Rejection or Acceptance for further Information",
                Service.Call("IPVOtp", "tcClientcode", "E5C011", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
        }
    }
}
