/*
 * Drives the pledge and demat-request operations for firm E5 against the ldbo database and checks
 * both the reply string and the rows left in tbldematdeliveryrequest. Every test starts from the
 * two scripts the constructor runs. Save fixes every argument except the request string, so the
 * tests differ only in that string or in a setup row changed beforehand.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J20: pledge and demat requests; of its operations only SaveDematdelrequest reaches its result (see README's Jobs table).</summary>
    public class PledgeJobTests
    {
        public PledgeJobTests()
        {
            // xUnit creates a fresh instance for each test, so these scripts run before every test
            // and each one starts from the scripted rows; the common script runs before the pledge
            // one.
            Db.Script("ldbo", "e5common.sql");
            Db.Script("ldbo", "e5pledge.sql");
        }

        static string Save(string requests)
        {
            return Service.Call("SaveDematdelrequest", "lcFirmNumber", "E5", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tcClientcode", "E5C040",
                "tdTransactiondate", "15/12/2025", "tcRequestupdatesting", requests);
        }

        [Fact]
        public void SaveDematdelrequest_saves_each_request_line()
        {
            // Each record reads token~client~scrip~beneficiary qty~requested qty~market
            // rate~DP~beneficiary DP id~DP~client DP id~remark~status~flag, and '|' separates the
            // records.
            Assert.Equal("99~Success", Save("1~E5C040~SCRIP1~100~10~55.5~CDSL~1200000000000001~CDSL~1200000000000002~first~pending~Yes|"
                                          + "2~E5C040~SCRIP2~50~5~20~NSDL~IN30000011111111~NSDL~IN30000022222222~second~pending~No"));
            var rows = Db.Query("ldbo", "SELECT ntokennumber, cfinancialyear, DATE_FORMAT(drequestdate, '%d/%m/%Y') AS requestdate, cclientcode, cscripcode, nbenqty, nrequestedqty, nmarketrate, "
                                      + "cbendpid, ccldpid, cmakerchequer, centrydoneby, cremark, cstatus, ninactive FROM tbldematdeliveryrequest WHERE cfirmnumber = 'E5' ORDER BY ntokennumber");
            Assert.Equal(2, rows.Rows.Count);
            // Tracing record 1: token 1 comes back as 1L, quantities 100 and 10 and rate 55.5 come
            // back as decimals, 'pending' is stored upper-cased, the maker-checker column reads N,
            // the entry user is loadmin rather than the client, and the closing Yes becomes
            // ninactive 0.
            Assert.Equal(new object[] { 1L, "2025", "15/12/2025", "E5C040", "SCRIP1", 100m, 10m, 55.5m, "1200000000000001", "1200000000000002", "N", "loadmin", "first", "PENDING", 0L },
                         rows.Rows[0].ItemArray);
            Assert.Equal("SCRIP2", rows.Rows[1]["cscripcode"]);
            // The closing No of record 2 becomes ninactive 1, the reverse of record 1.
            Assert.Equal(1L, rows.Rows[1]["ninactive"]);
        }

        [Fact]
        public void SaveDematdelrequest_after_the_cut_off_time_takes_the_next_trading_day()
        {
            // A cut-off of midnight means the current time is always past it, so the request date
            // has to move away from the transaction date passed in.
            Db.Exec("ldbo", "UPDATE tblsetupparameters SET cdelrequestendtime = '00:00:00' WHERE cfirmnumber = 'E5'");
            Assert.Equal("99~Success", Save("1~E5C040~SCRIP1~100~10~55.5~CDSL~1200000000000001~CDSL~1200000000000002~first~pending~Yes"));
            // The expected date comes from the database's own next-trade-date function applied to
            // today's date, not from the 15/12/2025 passed as the transaction date.
            Assert.Single(Db.Query("ldbo", "SELECT * FROM tbldematdeliveryrequest WHERE cfirmnumber = 'E5' AND drequestdate = fn_nexttradedate(DATE_FORMAT(SYSDATE(), '%d%b%Y'), 1, 0)").Rows);
        }

        [Fact]
        public void updatepoatomarginpledge_answers_the_failure_of_the_pledge_update()
        {
            // UpdatePoatoMarginPledge reads columns (isin, pledgedate, ...) that the holdings file it is given does not have
            Assert.StartsWith("01~Error : Cannot find column isin.", Service.Call("updatepoatomarginpledge", "lcFirmNumber", "E5", "lcFinancialYear", "2025", "lcBranchId", "HO",
                "lcDataString", "x", "tcPledgeeDpcode", "CDSL", "tcPledgeeDpid", "1200000000000009", "tcMarginreqfile", "E5C040~SCRIP1~INE000E50001~CDSL~1200000000000001~15/12/2025~10~100~E5 Scrip",
                "tcMachineIP", "", "tcEntryDoneAt", "", "tcClientcode", "E5C040"));
        }

        [Fact]
        public void SaveDematdelrequest_refuses_a_blank_request_string()
        {
            // A blank request string is refused before any insert, so the table stays empty.
            Assert.Equal("01~ Request string is blank ", Save(""));
            Assert.Empty(Db.Query("ldbo", "SELECT * FROM tbldematdeliveryrequest WHERE cfirmnumber = 'E5'").Rows);
        }
    }
}
