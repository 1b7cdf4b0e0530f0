/*
 * Drives the Form 10DB and digital contract note operations of the service for client D4C1 of firm
 * D4F through Service.Call. It then checks the answer text, the files under Site.Root and the mail
 * caught by SmtpSink. An answer is "99~" followed by a result, or "01~" followed by a message.
 * xUnit makes a new instance per fact, so both data scripts run again before each one.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J14: Form 10DB and digital contracts (client D4C1 of firm D4F; notes as zip BLOBs in lddigital).</summary>
    public class ContractJobTests
    {
        const string Firm = "D4F", Year = "2026", Branch = "HO", DataString = "127.0.0.1/loadmin";
        /// <summary>
        /// One selected note in the form the view and send calls take: fields joined by '~' and
        /// closed by '|', naming note 1001 and the date 10/12/2026 that these calls also pass as
        /// lcContractDate.
        /// </summary>
        const string Selected = "1001~N~EQ~2026240~1001~10/12/2026|";

        public ContractJobTests()
        {
            Db.Script("ldbo", "d4common.sql");
            Db.Script("ldbo", "d4contracts.sql");
        }

        [Fact]
        public void getDigitalContractsLookup_lists_the_clients_contract_notes_of_the_period()
        {
            // Dates are day/month/year, so this asks for December 2026; read the same way,
            // 10/12/2026 becomes the 20261210 in the file names.
            string result = Service.Call("getDigitalContractsLookup", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcStartDate", "01/12/2026",
                "lcEndDate", "31/12/2026", "lcMenuName", "Digital Contract", "lcFinancialYear", Year, "lcBranchId", Branch, "lcDataString", DataString);

            Assert.StartsWith("99~", result);
            Assert.Contains("\"CONTRACT\":\"1001\"", result);
            Assert.Contains("\"PRODDESC\":\"D4 Cash\"", result);
            Assert.DoesNotContain("1002", result);   // numbers starting with '-' are left out
            Assert.DoesNotContain("1003", result);   // after the end date
        }

        [Fact]
        public void getDigitalContractsLookup_without_notes_in_the_period_says_not_found()
        {
            // November holds none of the client's notes, so the answer is exactly this message,
            // with no JSON.
            Assert.Equal("01~Contract Details Not Found", Service.Call("getDigitalContractsLookup", "lcFirmNumber", Firm, "lcClientCode", "D4C1",
                "lcStartDate", "01/11/2026", "lcEndDate", "30/11/2026", "lcMenuName", "Digital Contract", "lcFinancialYear", Year,
                "lcBranchId", Branch, "lcDataString", DataString));
        }

        [Fact]
        public void viewDigitalContracts_unpacks_the_stored_note_into_the_Contract_folder()
        {
            string result = Service.Call("viewDigitalContracts", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcContractDate", "10/12/2026",
                "lcTerminalCode", "D4T1", "lcBranchId", Branch, "lcFinancialYear", Year, "lcDataString", DataString,
                "lcSelctedList", Selected, "lcMenuName", "Digital Contract");

            // The answer is 99~ followed by a file name made of CN, the date as yyyyMMdd, the
            // client and the note number; only its start is pinned, so more may follow.
            Assert.StartsWith("99~CN_20261210_D4C1_1001", result);
            // Substring(3) drops the three characters of 99~ to leave the name inside the Contract
            // folder; the file is deleted afterwards.
            string file = Path.Combine(Site.Root, "Contract", result.Substring(3));
            Assert.Contains("D4 contract note 1001", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void sendDigitalContracts_mails_the_note_to_the_clients_address()
        {
            // D4C12 begins with D4C1, so this note's name begins like the client's own; the send
            // must leave it in place, which the check after the block proves.
            string other = Path.Combine(Site.Root, "Contract", "CN_20261210_D4C12_1009.zip");   // another client's note, code D4C12
            File.WriteAllText(other, "D4C12");
            using (var smtp = new SmtpSink())
            {
                string result = Service.Call("sendDigitalContracts", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcContractDate", "10/12/2026",
                    "lcTerminalCode", "D4T1", "lcBranchId", Branch, "lcFinancialYear", Year, "lcDataString", DataString,
                    "lcSelctedList", Selected, "lcMenuName", "Digital Contract");

                // The answer names the note and the address it went to; MailTo gives the mail
                // caught for that address.
                Assert.Equal("99~Contract Note No.1001 sent on d4c1@localhost", result);
                string mail = smtp.MailTo("d4c1@localhost");
                Assert.Contains("Subject: Contract Note", mail);
                // Quotes are stripped, so the attachment name matches whether or not the header
                // quotes it.
                Assert.Contains("name=CN_20261210_D4C1_1001", mail.Replace("\"", ""));
                // The attachment is compared as Base64 with its line breaks removed, since mail
                // wraps it; the first 40 characters stand for the first 30 bytes of the stored
                // note text.
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4\n% D4 contract note 1001")).Substring(0, 40), mail.Replace("\r\n", ""));
            }
            Assert.True(File.Exists(other));   // left for its own client
            File.Delete(other);
        }

        [Fact]
        public void sendForm10DB_mails_the_named_Form10DB_file()
        {
            // sendForm10DB mails a file that must already exist in the Form10DB folder, so the
            // fact writes one under the name it passes.
            string name = "Form10db_D4C1_N_D4C1.pdf";
            File.WriteAllText(Path.Combine(Site.Root, "Form10DB", name), "%PDF-1.4 D4 Form 10DB");
            using (var smtp = new SmtpSink())
            {
                string result = Service.Call("sendForm10DB", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1",
                    "lcLoginDate", "15/12/2026", "lcStartDate", "01/04/2026", "lcEndDate", "31/03/2027", "lcExchangeOperation", "N",
                    "lcDataString", DataString, "lcFileName", name, "lcMenuName", "Form 10 DB");

                // The answer ends with the client's address, and the caught mail carries the named
                // file as its attachment.
                Assert.Equal("99~Form 10DB Sent Successfully on your registered email id d4c1@localhost", result);
                string mail = smtp.MailTo("d4c1@localhost");
                Assert.Contains("Subject: Form 10 DB", mail);
                Assert.Contains("name=" + name, mail.Replace("\"", ""));
            }
        }

        /// <summary>
        /// Refusals of sendForm10DB, then a getForm10DBDetails call that fails; each is matched on
        /// its whole answer or on its status and message.
        /// </summary>
        [Fact]
        public void Form10DB_checks()
        {
            // a file name that leaves the Form10DB folder is refused before any mail
            Assert.Equal("01~Invalid Form 10 DB file name, Sending Email Failed...", Service.Call("sendForm10DB", "lcFirmNumber", Firm,
                "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1", "lcLoginDate", "15/12/2026", "lcStartDate", "01/04/2026",
                "lcEndDate", "31/03/2027", "lcExchangeOperation", "N", "lcDataString", DataString, "lcFileName", "../Web.config", "lcMenuName", "Form 10 DB"));
            // so is a made name that is empty ("99~"): no contract note mail goes instead
            Assert.Equal("01~Invalid Form 10 DB file name, Sending Email Failed...", Service.Call("sendForm10DB", "lcFirmNumber", Firm,
                "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1", "lcLoginDate", "15/12/2026", "lcStartDate", "01/04/2026",
                "lcEndDate", "31/03/2027", "lcExchangeOperation", "N", "lcDataString", DataString, "lcFileName", "99~", "lcMenuName", "Form 10 DB"));

            // a client without an e-mail address is told so
            Assert.Equal("01~Email Id Not found in Database.", Service.Call("sendForm10DB", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch,
                "lcClientcode", "D4C9", "lcLoginDate", "15/12/2026", "lcStartDate", "01/04/2026", "lcEndDate", "31/03/2027", "lcExchangeOperation", "N",
                "lcDataString", DataString, "lcFileName", "Form10db_D4C9_N_D4C9.pdf", "lcMenuName", "Form 10 DB"));

            // making the file stops at Clientlogin.Sttcalculation, whose query text is hidden (StringDecoder): no file is made
            string made = Service.Call("getForm10DBDetails", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1",
                "lcLoginDate", "15/12/2026", "lcStartdate", "01/04/2026", "lcEnddate", "31/03/2027", "lcExchangeOperation", "N",
                "lcDataString", DataString, "lcMenuName", "Form 10 DB");
            // The failure comes back as an answer, 01~ followed by the query's error text, and not
            // as an exception out of the call.
            Assert.StartsWith("01~", made);
            Assert.Contains("CommandText must be specified", made);
        }
    }
}
