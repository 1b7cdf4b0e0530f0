/*
 * Tests the depository report operations by calling the service with alternating argument names
 * and values, against two databases that the constructor loads from scripts before each test. The
 * CDSL tests share the prefix built by Cdsl, and the NSDL tests share the prefix built by Nsdl. An
 * answer starting with "99~" carries either JSON rows or, when lbGeneratePdf is true, the name of
 * a written file. ReportFile then fetches that file over HTTP. An answer starting with "01~" is a
 * refusal.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J12: CDSL DP reports (belmera), J13: NSDL DP client-wise reports (dpnsdl).</summary>
    public class DpReportJobTests
    {
        /// <summary>
        /// Counted from 1, characters 3-8 of "C312345600000001" are "123456". The BO id used in the
        /// refusal test has "999999" in the same place, so the two ids differ only in that range.
        /// </summary>
        const string Boid = "C312345600000001";   // ndpid 123456 (characters 3-8) -> firm 33

        /// <summary>
        /// xUnit creates a new instance for every test, so both scripts run again before each test,
        /// including after a test that edits rows in the database.
        /// </summary>
        public DpReportJobTests()
        {
            Db.Script("belmera", "c3cdsl.sql");
            Db.Script("dpnsdl", "c3nsdl.sql");
        }

        /// <summary>The report file the service wrote into pdfReports (its answer names it "99~name"), as the site serves it.</summary>
        static string ReportFile(string answer)
        {
            // If the service answers a refusal, the test fails here with the answer text instead
            // of with a failed download.
            Assert.StartsWith("99~", answer);
            // Substring(3) drops the "99~" prefix. Resolving a relative path against Service.Url
            // replaces that address's last segment, so the file is looked up under pdfReports
            // beside the service address.
            using (var web = new WebClient()) return web.DownloadString(new Uri(new Uri(Service.Url), "pdfReports/" + answer.Substring(3)));
        }

        /// <summary>
        /// The login, password and firm 33 pairs always come first. The caller's pairs follow in
        /// the same order they were given.
        /// </summary>
        static object[] Cdsl(params object[] rest) =>
            new object[] { "p_LoginName", "belmera", "p_Password", "belmera", "p_nfirmnumber", 33 }.Concat(rest).ToArray();

        [Fact]
        public void GetHoldingDate_answers_the_last_holding_date_without_transactions()
        {
            Assert.Equal("99~31/03/2026", Service.Call("GetHoldingDate", Cdsl("p_cClientCode", Boid)));
        }

        [Fact]
        public void GetHoldingDate_of_a_firm_without_dates_is_refused()
        {
            // The BO id is the same one that succeeds with firm 33, so only the firm number
            // separates this refusal from the passing case.
            Assert.Equal("01~Date Not Found", Service.Call("GetHoldingDate",
                "p_LoginName", "belmera", "p_Password", "belmera", "p_nfirmnumber", 39, "p_cClientCode", Boid));
            // the holding report gets no market date from it: the service answers the error, not a format fault
            Assert.StartsWith("01~Error : ", Service.Call("GetClientHoldingReport", "p_LoginName", "belmera", "p_Password", "belmera", "p_nfirmnumber", 39,
                "p_cHoldingdate", "31/03/2026", "p_bShowValue", true, "p_cClientCode", Boid, "p_cFinancialyear", "2025", "lbGeneratePdf", false, "lcMenuName", "Holding"));
        }

        [Fact]
        public void GetClientHoldingReport_returns_the_valued_holding_and_writes_it_as_pdf_and_xls()
        {
            // All three calls below share these arguments. They differ only in the lbGeneratePdf
            // and lcMenuName pairs appended to the array.
            object[] args = Cdsl("p_cHoldingdate", "31/03/2026", "p_bShowValue", true, "p_cClientCode", Boid, "p_cFinancialyear", "2025");
            string rows = Service.Call("GetClientHoldingReport", args.Concat(new object[] { "lbGeneratePdf", false, "lcMenuName", "Holding" }).ToArray());
            Assert.StartsWith("99~ClHolding", rows);
            Assert.Contains("\"CISINCODE\":\"INEC30000001\"", rows);
            Assert.EndsWith("~2550", rows);                                  // 100 x 25.50

            // With lbGeneratePdf true, the answer holds a file name instead of rows, so it is
            // passed to ReportFile.
            string pdf = ReportFile(Service.Call("GetClientHoldingReport", args.Concat(new object[] { "lbGeneratePdf", true, "lcMenuName", "Holding" }).ToArray()));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains(Boid + " | C3 Holder One", pdf);
            Assert.Contains("C3 holding note", pdf);
            // Only the menu name differs from the PDF call, yet the file written now contains the
            // ISIN as text. The menu name therefore selects the output format.
            string xls = ReportFile(Service.Call("GetClientHoldingReport", args.Concat(new object[] { "lbGeneratePdf", true, "lcMenuName", "Holding xls" }).ToArray()));
            Assert.Contains("INEC30000001", xls);
        }

        [Fact]
        public void GetClientTransactionReport_returns_the_period_transactions_and_writes_them_as_pdf()
        {
            // Dates are written day/month/year, so this period covers March 2026.
            object[] args = Cdsl("p_cTransactionDateFrom", "01/03/2026", "p_cTransactionDateTo", "31/03/2026", "p_cClientCode", Boid, "p_cFinancialyear", "2025");
            string rows = Service.Call("GetClientTransactionReport", args.Concat(new object[] { "lbGeneratePdf", false, "lcMenuName", "Transaction" }).ToArray());
            Assert.StartsWith("99~ClientTran", rows);
            Assert.Contains("\"CCDSLDESCRIPTION\":\"C3 credit by transfer\"", rows);

            string pdf = ReportFile(Service.Call("GetClientTransactionReport", args.Concat(new object[] { "lbGeneratePdf", true, "lcMenuName", "Transaction" }).ToArray()));
            Assert.Contains("C3 credit by transfer", pdf);
        }

        [Fact]
        public void GetCDSLFinancialStatement_returns_the_ledger_with_opening_and_running_balance_and_writes_xls()
        {
            object[] args = Cdsl("p_cTransactionDateFrom", "01/03/2026", "p_cTransactionDateTo", "31/03/2026", "p_cClientCode", Boid, "p_cFinancialyear", "2025");
            string rows = Service.Call("GetCDSLFinancialStatement", args.Concat(new object[] { "lbGeneratePdf", false, "lcMenuName", "Ledger" }).ToArray());
            Assert.StartsWith("99~ClientFin", rows);
            Assert.Contains("\"CLEDGERNARRATION\":\"Opening Balance\"", rows);
            // Each balance is text with a Dr or Cr suffix in place of a sign, so the balance is
            // matched as a string.
            Assert.Contains("\"CBALANCE\":\"50.00 Dr\"", rows);
            Assert.Contains("\"CBALANCE\":\"150.00 Cr\"", rows);

            string xls = ReportFile(Service.Call("GetCDSLFinancialStatement", args.Concat(new object[] { "lbGeneratePdf", true, "lcMenuName", "Ledger xls" }).ToArray()));
            Assert.Contains("C3 receipt", xls);
        }

        [Fact]
        public void CDSL_reports_refuse_a_BO_id_of_no_company()
        {
            // The lbGeneratePdf and lcMenuName pairs are part of this one array, so the same
            // arguments are sent unchanged to both operations below.
            object[] args = Cdsl("p_cTransactionDateFrom", "01/03/2026", "p_cTransactionDateTo", "31/03/2026", "p_cClientCode", "C399999900000001",
                "p_cFinancialyear", "2025", "lbGeneratePdf", false, "lcMenuName", "Ledger");
            Assert.Equal("01~Date Not Found", Service.Call("GetCDSLFinancialStatement", args));
            Assert.Equal("01~Date Not Found", Service.Call("GetClientTransactionReport", args));
        }

        [Fact]
        public void CDSL_reports_of_a_firm_without_a_company_logo_are_written_as_pdf()
        {
            // This change applies only to firm 33. The constructor's script run before the next
            // test is what brings the firm's row back from the script.
            Db.Exec("belmera", "update tblcompany set bcompanylogo = null where nfirmnumber = 33");
            // The transaction and ledger calls share this period array. The holding call builds
            // its own arguments because it takes a holding date instead of a transaction range.
            object[] period = Cdsl("p_cTransactionDateFrom", "01/03/2026", "p_cTransactionDateTo", "31/03/2026", "p_cClientCode", Boid, "p_cFinancialyear", "2025",
                "lbGeneratePdf", true, "lcMenuName", "Pdf");
            Assert.Contains("C3 holding note", ReportFile(Service.Call("GetClientHoldingReport", Cdsl("p_cHoldingdate", "31/03/2026", "p_bShowValue", true,
                "p_cClientCode", Boid, "p_cFinancialyear", "2025", "lbGeneratePdf", true, "lcMenuName", "Holding"))));
            Assert.Contains("C3 credit by transfer", ReportFile(Service.Call("GetClientTransactionReport", period)));
            Assert.Contains("C3 receipt", ReportFile(Service.Call("GetCDSLFinancialStatement", period)));
        }

        /// <summary>
        /// This overload names the two dates as the transaction range. The other overload lets a
        /// caller pass different date pairs, as the holding test does.
        /// </summary>
        static object[] Nsdl(string from, string to, params object[] rest) =>
            Nsdl(new object[] { "p_FromTransactionDate", from, "p_ToTransactionDate", to }, rest);

        /// <summary>
        /// The client range runs from C3000001 to C3000001, so only that one client is asked for.
        /// The DoesNotContain checks for C3000002 depend on this range.
        /// </summary>
        static object[] Nsdl(object[] dates, object[] rest) =>
            new object[] { "p_UserName", "dpnsdl", "p_Password", "dpnsdl", "p_DataString", "NSDLDB" }.Concat(dates).Concat(new object[] {
                "p_EntireClient", false, "p_BranchCode", "",
                "p_FromFamilyCode", "", "p_ToFamilyCode", "", "p_GroupCode", "", "p_UDSClientId", "", "p_FromClientName", "", "p_ToClientName", "",
                "p_FromClientCode", "C3000001", "p_ToClientCode", "C3000001", "p_FirmNumber", 33, "p_SortOrder", 0, "p_FinYear", "2025",
                "p_FiredFrom", "Mobile" }).Concat(rest).ToArray();

        [Fact]
        public void ClientWiseHolding_values_the_nsdl_holding_at_the_rate_of_the_day_before()
        {
            // This call uses the overload that takes a dates array, because the holding operation
            // takes a holding date and closing-date pairs instead of a transaction range.
            string rows = Service.Call("ClientWiseHolding", Nsdl(new object[] { "p_HoldingDate", "31/03/2026", "p_ClosingDate", "", "p_IsClosingDate", false },
                new object[] { "p_Ledgerbal", false, "p_NoHolding", false, "p_ReportOption", "" }));
            Assert.StartsWith("99~ClHolding", rows);
            Assert.Contains("\"CISINCODE\":\"INEC30000001\"", rows);
            // The holding date is 31/03, but the rate used is 12.5 from 30/03: 40 × 12.5 = 500.
            Assert.Contains("\"NRATE\":12.5000,\"NAMT\":500.", rows);              // 40 x the rate of 30/03
            Assert.DoesNotContain("C3000002", rows);
        }

        [Fact]
        public void ClientWiseTransaction_returns_the_nsdl_transactions_of_the_period()
        {
            string rows = Service.Call("ClientWiseTransaction", Nsdl("01/03/2026", "31/03/2026",
                "p_IsLedgerBalance", false, "p_UnBilledClient", false, "p_OmitTransaction", false, "p_ReportOption", ""));
            Assert.StartsWith("99~ClientTran", rows);
            Assert.Contains("\"CTRANSACTIONNO\":\"C3T1\"", rows);
            Assert.DoesNotContain("C3000002", rows);
        }

        [Fact]
        public void ClientWiseLedger_returns_the_nsdl_ledger_with_its_opening_balance()
        {
            string rows = Service.Call("ClientWiseLedger", Nsdl("01/03/2026", "31/03/2026"));
            Assert.StartsWith("99~ClLedger", rows);
            Assert.Contains("\"CNARRATION\":\"Opening Balance\"", rows);
            Assert.Contains("\"NBALANCE\":70", rows);                         // -30 opening + 100 receipt
        }
    }
}
