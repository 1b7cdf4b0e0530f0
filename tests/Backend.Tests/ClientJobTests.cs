/*
 * Tests the product list and client bill calls through the service. Firm C3 is reloaded from
 * c3ld.sql before every test, and firm H8's vouchers are added only by the two tests that need
 * them. A success answer is "99~" followed by JSON whose rows sit under "GT"; a bill answer
 * carries further "~"-separated parts after its header.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J11: client master, products, bills. getClientMaster stops at Clientlogin.Clientmaster, whose query text
    /// comes from the hidden strings; the bill of a settlement stops at Clientlogin.getBilldata (no query text);
    /// JV and RE/PY vouchers reach their header and lines.
    /// </summary>
    public class ClientJobTests
    {
        public ClientJobTests()
        {
            Db.Script("ldbo", "c3ld.sql");
        }

        [Fact]
        public void getProductdetails_lists_the_firms_products_in_code_order()
        {
            // Product codes are numeric, so they print as 1.0 and 2.0. Matching the whole string
            // also fixes their code order.
            Assert.Equal("99~{\"GT\":[{\"NPRODUCTCODE\":1.0,\"CPRODUCTDESCRIPTION\":\"C3 Equity\"},{\"NPRODUCTCODE\":2.0,\"CPRODUCTDESCRIPTION\":\"C3 Derivatives\"}]}",
                Service.Call("getProductdetails", "lcFirmNumber", "C3", "lcFinancialYear", "2026", "lcBranchId", "HO", "lcDataString", "x"));
        }

        /// <summary>
        /// The client code is the firm plus A001, so H8 gives H8A001, the account asserted in the
        /// voucher lines. Voucher-only calls leave exchange, book type, settlement and date at
        /// their empty defaults.
        /// </summary>
        static string Bill(string firm, string voucher, string exchange = "", string booktype = "", int settlement = 0, string date = "") => Service.Call("getClientBill",
            "lcFirmNumber", firm, "lcUserName", "u", "lcPassword", "p", "lcDataString", "x", "lcFinancialYear", "2026", "lcBranchId", "HO",
            "lcClientCode", firm + "A001", "VoucherNumber", voucher, "Exchange", exchange, "Booktype", booktype, "Settlement", settlement, "TransactionDate", date,
            "tnProductcode", 1, "lcMenuName", "Bill");

        [Fact]
        public void getClientBill_of_an_unknown_journal_voucher_is_refused()
        {
            Assert.Equal("01~Voucher details does not exist", Bill("C3", "JVC3999"));
        }

        [Fact]
        public void getClientBill_of_a_settlement_bill_answers_why_it_cannot_be_made()
        {
            // This path answers with an "Error : " prefix rather than "01~", so only the prefix is
            // checked.
            Assert.StartsWith("Error : getBilldata cannot run", Bill("C3", "C3B001", "NSE", "RM", 2026090, "12/05/2026"));
        }

        [Fact]
        public void getClientBill_of_a_journal_voucher_returns_its_header_and_lines()
        {
            // Loaded on top of the constructor's c3ld.sql, so the H8 rows sit beside the C3 ones.
            Db.Script("ldbo", "h8bill.sql");
            string result = Bill("H8", "JVH8001");
            // The header part ends at the "~" that follows it. Fields without a value come back as
            // a single space, and a journal voucher has cash bank "0".
            Assert.StartsWith("99~{\"GT\":[{\"CBNUMBER\":\"JVH8001\",\"VOUCHERDATE\":\"12/05/2026\",\"BRANCHCODE\":\"HO\",\"EXCHANGE\":\"NSE\",\"BOOKTYPE\":\"RM\",\"SETTLEMENT\":\"2026090\",\"CPRODUCTDESCRIPTION\":\"H8 Equity\",\"CASHBANK\":\"0\",\"CHEQUE\":\" \",\"PAYMODE\":\" \",\"CPURPOSE\":\"997152\",\"NCASHBANKTYPE\":2}]}~", result);
            Assert.Contains("{\"ACCOUNTCODE\":\"H8A001\",\"ACCOUNTNAME\":\"H8 Client One\",\"DRCR\":\"D\",\"DRAMOUNT\":\"250\",\"CRAMOUNT\":\"0\"", result);
            Assert.Contains("{\"ACCOUNTCODE\":\"H8INC\",\"ACCOUNTNAME\":\"H8 Brokerage Income\",\"DRCR\":\"C\",\"DRAMOUNT\":\"0\",\"CRAMOUNT\":\"250\"", result);
        }

        [Fact]
        public void getClientBill_of_a_receipt_voucher_returns_its_lines_with_the_bank_name()
        {
            Db.Script("ldbo", "h8bill.sql");
            string result = Bill("H8", "REH8001");
            Assert.StartsWith("99~{\"GT\":[{\"CBNUMBER\":\"REH8001\",\"VOUCHERDATE\":\"14/05/2026\",\"BRANCHCODE\":\"HO\",\"EXCHANGE\":\"NSE\",\"BOOKTYPE\":\" \",\"SETTLEMENT\":\" \",\"CPRODUCTDESCRIPTION\":\"H8 Equity\",\"CASHBANK\":\"H8HDFC\",\"CHEQUE\":\"445566\",\"PAYMODE\":\"CHEQUE\",\"CPURPOSE\":\"H8 Margin money\",\"NCASHBANKTYPE\":2}]}~", result);
            // The line with a bank code gets the bank's name; the line without one still comes (outer join).
            Assert.Contains("\"CRAMOUNT\":\"1000\",\"CBANKCODE\":\"H8HDFC\"", result);
            Assert.Contains("\"CODE\":\"H8A001\",\"BANKNAME\":\"H8 HDFC Bank\"", result);
            // The suspense line has no bank, so its BANKNAME is present as null rather than
            // missing.
            Assert.Contains("\"CODE\":\"H8SUS\",\"BANKNAME\":null", result);
        }
    }
}
