/*
 * Calls the outstanding-position and notional profit-and-loss operations for client B2C1 of firm
 * B2 and checks how far each one gets. Netos and Global build the long name/value argument lists
 * once. Tests vary only the menu name and, for Global, the method type; the menu name both records
 * the access and selects the report variant (PDF, XLS or family). Access counts come from the
 * helper in StatementJobTests, so the two classes share that counting query.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J6: outstanding positions and notional P&amp;L. Firm B2, client B2C1.</summary>
    public class PositionJobTests
    {
        public PositionJobTests()
        {
            Db.Script("ldbo", "b2jobs.sql");
        }

        /// <summary>
        /// Start and end date are the same day, so the run covers exactly one day.
        /// </summary>
        static object[] Netos(string menu) => new object[] {
            "lnEntireExch", 1, "lcExchangecode", "", "lnEntireBookType", 0, "lcBookTypeCode", "", "lnStartSettlement", 0, "lnEndSettlement", 0,
            "ldStartdate", "02/04/2024", "ldEnddate", "02/04/2024", "lnIgnoreFirmnumber", 0, "lnAngleselection", 3, "lnDatasessionid", 0,
            "lcBackend", "", "lcDbfalias", "", "lcClientcode", "B2C1", "lcSubString", "", "lnIgnoreExchange", 0, "lcHavingfilter", "",
            "lcTransactionType", "", "lbIgnorebroughtfowrward", false, "lcFirmnumber", "B2", "lcFinancialYear", "2024-2025", "lcBranchId", "HO",
            "lcDataString", "Oracle", "lcMenuName", menu };

        /// <summary>
        /// Unlike Netos, the range opens on 01/04/2024, and the method type, charge selection, JSON
        /// output and product filter are extra arguments.
        /// </summary>
        static object[] Global(string method, string menu) => new object[] {
            "lnEntireExch", 1, "lcExchangecode", "", "lnEntireBookType", 0, "lcBookTypeCode", "", "lnStartSettlement", 0, "lnEndSettlement", 0,
            "ldStartdate", "01/04/2024", "ldEnddate", "02/04/2024", "lnIgnoreFirmnumber", 0, "lcMethodType", method, "lnDatasessionid", 0,
            "lcBackend", "", "lcDbfalias", "", "lcClientcode", "B2C1", "lcSubString", "", "lnIgnoreExchange", 0, "lcHavingfilter", "",
            "lcTransactionType", "", "lbIgnorebroughtfowrward", false, "lcChargeSelection", "", "lcFirmnumber", "B2", "lcFinancialYear", "2024-2025",
            "lcBranchId", "HO", "lcDataString", "Oracle", "lcMenuName", menu, "lcJasonOutput", "", "lcProductFilter", "" };

        [Fact]
        public void Netoutstandingposition_records_the_access_and_stops_at_the_hidden_position_query()
        {
            // the day's settlement (b2jobs.sql) gives the cash filter; Clientlogin.cashplusfonetoutstandingposition
            // then builds its query from StringDecoder texts (""), and String.Replace refuses an empty text
            int before = StatementJobTests.Access("B2C1", "LD Notional Cash Segment");
            // The access is recorded before the query fails, so the count below rises by one even
            // though the call answers with an error.
            Assert.StartsWith("Error : String cannot be of zero length.", Service.Call("Netoutstandingposition", Netos("LD Notional Cash Segment")));
            Assert.Equal(before + 1, StatementJobTests.Access("B2C1", "LD Notional Cash Segment"));
            // PDF: the service's own catch answers that it could not build the report
            Assert.StartsWith("01~ Could not Generate PDF", Service.Call("getNotionalProfitLoss", Netos("LD Notional Cash Segment PDF")));
        }

        [Fact]
        public void GlobalNetOutstandingPosition_answers_that_the_report_query_is_not_in_the_code()
        {
            // Only the prefix is fixed; the rest of the reply is the text of the exception raised
            // by the method call.
            Assert.StartsWith("01~Error In Method Call : ", Service.Call("GlobalNetOutstandingPosition", Global("Cumulative", "LD Global Cash Net Outstanding")));
            string costBasis = Service.Call("getGlobalOutstanding", Global("Cost-Basis", "LD Global Cash Net Outstanding XLS"));
            // The cost-basis variant stops at a different step, which its reply names, so the
            // check is by substring.
            Assert.Contains("geteachtranprofitloss cannot run", costBasis);
        }

        [Fact]
        public void GlobalNetOutstandingPosition_of_a_client_without_a_real_family_is_refused()
        {
            // B2C1 has no real-family mapping in the scripted data, so the Real Family menu is
            // refused before any report is built; the message is compared exactly, trailing space
            // included.
            Assert.Equal("01~No Real Family mapping for selected Client ",
                Service.Call("GlobalNetOutstandingPosition", Global("Cumulative", "Real Family Cash Net Outstanding")));
        }
    }
}
