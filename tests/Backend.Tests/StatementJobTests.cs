using Xunit;

namespace Backend.Tests
{
    /// <summary>J5: ledger statement, also as PDF/XLS (getFinancialstatement, getFinancialStmt). Firm B2, client B2C1.</summary>
    public class StatementJobTests
    {
        public StatementJobTests()
        {
            Db.Script("ldbo", "b2jobs.sql");
        }

        static object[] Args(string menu, string startDate = "01/04/2024") => new object[] {
            "tdStartdate", startDate, "tdEnddate", "31/03/2025", "tcClientcode", "B2C1", "lcFirmnumber", "B2", "lcFinancialYear", "2024-2025",
            "lcBranchId", "HO", "lcDataString", "Oracle", "lcMenuName", menu, "lcExchangeCode", "", "lcIncludeMargin", "N", "lcSegment", "All",
            "tnEntireProduct", "1", "tcProductfilter", "" };

        /// <summary>How many times the client's access to the menu is recorded (tbloptionaccess is shared: counted, not cleared).</summary>
        internal static int Access(string client, string menu) => System.Convert.ToInt32(Db.Query("ldbo",
            "select count(*) from tbloptionaccess where cfirmnumber = 'B2' and coperator = @p0 and cmenuname = @p1", client, menu).Rows[0][0]);

        [Fact]
        public void getFinancialstatement_records_the_access_and_stops_at_the_hidden_ledger_query()
        {
            // Clientlogin.getFinancialstatement builds its ledger query from StringDecoder texts (""): no rows come back
            int before = Access("B2C1", "Ledger");
            Assert.Equal("", Service.Call("getFinancialstatement", Args("Ledger")));
            Assert.Equal(before + 1, Access("B2C1", "Ledger"));
            // PDF/XLS: the service gets no XML file of the ledger to build the report from
            Assert.Throws<ServiceFault>(() => Service.Call("getFinancialStmt", Args("Ledger PDF")));
        }

        [Fact]
        public void getFinancialStmt_refuses_a_date_not_in_dd_MM_yyyy_before_recording_access()
        {
            int before = Access("B2C1", "Ledger XLS");
            var fault = Assert.Throws<ServiceFault>(() => Service.Call("getFinancialStmt", Args("Ledger XLS", "2024-04-01")));
            Assert.Contains("DateTime", fault.Message);
            Assert.Equal(before, Access("B2C1", "Ledger XLS"));
        }
    }
}
