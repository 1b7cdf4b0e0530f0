using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J11: client master, products, bills. getClientMaster stops at Clientlogin.Clientmaster, whose query text
    /// comes from the hidden strings; the bill of a settlement stops at Clientlogin.getBilldata (no query text).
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
            Assert.Equal("99~{\"GT\":[{\"NPRODUCTCODE\":1.0,\"CPRODUCTDESCRIPTION\":\"C3 Equity\"},{\"NPRODUCTCODE\":2.0,\"CPRODUCTDESCRIPTION\":\"C3 Derivatives\"}]}",
                Service.Call("getProductdetails", "lcFirmNumber", "C3", "lcFinancialYear", "2026", "lcBranchId", "HO", "lcDataString", "x"));
        }

        [Fact]
        public void getClientBill_of_an_unknown_journal_voucher_is_refused()
        {
            Assert.Equal("01~Voucher details does not exist", Service.Call("getClientBill",
                "lcFirmNumber", "C3", "lcUserName", "u", "lcPassword", "p", "lcDataString", "x", "lcFinancialYear", "2026", "lcBranchId", "HO",
                "lcClientCode", "C3A001", "VoucherNumber", "JVC3999", "Exchange", "", "Booktype", "", "Settlement", 0, "TransactionDate", "",
                "tnProductcode", 1, "lcMenuName", "Bill"));
        }
    }
}
