/*
 * Checks the start-up operations: the licence-gated settings call, and connecting with a session
 * row loaded by a seed script.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J1: start-up settings (licence-gated) and connection.</summary>
    public class StartupJobTests
    {
        [Fact]
        public void GetInitSettings_without_a_licence_answers_with_the_licence_error()
        {
            Assert.Equal("ErLicense Not Found", Service.Call("GetInitSettings"));
        }

        [Fact]
        public void Initconnection_with_the_session_row_connects_as_the_LD_user()
        {
            // Loads the session row that Initconnection needs before it can answer "99".
            Db.Script("ldbo", "a1login.sql");
            Assert.Equal("99", Service.Call("Initconnection", "lcFirmnumber", "A1-000001", "lcFinancialYear", "20252026", "lcBranchId", "HO", "lcDataString", "a1-db"));
        }
    }
}
