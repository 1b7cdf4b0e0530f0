using Xunit;

namespace Backend.Tests
{
    /// <summary>J8: deliveries. Firm B2, client B2C1.</summary>
    public class DeliveryJobTests
    {
        public DeliveryJobTests()
        {
            Db.Script("ldbo", "b2jobs.sql");
        }

        static object[] Delivery(string menu) => new object[] {
            "lcClientcode", "B2C1", "ldPoaDate", "02/04/2024", "lcFirmnumber", "B2", "lcFinancialYear", "2024-2025", "lcBranchId", "HO",
            "lcDataString", "Oracle", "lcMenuName", menu };

        static object[] Shortage(string menu) => new object[] {
            "lcClientCode", "B2C1", "tcScripfilter", "", "lcFirmNumber", "B2", "lcFinancialYear", "2024-2025", "lcBranchId", "HO",
            "lcDataString", "Oracle", "lcMenuName", menu };

        static object[] SnapShot(string filter) => new object[] {
            "p_UserId", "", "p_UserPass", "", "p_ConnectionString", "", "p_DataString", "", "p_TransactionDate", "02/04/2024", "ClientCode", "B2C1",
            "p_BranchCode", "HO", "ComputerName", "B2PC", "Includespan", false, "UseFoQuery", false, "p_Called", "M", "p_Type", "S", "p_sql", filter };

        [Fact]
        public void NetFinalDelivery_records_the_access_and_stops_at_the_hidden_delivery_query()
        {
            int before = StatementJobTests.Access("B2C1", "Net Final Delivery");
            Assert.Equal("", Service.Call("NetFinalDelivery", Delivery("Net Final Delivery")));
            Assert.Equal(before + 1, StatementJobTests.Access("B2C1", "Net Final Delivery"));
            // the status report reads the same query first; the service's catch answers for the PDF
            Assert.StartsWith("01~ Could not Generate PDF", Service.Call("getUltimateDelvStatus", Delivery("Ultimate Delivery")));
        }

        [Fact]
        public void Shortagedeliveries_answers_the_error_of_the_hidden_shortage_query()
        {
            Assert.StartsWith("Error : ", Service.Call("Shortagedeliveries", Shortage("Shortage Deliveries")));
            Assert.StartsWith("Error : ", Service.Call("Shortagedeliveries", Shortage("Shortage Deliveries PDF")));
        }

        [Fact]
        public void MoClientSnapShot_logs_in_to_the_risk_program_which_is_not_installed()
        {
            Assert.Equal("01~Client snap shot is not available: the Rakshak program is not installed",
                Service.Call("MoClientSnapShot", SnapShot("select 1 from dual|||B2|2024-2025")));
        }

        [Fact]
        public void MoClientSnapShot_refuses_a_filter_with_fewer_than_five_fields()
        {
            Assert.StartsWith("01~Index was outside the bounds of the array.", Service.Call("MoClientSnapShot", SnapShot("select 1 from dual|B2")));
        }
    }
}
