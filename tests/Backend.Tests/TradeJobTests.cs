using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J9: trades. Both operations stop at Clientlogin.cashplusfotransaction, whose query text and status
    /// messages come from the hidden strings (empty here); only the access record before it is made.
    /// </summary>
    public class TradeJobTests
    {
        const string Access = "select * from tbloptionaccess where cfirmnumber = 'C3' and coperator = 'C3A001' and cmenuname = 'Derivatives Transaction for date : 10/04/2026'";

        public TradeJobTests()
        {
            Db.Script("ldbo", "c3ld.sql");
        }

        [Fact]
        public void displaytrades_records_the_access_under_the_menus_label_before_its_hidden_query()
        {
            int lnBefore = Db.Query("ldbo", Access).Rows.Count;
            try
            {
                Service.Call("displaytrades", "lcFirmNumber", "C3", "lnAngleSelection", 1, "lcTransactionDate", "10/04/2026", "lcClientcode", "C3A001",
                    "lcOrderType", "A", "lcBranchId", "HO", "lcFinancialYear", "2026", "lcDataString", "x", "lcMenuName", "Derivative Trades");
            }
            catch (ServiceFault)
            {
                // the hidden (empty) status of cashplusfotransaction breaks the caller's Substring(0, 2)
            }
            Assert.Equal(lnBefore + 1, Db.Query("ldbo", Access).Rows.Count);
        }
    }
}
