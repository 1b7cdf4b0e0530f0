using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// J15: buy-back offers. None of the three reaches its result (see README's Jobs table): the company list
    /// is a PL/SQL block the stand-in cannot run, the offer query is hidden (StringDecoder), and the save's clientlevel step
    /// reads another file layout. These tests hold where each stops.
    /// </summary>
    public class OfferJobTests
    {
        const string Firm = "D4F", Year = "2026", Branch = "HO", DataString = "127.0.0.1/loadmin";

        public OfferJobTests()
        {
            Db.Script("ldbo", "d4common.sql");
        }

        [Fact]
        public void setOfferForBuyMktInst_writes_the_request_file_and_stops_at_the_clientlevel_save()
        {
            string result = Service.Call("setOfferForBuyMktInst", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcPoaDate", "15/12/2026",
                "lcMenuName", "Offer For Buy", "lcDataString", DataString, "lcFinancialYear", Year, "lcBranchId", Branch,
                "lcData", "D4C1~D4S~DP1~IN300000~INE000D40001~D4 Scrip~HO~100~10~0~N");

            // each save writes its own OfferForBuy_<guid>.xml (table tblCstdTrdRq) and removes it after the update
            Assert.Empty(Directory.GetFiles(Site.Root, "OfferForBuy_*.xml"));
            // Clientlogin.setOfferforbuyupdate reads Source, Offer_sale_qty, ... which the file does not have
            Assert.Contains("Column 'Source' does not belong to table tblCstdTrdRq", result);
        }

        [Fact]
        public void getCompanyListable_stops_at_the_company_list_block_the_stand_in_cannot_run()
        {
            string result = Service.Call("getCompanyListable", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcMenuName", "Offer For Buy",
                "lcDataString", DataString, "lcFinancialYear", Year, "lcBranchId", Branch);

            // every marker bound and the block closed: MariaDB refuses the PL/SQL itself
            Assert.Contains("ORA-00900", result);
            Assert.Contains("'); End;", result);
        }
    }
}
