using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J10: margins. Both operations stop at Clientlogin.getClientspanmargin, whose query text comes from the
    /// hidden strings (empty here): getClientSpanMargin answers its own query-error branch.
    /// </summary>
    public class MarginJobTests
    {
        const string Access = "select * from tbloptionaccess where cfirmnumber = 'C3' and coperator = 'C3A001' and cmenuname = 'Client SPAN Margin'";

        public MarginJobTests()
        {
            Db.Script("ldbo", "c3ld.sql");
        }

        [Fact]
        public void getClientSpanMargin_records_the_access_and_stops_at_its_hidden_query()
        {
            int lnBefore = Db.Query("ldbo", Access).Rows.Count;
            string answer = Service.Call("getClientSpanMargin", "lcFromDate", "10/04/2026", "lnAngleselection", 1, "lcClientCode", "C3A001",
                "lcMenuName", "Span Margin", "lcBranchId", "HO", "p_sql", "C3|a|b|x|2026");
            Assert.StartsWith("01~Error In Method Call : ", answer);
            Assert.Equal(lnBefore + 1, Db.Query("ldbo", Access).Rows.Count);
        }
    }
}
