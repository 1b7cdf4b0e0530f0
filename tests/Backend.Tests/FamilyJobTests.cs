/*
 * Checks three real-family operations against fixture data for firm E5: a client's family log
 * listing, a fixed two-entry menu, and a balance request that is refused. xUnit builds a new
 * instance for each test, so the constructor's two scripts run before every test, the common one
 * first. Each call passes the operation name and then alternating argument names and values.
 * Answers are strings led by a status code: 99 on success and 01 on refusal.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J19: real family (getRealFamilyBalance, getRealFamilymenu, getRealfamilyclientlist).</summary>
    public class FamilyJobTests
    {
        public FamilyJobTests()
        {
            Db.Script("ldbo", "e5common.sql");
            Db.Script("ldbo", "e5family.sql");
        }

        [Fact]
        public void GetRealfamilyclientlist_lists_the_clients_family_log_rows()
        {
            string result = Service.Call("getRealfamilyclientlist", "lcFirmNumber", "E5", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tcClientcode", "E5C030", "tnAngleselection", 1);
            Assert.Equal("99~{\"GT\":[{\"APPL_NAME\":\"FAMILY\",\"REFERENCE1\":\"E5C030/FAMILY\",\"REFERENCE2\":\"UCI1\",\"REFERENCE3\":\"linked to family E5FAM\",\"UPDT_TIMESTAMP\":\"2025-04-01T10:00:00\"}]}", result);
        }

        [Fact]
        public void GetRealFamilymenu_lists_the_menu()
        {
            // The menu operation takes no arguments, and its two entries come back joined by a
            // pipe.
            Assert.Equal("99~Cost-Basis|Cost-Basis Include Charges", Service.Call("getRealFamilymenu"));
        }

        [Fact]
        public void GetRealFamilyBalance_refuses_a_client_without_a_family_mapping()
        {
            string result = Service.Call("getRealFamilyBalance", "lcFirmNumber", "E5", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tcClientcode", "E5C031",
                "tcEnddate", "31/03/2026", "tnAngleselection", 1, "tnIncludemarginaccount", 0, "tnEntireexchange", 1, "tcExchangecode", "", "tnEntireproduct", 1);
            Assert.Equal("01~No Real Family mapping for selected Client ", result);
        }
    }
}
