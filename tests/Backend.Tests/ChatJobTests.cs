/*
 * Exercises the chat operations of the service end to end: each fact calls an operation through
 * Service.Call, passing its arguments as name and value pairs. It then checks the answer text, the
 * rows read back with Db.Query and the files under Site.Root. An answer starts with "99~" on
 * success, or with "01~" and a message when the call refuses. xUnit builds a new instance for
 * every fact, so the constructor's two scripts run again before each one.
 */
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J17: chat (generateChatToken, getChatDetails, SendChatMessage, ChatCloseStatus).</summary>
    public class ChatJobTests
    {
        /// <summary>
        /// Firm number of every call; the SQL of the checks spells the same value out as 'E5', so
        /// the two must change together.
        /// </summary>
        const string Firm = "E5";

        public ChatJobTests()
        {
            Db.Script("ldbo", "e5common.sql");
            Db.Script("ldbo", "e5chat.sql");
        }

        [Fact]
        public void GenerateChatToken_answers_the_next_token_number()
        {
            // Only the shape is pinned: status 99 followed by a token number made of digits alone,
            // whose value is left open.
            string result = Service.Call("generateChatToken", "tcClientcode", "E5C001", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
            Assert.Matches(@"^99~\d+$", result);
        }

        [Fact]
        public void GetChatDetails_lists_the_conversation_and_writes_its_attachment()
        {
            // The attachment is removed first, so the last assertion proves that this call wrote
            // it and not an earlier run.
            string file = Path.Combine(Site.Root, "ChatFiles", "e5chatfile.txt");
            if (File.Exists(file)) File.Delete(file);

            string summary = Service.Call("getChatDetails", "tcClientcode", "E5C001", "nTokenNumber", 9500, "ReportType", "Summary", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
            Assert.StartsWith("99~", summary);
            // Numbers come out of the JSON as decimals, so token 9500 shows as 9500.0; the summary
            // of 9500 must not mention token 9501.
            Assert.Contains("\"NTOKENNUMBER\":9500.0", summary);
            Assert.DoesNotContain("9501", summary);

            string detail = Service.Call("getChatDetails", "tcClientcode", "E5C001", "nTokenNumber", 9500, "ReportType", "Detail", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
            // The detail holds the client's message (FLAG CL) and the reply (FLAG RM) under parent
            // token 9500; the fields are matched as one string in this order, so a change in the
            // answer's column order fails the test.
            Assert.Contains("\"FLAG\":\"CL\",\"NPARENTTOKENNUMBER\":9500.0,\"CMOBILE\":\"9999900001\",\"NIMEINUMBER\":1.0,\"CSENDERMESSAGE\":\"with a file\"", detail);
            Assert.Contains("\"FLAG\":\"RM\",\"NPARENTTOKENNUMBER\":9500.0,\"CMOBILE\":\"9999900001\",\"NIMEINUMBER\":1.0,\"CSENDERMESSAGE\":\"the answer\"", detail);
            // The image column stays out of the JSON, while its body is written to the ChatFiles
            // folder.
            Assert.DoesNotContain("PSENDERIMAGE", detail);
            Assert.Equal("chat file body", File.ReadAllText(file));
        }

        [Fact]
        public void ChatCloseStatus_closes_the_token()
        {
            Assert.Equal("99~", Service.Call("ChatCloseStatus", "lcClientcode", "E5C001", "nTokenNumber", 9500, "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
            // Rows come ordered by token, so the first is 9500, which must be CLOSED, and the next
            // stays OPEN: only the named token is closed.
            var rows = Db.Query("ldbo", "SELECT ntokennumber, cstatus FROM tblclientrequestdetails WHERE cfirmnumber = 'E5' ORDER BY ntokennumber");
            Assert.Equal("CLOSED", rows.Rows[0]["cstatus"]);
            Assert.Equal("OPEN", rows.Rows[1]["cstatus"]);
        }

        [Fact]
        public void SendChatMessage_saves_the_message_and_its_attachment()
        {
            // ZTU= is the Base64 of the text e5, which the checks below expect in the stored image
            // column and in the written file.
            Assert.Equal("99~", Service.Call("SendChatMessage", "tcClientcode", "E5C001", "lcFirmnumber", Firm, "ntokennumber", 9500, "cmobile", "9999900001", "nimeinumber", "1",
                "csendermessage", "see file", "AttachmentUrl", "e5send.txt", "lcBase64", "ZTU=", "CalledBy", "Client", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
            // Leaving out the script's tokens 9500, 9501 and 9502 keeps only rows the call added;
            // the CAST reads the image bytes back as text.
            var rows = Db.Query("ldbo", "SELECT nparenttokennumber, cmobile, csendermessage, CAST(psenderimage AS CHAR) AS image, cfilename, dreturndate FROM tblclientrequestdetails WHERE cfirmnumber = 'E5' AND ntokennumber NOT IN (9500, 9501, 9502)");
            Assert.Single(rows.Rows);
            // The new row points at parent token 9500, read back as a long, and has no return date
            // yet.
            Assert.Equal(new object[] { 9500L, "9999900001", "see file", "e5", "e5send.txt", System.DBNull.Value }, rows.Rows[0].ItemArray);
            Assert.Equal("e5", File.ReadAllText(Path.Combine(Site.Root, "Download", "e5send.txt")));
        }

        [Fact]
        public void SendChatMessage_of_the_staff_shows_in_the_details_as_a_reply()
        {
            // A staff message (CalledBy RM) without attachment, whose entry in the details must
            // carry FLAG RM.
            Assert.Equal("99~", Service.Call("SendChatMessage", "tcClientcode", "E5C001", "lcFirmnumber", Firm, "ntokennumber", 9500, "cmobile", "9999900001", "nimeinumber", "1",
                "csendermessage", "staff reply", "AttachmentUrl", "", "lcBase64", "", "CalledBy", "RM", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x"));
            string detail = Service.Call("getChatDetails", "tcClientcode", "E5C001", "nTokenNumber", 9500, "ReportType", "Detail", "lcFirmnumber", Firm, "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
            Assert.Contains("\"FLAG\":\"RM\",\"NPARENTTOKENNUMBER\":9500.0,\"CMOBILE\":\"9999900001\",\"NIMEINUMBER\":1.0,\"CSENDERMESSAGE\":\"staff reply\"", detail);
        }

        [Fact]
        public void SendChatMessage_refuses_an_attachment_outside_its_folder()
        {
            // The attachment name climbs out of its folder with ../, so the call must refuse it
            // with this exact message and write nothing into the site root.
            string result = Service.Call("SendChatMessage", "tcClientcode", "E5C001", "lcFirmnumber", Firm, "ntokennumber", 9500, "cmobile", "9999900001", "nimeinumber", "1",
                "csendermessage", "see file", "AttachmentUrl", "../e5outside.txt", "lcBase64", "ZTU=", "CalledBy", "Client", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x");
            Assert.Equal("01~Invalid file name", result);
            Assert.False(File.Exists(Path.Combine(Site.Root, "e5outside.txt")));
        }
    }
}
