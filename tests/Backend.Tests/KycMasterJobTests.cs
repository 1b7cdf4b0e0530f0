/*
 * Tests the KYC master lookups for firm F6, with rows loaded from f6masters.sql before each test.
 * Lookup sends the firm, year, branch and data-string pairs, followed by each operation's own
 * pairs. An answer is "99~" followed by a JSON object whose "GT" holds the rows, and "GT" is null
 * when no row matches. The penny-drop test also reads the service's connection log to check that
 * the call writes nothing there.
 */
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J22: KYC masters (EKyc lookups behind Initconnection; firm F6, data/f6masters.sql).</summary>
    public class KycMasterJobTests
    {
        public KycMasterJobTests()
        {
            Db.Script("ldbo", "f6masters.sql");
        }

        /// <summary>
        /// Returns the raw service answer. The fixed pairs come first and the caller's pairs after
        /// them.
        /// </summary>
        static string Lookup(string operation, params object[] more)
        {
            var args = new object[] { "lcFirmNumber", "F6", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcDataString", "x" };
            var all = new object[args.Length + more.Length];
            args.CopyTo(all, 0);
            more.CopyTo(all, args.Length);
            return Service.Call(operation, all);
        }

        [Fact]
        public void Bank_and_IFSC_masters_are_filtered_by_their_argument()
        {
            Assert.Equal("99~{\"GT\":[{\"MMID\":\"F6B2\",\"CONSNAME\":\"F6 SECOND BANK\",\"MICR_CODE\":\"400001002\",\"BANKALLOWFLAG\":\"Y\"}]}",
                Lookup("getBankmasterdetails", "tcBankcode", "F6B2"));
            // An empty bank code applies no code filter, but banks whose allow flag is 'N' are
            // still left out.
            string all = Lookup("getBankmasterdetails", "tcBankcode", "");
            Assert.Contains("F6 FIRST BANK", all);
            Assert.Contains("F6 SECOND BANK", all);
            Assert.DoesNotContain("F6 BARRED BANK", all);   // bankallowflag 'N'

            string ifsc = Lookup("getIFSCmaster", "tcIfsccode", "F6DF0000001");
            Assert.StartsWith("99~", ifsc);
            Assert.Contains("\"BANKCODE\":\"HDFC\",\"IFSCCODE\":\"F6DF0000001\",\"BANKNAME\":\"F6 HDFC BANK\",\"SERVICETYPE\":\"Service Branch\"", ifsc);
            Assert.Contains("\"ADD1\":\"MG ROAD FORT MUMBAI MAIN\"", ifsc);
            Assert.DoesNotContain("F6NB0000002", ifsc);
        }

        [Fact]
        public void An_unknown_IFSC_code_gives_no_rows()
        {
            // When no row is found, the answer holds null, not an empty array.
            Assert.Equal("99~{\"GT\":null}", Lookup("getIFSCmaster", "tcIfsccode", "F6XX0000009"));
        }

        [Fact]
        public void A_branch_whose_city_code_has_no_city_row_is_found_by_its_IFSC_code()
        {
            // The city code 'F6C9' in this row has no matching city row, so the IFSC lookup must
            // still return the branch without a city match.
            Db.Exec("ldbo", "insert into ldbo.wtbnk (bnk_cd, bnk_nm, bnk_typ, ben_add61, ben_add41, ben_add51) values ('129', 'F6 HDFC BANK', '1', 'F6DF0000003', 'F6C9', 'F6S1')");
            Assert.Contains("\"IFSCCODE\":\"F6DF0000003\"", Lookup("getIFSCmaster", "tcIfsccode", "F6DF0000003"));
        }

        [Fact]
        public void DP_master_lists_the_firms_DPs_with_their_depository()
        {
            string dp = Lookup("getDPMaster");
            // The depository type is serialized as a decimal number, so the expected text must
            // contain "2.0" and "1.0", not "2" and "1".
            Assert.Contains("{\"ASMDPTYPE\":2.0,\"DEPOSITORYPARTICIPANT\":\"F6000001\",\"DPNAME\":\"F6 CDSL DP\"", dp);
            Assert.Contains("{\"ASMDPTYPE\":1.0,\"DEPOSITORYPARTICIPANT\":\"IN600002\",\"DPNAME\":\"F6 NSDL DP\"", dp);
        }

        [Fact]
        public void Kyc_lookups_list_only_active_entries()
        {
            string proof = Lookup("getKraAddressProof");
            Assert.Contains("\"ADDRESSPROOFTYPECODE\":\"F601\",\"ADDRESSPROOFTYPE\":\"F6 PASSPORT\"", proof);
            Assert.DoesNotContain("F6 RATION CARD", proof);

            string nationality = Lookup("getNationality");
            Assert.Contains("{\"STATUSCODE\":\"F601\",\"NATIONALITY\":\"F6 INDIAN\"}", nationality);
            Assert.DoesNotContain("\"F602\"", nationality);   // 'NIL' is left out

            string residential = Lookup("getResidentialstatus");
            Assert.Contains("\"RESIDENTIALSTATUSCODE\":\"F601\",\"RESIDENTIALSTATUS\":\"F6 RESIDENT INDIVIDUAL\"", residential);
            Assert.DoesNotContain("F6 NON RESIDENT", residential);
        }

        [Fact]
        public void Occupation_is_filtered_by_its_code()
        {
            string one = Lookup("getKraOccupation", "tcOccupation", "F602");
            Assert.StartsWith("99~{\"GT\":[{\"OCCPID\":\"F602\",\"OCCPTYPE\":\"F6 BUSINESS\"", one);
            Assert.DoesNotContain("F6 SALARIED", one);
            string all = Lookup("getKraOccupation", "tcOccupation", "");
            Assert.Contains("F6 SALARIED", all);
            Assert.Contains("F6 BUSINESS", all);
        }

        [Fact]
        public void getbankresponce_takes_the_firms_penny_drop_provider()
        {
            // EKYC with NSDL goes to the NSDL penny drop, which stops at the hidden entry code of its address (no rows);
            // the Digio path would read columns getDigiodetails does not give and log the failure
            string log = Path.Combine(Site.Root, "TempError", "connectionLog.Txt");
            // Only the log text written after this point is checked. If no log exists yet, the
            // check starts at 0.
            int before = File.Exists(log) ? File.ReadAllText(log).Length : 0;
            Assert.Equal("99~{\"GT\":null}", Service.Call("getbankresponce", "lcFirmNumber", "F6", "lcFinancialYear", "2025", "lcBranchId", "HO", "lcClientCode", "F6C001",
                "lcDataString", "x", "tcBankacnumber", "50100001", "tcIfsccode", "F6DF0000001"));
            // The text is cut at the length recorded before the call, so older log entries for
            // this operation do not fail the test.
            Assert.DoesNotContain("getbankresponce", File.Exists(log) ? File.ReadAllText(log).Substring(before) : "");
        }

        [Fact]
        public void City_state_and_country_masters()
        {
            // The country is sent in lower case and the state with spaces around it, yet both
            // Maharashtra cities come back. Matching here therefore ignores case and outer spaces.
            Assert.Equal("99~{\"GT\":[{\"CITYNAME\":\"F6 MUMBAI\",\"STATENAME\":\"F6 MAHARASHTRA\"},{\"CITYNAME\":\"F6 PUNE\",\"STATENAME\":\"F6 MAHARASHTRA\"}]}",
                Lookup("getCitymasterdetails", "tcCountry", "f6 india", "tcState", " f6 maharashtra "));
            Assert.Equal("99~{\"GT\":[{\"COUNTRYCODE\":\"F6IN\",\"STATUS\":\"A\"}]}", Lookup("getCountrymasterdetails"));
            // the states of the one active country, whatever country is asked for
            Assert.Equal("99~{\"GT\":[{\"COUNTRYCODE\":\"F6IN\",\"DESCRIPTION\":\"F6 GOA\",\"STATUS\":\"A\"},{\"COUNTRYCODE\":\"F6IN\",\"DESCRIPTION\":\"F6 MAHARASHTRA\",\"STATUS\":\"A\"}]}",
                Lookup("getStatemasterdetails", "tcCountry", "F6NP"));
        }
    }
}
