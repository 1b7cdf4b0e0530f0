/*
 * Tests the log-in operations for firm A1-000001, with users loaded from a1login.sql before each
 * test so that failed-attempt counts start fresh. The helpers CheckAccess and SingleLogin pass the
 * firm, user, password and connection both as separate pairs and joined with '|' in p_SQL. A
 * successful answer starts with "99|", and a refusal starts with "01~". The OptionHistory test
 * then reads the stored row back to compare what was written with what was sent.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J2: log in and record access (SingleLoginAccess, CheckAccess, OptionHistory; LD_LoginCheck stops at its (+) outer join).</summary>
    public class LoginJobTests
    {
        const string Firm = "A1-000001";

        public LoginJobTests()
        {
            Db.Script("ldbo", "a1login.sql");
        }

        /// <summary>
        /// This helper is internal so that other test classes in the assembly can log in the same
        /// way.
        /// </summary>
        internal static string CheckAccess(string client, string password)
        {
            return Service.Call("CheckAccess", "lcSoftware", "LD", "lcUserId", client, "lcPassword", password, "lcConnectTo", "a1-db",
                "lnFirmNumber", 1, "lnDpid", 0, "lcFirmNumber", Firm, "p_SQL", Firm + "|" + client + "|" + password + "|a1-db|20252026|0", "isFingerPrint", false);
        }

        static string SingleLogin(string client, string password)
        {
            return Service.Call("SingleLoginAccess", "lcFirmNumber", Firm, "lcUserId", client, "lcPassword", password, "lcConnectTo", "a1-db",
                "p_sql", Firm + "|" + client + "|" + password + "|a1-db|20252026|0", "isFingerPrint", false);
        }

        [Fact]
        public void CheckAccess_accepts_the_right_password_and_counts_down_a_wrong_one()
        {
            // Each wrong password lowers the count by one, from 4 to 3. The count is kept in the
            // database between calls within the same test.
            Assert.StartsWith("99|A1 Broking~A1F~20252026||A1T001|", CheckAccess("A1CL001", "a1pass"));
            Assert.Equal("01~Invalid Password, Attempts Left 4", CheckAccess("A1CL001", "wrong"));
            Assert.Equal("01~Invalid Password, Attempts Left 3", CheckAccess("A1CL001", "wrong"));
        }

        [Fact]
        public void CheckAccess_accepts_a_first_login_without_a_mobile_login_row()
        {
            Db.Exec("ldbo", "DELETE FROM tblmobilelogin WHERE cclientcode = 'A1CL002'");
            Assert.Equal("01~Invalid Password", CheckAccess("A1CL002", "wrong"));   // it takes the client-level password
            Assert.StartsWith("99|A1 Broking~A1F~20252026||A1T002|", CheckAccess("A1CL002", "a1cl"));
        }

        [Fact]
        public void CheckAccess_refuses_an_NSDL_client_without_a_back_office_password()
        {
            Db.Script("dpnsdl", "c3nsdl.sql");   // C3000001 of firm 33 has no tblclbackoffdetails row
            Assert.Equal("01~Invalid Password, Access Denied", Service.Call("CheckAccess", "lcSoftware", "NSDL", "lcUserId", "C3000001", "lcPassword", "any",
                "lcConnectTo", "x", "lnFirmNumber", 33, "lnDpid", 0, "lcFirmNumber", "33", "p_SQL", "", "isFingerPrint", false));
        }

        [Fact]
        public void SingleLoginAccess_accepts_a_terminal_code_with_the_right_password_and_gives_the_days_message()
        {
            // The answer pairs the terminal code with its client, A1T001~A1CL001. The day's
            // message closes the answer after the last '|'.
            string answer = SingleLogin("A1T001", "a1pass");
            Assert.StartsWith("99|A1 Broking~A1F~20252026|A1T001~A1CL001|", answer);
            Assert.EndsWith("|A1 message of the day", answer);
            Assert.Equal("01~Invalid Password, Attempts Left 4", SingleLogin("A1T001", "wrong"));
        }

        [Fact]
        public void LD_LoginCheck_answers_the_last_login_the_client_and_the_head_office_address()
        {
            string result = Service.Call("LD_LoginCheck", "p_SQL", Firm + "|A1CL001|a1pass|a1-db|20252026|0");
            // The pattern accepts either a last-login time or the first-login text, so the test
            // passes whether or not a login was recorded for this client.
            Assert.Matches(@"^99~(Last Login as on : [0-9: -]+[AP]M|This is Your First Login)\|Mr A1 Client One~A1T001~A1BR\|A1 Head Office  ,Fort  ,Mumbai\|01/04/2025~31/03/2026~", result);
        }

        [Fact]
        public void Login_refuses_an_unknown_user_and_a_locked_account()
        {
            // The two operations word this refusal differently. SingleLoginAccess adds a "Message
            // : " prefix and a trailing space.
            Assert.Equal("01~Message : Invalid User ID ", SingleLogin("A1CL999", "a1pass"));
            Assert.Equal("01~Invalid User ID", CheckAccess("A1CL999", "a1pass"));
            Assert.Equal("01~Message : Your Account is Locked, Unlock Your Account", CheckAccess("A1CL003", "a1pass"));
        }

        [Fact]
        public void OptionHistory_records_the_menu_access()
        {
            // The delete runs first so that Assert.Single counts only the row written by this
            // call.
            Db.Exec("ldbo", "DELETE FROM tbloptionaccess WHERE coperator = 'A1CL001'");
            string result = Service.Call("OptionHistory", "lcFirmnumber", Firm, "cOperator", "A1CL001", "cMenuLevelname", "Query Data Level", "cMenuname", "[Branch]A1 Ledger",
                "nAspuniqueid", "7", "NACCESSEDFROM", "5", "cLogincomputer", "", "lcDataString", "a1-db", "lcFinancialYear", "20252026", "lcBranchId", "HO");
            Assert.Equal("99~Successfully Inserted", result);
            var rows = Db.Query("ldbo", "SELECT cfirmnumber, cmenulevelname, cmenuname, naspuniqueid, naccessedfrom FROM tbloptionaccess WHERE coperator = 'A1CL001'");
            Assert.Single(rows.Rows);
            // The stored values differ from those sent. "Query Data Level" becomes "Query Data",
            // "[Branch]A1 Ledger" loses its bracketed prefix, the text "7" is stored as the number
            // 7, and "5" is stored as 12.
            Assert.Equal(new object[] { Firm, "Query Data", "A1 Ledger", 7L, 12L }, rows.Rows[0].ItemArray);
        }
    }
}
