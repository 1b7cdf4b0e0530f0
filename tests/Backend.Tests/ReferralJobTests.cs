/*
 * Exercises the referral operations of firm E5: saving a referral for client E5C020, reading it
 * back with its count, and listing the product choices. Update fixes everything except the name
 * and mobile number, the two fields the refusals test. The save writes sy_referral_dtl and
 * getreferraldetails then counts it in CREFERRALCNT, so the first test has to save before it
 * reads.
 */
using Xunit;

namespace Backend.Tests
{
    /// <summary>J23: referral (getUpdatereferraldetails, getreferraldetails, getReferralinterestedin).</summary>
    public class ReferralJobTests
    {
        public ReferralJobTests()
        {
            Db.Script("ldbo", "e5common.sql");
            Db.Script("ldbo", "e5referral.sql");
        }

        static string Update(string name, string mobile)
        {
            return Service.Call("getUpdatereferraldetails", "lcFirmNumber", "E5", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tcClientcode", "E5C020",
                "tcReferralname", name, "tcMobilenumber", mobile, "tcInterestedin", "Mutual Fund", "tnChooseyourrewards", 2);
        }

        [Fact]
        public void GetUpdatereferraldetails_saves_the_referral_and_getreferraldetails_counts_it()
        {
            // The service spells its reply "Seccess", and it is matched exactly.
            Assert.Equal("99~Seccess", Update("New Friend", "9888800001"));
            var saved = Db.Query("ldbo", "SELECT creferralname, cmobileno, cinterestedin, cchooseyourrewards, crefclientcode FROM sy_referral_dtl WHERE cfirm = 'E5'");
            Assert.Single(saved.Rows);
            // The rewards choice passed as the integer 2 is stored as the string "2", and the
            // referring client is stored in crefclientcode.
            Assert.Equal(new object[] { "New Friend", "9888800001", "Mutual Fund", "2", "E5C020" }, saved.Rows[0].ItemArray);

            string result = Service.Call("getreferraldetails", "lcFirmNumber", "E5", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x", "tcClientcode", "E5C020");
            // CREFERRALCNT is the decimal 1.0 rendered in JSON, matching the one referral saved
            // above.
            Assert.Equal("99~{\"GT\":[{\"CACCODE\":\"E5C020\",\"CACCNAME\":\"E5 Referrer\",\"CMOBILE\":\"9999900020\",\"CDISTNAME\":\"Pune\",\"CTALUKANAME\":\"Haveli\",\"CVILLAGENAME\":\"Wagholi\",\"CREFERRALCNT\":1.0,\"CAPPTYPES\":\"MOBILE\"}]}", result);
        }

        [Fact]
        public void GetUpdatereferraldetails_refuses_an_empty_name_and_a_registered_mobile()
        {
            Assert.Equal("01~Please Enter The Correct Name", Update("", "9888800001"));
            // The scripted data already registers 9999900021, so the number is refused even with a
            // valid name.
            Assert.Equal("01~Following Mobile Number 9999900021 is already Register kindly enter different number", Update("Billing Mobile", "9999900021"));
            // Neither refusal writes a row.
            Assert.Empty(Db.Query("ldbo", "SELECT * FROM sy_referral_dtl WHERE cfirm = 'E5'").Rows);
        }

        [Fact]
        public void GetReferralinterestedin_lists_the_products()
        {
            // Takes no arguments; the product list is '|'-separated and compared in order.
            Assert.Equal("99~Trading and Demat A/c|Mutual Fund|SubBrokership|Insurance|Real Estate Advisory|Financing", Service.Call("getReferralinterestedin"));
        }
    }
}
