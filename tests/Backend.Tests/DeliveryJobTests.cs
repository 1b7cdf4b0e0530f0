/*
 * Tests the delivery calls for client B2C1 of firm B2. Most of these stop with an error at their
 * delivery or shortage query, so the tests pin down the answer given then and any side effect.
 * Only MoClientSnapShot runs through, on a snapshot that its own tests load into ldrakshak.
 */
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

        /// <summary>
        /// Builds the name-value pairs for the service; the menu name is the only part that varies
        /// between calls.
        /// </summary>
        static object[] Delivery(string menu) => new object[] {
            "lcClientcode", "B2C1", "ldPoaDate", "02/04/2024", "lcFirmnumber", "B2", "lcFinancialYear", "2024-2025", "lcBranchId", "HO",
            "lcDataString", "Oracle", "lcMenuName", menu };

        static object[] Shortage(string menu) => new object[] {
            "lcClientCode", "B2C1", "tcScripfilter", "", "lcFirmNumber", "B2", "lcFinancialYear", "2024-2025", "lcBranchId", "HO",
            "lcDataString", "Oracle", "lcMenuName", menu };

        /// <summary>
        /// p_sql carries "|"-separated fields. The calls below pass five of them, whose fourth and
        /// fifth hold B2 and 2024-2025.
        /// </summary>
        static object[] SnapShot(string filter, string client = "B2C1") => new object[] {
            "p_UserId", "", "p_UserPass", "", "p_ConnectionString", "", "p_DataString", "", "p_TransactionDate", "02/04/2024", "ClientCode", client,
            "p_BranchCode", "HO", "ComputerName", "B2PC", "Includespan", false, "UseFoQuery", false, "p_Called", "M", "p_Type", "S", "p_sql", filter };

        [Fact]
        public void NetFinalDelivery_records_the_access_and_stops_at_the_hidden_delivery_query()
        {
            // Access counts the access records for a client and menu. One more after the call
            // shows that the access was logged even though the answer is empty.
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
        public void MoClientSnapShot_computes_the_client_details_from_the_Rakshak_snapshot()
        {
            Db.Script("ldrakshak", "b2snapshot.sql");
            // The answer splits on "~": part 0 is the status, and later parts are tables as JSON.
            string[] parts = Service.Call("MoClientSnapShot", SnapShot("select 1 from dual|||B2|2024-2025")).Split('~');

            Assert.Equal("99", parts[0]);
            Assert.Contains("\"ISIN_x0020_Code\":\"INE000B2C011\"", parts[5]);   // table 3
            // clear balances -10000; stocks 3000 + 1000 + 2000, then today's 500; MtM 800, span 1000 + 200, adhoc 100, logical MtM 50
            Assert.Equal("{\"GT\":[{\"ClientCode\":\"B2C1\",\"FinBalance\":-10000.0,\"Stock\":6500.0,\"POA\":1,\"UtilOnNetMargin\":5.0,"
                + "\"UtilOnFinbalance\":8.0,\"Util\":2.73,\"NetMargin\":-16000.0,\"DematStocks\":2000.0,\"POAStocks\":1000.0,\"Collateral\":3000.0}]}", parts[8]);
        }

        [Fact]
        public void MoClientSnapShot_answers_the_refusal_for_a_client_without_a_snapshot()
        {
            Assert.Equal("01~No snap shot data for client B2C9 on 02/04/2024",
                Service.Call("MoClientSnapShot", SnapShot("select 1 from dual|||B2|2024-2025", "B2C9")));
        }

        [Fact]
        public void MoClientSnapShot_refuses_a_filter_with_fewer_than_five_fields()
        {
            // "select 1 from dual|B2" splits into only two fields, so reading the later ones runs
            // past the array. The exception text then comes back after "01~".
            Assert.StartsWith("01~Index was outside the bounds of the array.", Service.Call("MoClientSnapShot", SnapShot("select 1 from dual|B2")));
        }
    }
}
