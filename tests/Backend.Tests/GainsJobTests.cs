/*
 * Drives the capital gains, portfolio, ageing and NBFC funding operations for client B2C1 of firm
 * B2 over 2024-2025, and checks how each call ends: with a 01 error answer, with a ServiceFault,
 * or with a message naming a query that cannot run. Four static builders return the alternating
 * name/value argument arrays, and each varies only the menu name, the charges flag or the date
 * argument. Two tests read StatementJobTests.Access before and after a call to show that the call
 * records exactly one access under its menu name.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J7: capital gains and portfolio. Firm B2, client B2C1.</summary>
    public class GainsJobTests
    {
        public GainsJobTests()
        {
            Db.Script("ldbo", "b2jobs.sql");
        }

        /// <summary>
        /// Arguments for getShortTermLongTerm. Only the menu name changes, and "Short Term PDF"
        /// sends the call down the PDF path, which faults instead of answering.
        /// </summary>
        static object[] ShortTerm(string menu) => new object[] {
            "lcFirmNumber", "B2", "ldStartdate", "01/04/2024", "ldEnddate", "31/03/2025", "lcIncludeCharges", "0", "lnAngleselection", 2,
            "lcClientcode", "B2C1", "lcBranchId", "HO", "lcFinancialYear", "2024-2025", "lcDataString", "Oracle", "lcMenuName", menu, "lnShowPendingTrades", 0 };

        /// <summary>
        /// Arguments for getShortLongDetails. The charges flag is passed as text, so a test can
        /// send the non-numeric "Y" as well as "1".
        /// </summary>
        static object[] ShortLong(string charges) => new object[] {
            "lcFirmNumber", "B2", "lcFinancialYear", "2024-2025", "lcBranchId", "HO", "lcClientcode", "B2C1", "lcLoginDate", "01/04/2024",
            "lcStartdate", "01/04/2024", "lcEnddate", "31/03/2025", "lcIncludeCharges", charges, "lcDataString", "Oracle", "lcMenuName", "Short Term", "lnShowPendingTrades", 0 };

        static object[] Portfolio(string menu) => new object[] {
            "lcFirmNumber", "B2", "ldStartdate", "01/04/2024", "ldEnddate", "31/03/2025", "ldFinancialStartDate", "01/04/2024", "lnAngleselection", 1,
            "lcClientcode", "B2C1", "lcBranchId", "HO", "lcFinancialYear", "2024-2025", "lcDataString", "Oracle", "lcMenuName", menu };

        /// <summary>
        /// Takes the name of the date argument, because getAgeingAcrossYear expects
        /// lcTransactionDate and getNBFCFuncding expects lcTodaysDate. Both get the same date,
        /// 01/04/2024.
        /// </summary>
        static object[] ByDate(string dateName) => new object[] {
            "lcFirmNumber", "B2", dateName, "01/04/2024", "lcClientcode", "B2C1", "lcBranchId", "HO", "lcFinancialYear", "2024-2025", "lcDataString", "Oracle" };

        [Fact]
        public void getShortTermLongTerm_answers_that_the_gains_query_is_not_in_the_code()
        {
            // Access count for B2C1 under this menu before the call. The count taken after the
            // call must be exactly one higher.
            int before = StatementJobTests.Access("B2C1", "Get Short Term/Long Term");
            Assert.Contains("geteachtranprofitloss cannot run", Service.Call("getShortTermLongTerm", ShortTerm("Short Term")));
            Assert.Equal(before + 1, StatementJobTests.Access("B2C1", "Get Short Term/Long Term"));
            Assert.Contains("geteachtranprofitloss cannot run", Service.Call("getShortLongDetails", ShortLong("1")));
            // PDF: the service reads the answer as the path of the gains XML file
            Assert.Throws<ServiceFault>(() => Service.Call("getShortTermLongTerm", ShortTerm("Short Term PDF")));
        }

        [Fact]
        public void getShortLongDetails_refuses_a_charges_flag_that_is_not_a_number()
        {
            // "Y" is rejected with a fault, not with a 01 answer, which is how the "1" in the
            // previous test reached the gains query at all.
            Assert.Throws<ServiceFault>(() => Service.Call("getShortLongDetails", ShortLong("Y")));
        }

        [Fact]
        public void getglobalportfolio_answers_that_the_portfolio_query_is_not_in_the_code()
        {
            Assert.StartsWith("01~Error In Method Call : ", Service.Call("getglobalportfolio", Portfolio("Portfolio")));
            Assert.Throws<ServiceFault>(() => Service.Call("getPortPercentage", Portfolio("Portfolio PDF")));
        }

        [Fact]
        public void getAgeingAcrossYear_reads_the_firm_ageing_flag_and_the_next_traded_day_and_stops_at_the_hidden_ageing_query()
        {
            string answer = Service.Call("getAgeingAcrossYear", ByDate("lcTransactionDate"));
            Assert.StartsWith("01~Error In Method Call : ", answer);
            // The error text names the ageing step, which shows that the firm flag and the
            // traded-day steps ran before it.
            Assert.Contains("Ageingacrossyear", answer);
        }

        [Fact]
        public void getNBFCFuncding_stops_at_the_hidden_clearing_query()
        {
            int before = StatementJobTests.Access("B2C1", "NBFC Funding - Funds Summary");
            Assert.StartsWith("01~Error In Method Call : ", Service.Call("getNBFCFuncding", ByDate("lcTodaysDate")));
            Assert.Equal(before + 1, StatementJobTests.Access("B2C1", "NBFC Funding - Funds Summary"));
        }
    }
}
