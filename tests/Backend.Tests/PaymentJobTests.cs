/*
 * Tests the payment operations for client D4C1 of firm D4F: bank and gateway lookups, order
 * creation, receipt booking and payment requests. The constructor reruns d4common.sql and
 * d4payments.sql before every fact. Replies are split on '~' and checked part by part, and the
 * JSON parts use a {"GT":[...]} shape. The order tests answer the service's IFSC lookups from an
 * HttpSink on a fixed local address. The receipt tests read the limit file that the FT limit call
 * leaves under App_Data/FTApi, and the payment-request test finds its XML file in the Download
 * folder.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J16: payments (client D4C1 of firm D4F, its banks, the payment gateway row of the firm).</summary>
    public class PaymentJobTests
    {
        /// <summary>
        /// DataString is passed as lcDataString on every call. Year and Branch fill the
        /// financial-year and branch arguments, except for SetReceiptEntry, which books under
        /// branch D4B.
        /// </summary>
        const string Firm = "D4F", Year = "2026", Branch = "HO", DataString = "127.0.0.1/loadmin";

        public PaymentJobTests()
        {
            Db.Script("ldbo", "d4common.sql");
            Db.Script("ldbo", "d4payments.sql");
        }

        [Fact]
        public void getClientBankDetails_returns_banks_profile_pay_modes_and_firm_banks()
        {
            // The dates are passed as dd/MM/yyyy strings, and the reply splits into six '~' parts,
            // indexed 0 to 5 below.
            string[] parts = Service.Call("getClientBankDetails", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch,
                "lcClientcode", "D4C1", "lcLoginDate", "15/12/2026", "lcStartdate", "01/04/2026", "lcEnddate", "31/03/2027",
                "lcDataString", DataString).Split('~');

            Assert.Equal("99", parts[0]);
            Assert.Contains("\"BANKACCOUNTNUMBER\":\"50100111\",\"CIFSCCODE\":\"\",\"OOWNCODE\":\"D4C1\",\"CNT\":2.0", parts[1]);  // in both bank tables
            Assert.Contains("\"BANKCODE\":\"ICIC\"", parts[1]);
            Assert.Equal("", parts[2]);   // payment requests: Clientlogin.Paymentrequest's query is hidden (StringDecoder)
            Assert.Contains("\"CTERMCODE\":\"D4T1\"", parts[3]);
            Assert.Contains("\"EMAIL\":\"d4c1@localhost\"", parts[3]);
            Assert.Contains("\"STR1\":\"D4 NEFT\"", parts[4]);
            // The last part is compared whole, so it must list the firm's one bank code and
            // nothing else.
            Assert.Equal("{\"GT\":[{\"CBANKCODE\":\"D4BANK\"}]}", parts[5]);
        }

        [Fact]
        public void getPayClientBankDetails_returns_banks_gateway_and_contact()
        {
            string[] parts = Service.Call("getPayClientBankDetails", "tcClientcode", "D4C1", "lcFirmnumber", Firm, "lcFinancialYear", Year,
                "lcBranchId", Branch, "lcDataString", DataString, "Dummy", "1").Split('~');

            Assert.Equal("99", parts[0]);
            Assert.Contains("\"BANKCODE\":\"HDFC\"", parts[1]);
            Assert.Contains("\"CATOMBANKCODE\":\"ATOM01\"", parts[1]);
            // Only the length of this part is fixed by the test: 32 characters.
            Assert.Equal(32, parts[2].Length);
            Assert.Contains("\"CMERCHANTID\":\"D4MERCH\"", parts[3]);
            Assert.Equal("d4c1@localhost", parts[4]);
            Assert.Equal("9000000004", parts[5]);
        }

        [Fact]
        public void getRazorPayDetails_returns_banks_gateway_contact_and_modes()
        {
            string result = Service.Call("getRazorPayDetails", "tcClientcode", "D4C1", "lcFirmnumber", Firm, "lcFinancialYear", Year,
                "lcBranchId", Branch, "lcDataString", DataString);

            // Returns the same kind of data as one string, so it is checked by its prefix, one
            // inner value and its suffix. The last field lists the pay modes separated by '|'.
            Assert.StartsWith("99~{\"GT\":[{\"BANKCODE\":\"HDFC\"", result);
            Assert.Contains("\"BANKCODE\":\"ICIC\"", result);   // the bank found only in clientbank
            Assert.EndsWith("~{\"GT\":[{\"CFIRMNUMBER\":\"D4F\",\"CMERCHANTID\":\"D4MERCH\"}]}~d4c1@localhost~9000000004~UPI|Net Banking", result);
        }

        [Fact]
        public void getOrderId_creates_an_unpaid_order_and_records_it()
        {
            // The sink listens on a fixed address under /d4razor/, which is where the service's
            // IFSC lookup is expected to call. It answers every request with the same bank and
            // IFSC.
            using (var ifsc = new HttpSink("http://127.0.0.1:18484/d4razor/", request => "{\"BANK\":\"HDFC Bank\",\"IFSC\":\"HDFC0000001\"}"))
            {
                string[] parts = CallGetOrderId("HDFC0000001").Split('~');

                Assert.Equal("99", parts[0]);
                Assert.StartsWith("order_", parts[1]);
                Assert.Equal("rzp_test_d4key", parts[2]);
                Assert.Equal("clientcode", parts[3]);
                // Single() fails unless exactly one lookup was made, so an IFSC that is found on
                // the first path causes no second request.
                Assert.Equal("/d4razor/tpv1", ifsc.Requests.Single().Path);
                DataTable row = Db.Query("ldbo", "select corderstatus, namount, cifsccode from tblclrecorders where cfirmnumber = 'D4F' and corderid = @p0", parts[1]);
                Assert.Equal("Initiated", row.Rows[0]["corderstatus"]);
                // The amount is sent as the long 150000 and is stored and read back as the decimal
                // 150000m.
                Assert.Equal(150000m, row.Rows[0]["namount"]);
            }
        }

        [Fact]
        public void getOrderId_refuses_an_IFSC_the_lookup_does_not_know()
        {
            using (new HttpSink("http://127.0.0.1:18484/d4razor/", request => "{\"BANK\":\"HDFC Bank\",\"IFSC\":\"HDFC0000001\"}"))
            {
                // The lookup answers with HDFC0000001, which does not match the SBIN0000009 that
                // was asked for, so the order is refused and the requested code is named in the
                // reply.
                Assert.StartsWith("01~Invalid IFSC Code : SBIN0000009", CallGetOrderId("SBIN0000009"));
            }
        }

        [Fact]
        public void getOrderId_asks_the_second_key_when_the_first_lookup_lacks_the_bank()
        {
            // The first path answers "{}" with no BANK field, so the service asks the second path,
            // which answers with the IFSC only. The order still goes through, and the two request
            // paths are checked in that order.
            using (var ifsc = new HttpSink("http://127.0.0.1:18484/d4razor/", request => request.Path == "/d4razor/tpv2" ? "{\"IFSC\":\"HDFC0000001\"}" : "{}"))
            {
                Assert.StartsWith("99~order_", CallGetOrderId("HDFC0000001", "netbanking"));
                Assert.Equal(new[] { "/d4razor/tpv1", "/d4razor/tpv2" }, ifsc.Requests.Select(r => r.Path));
            }
        }

        /// <summary>
        /// The payment method defaults to UPI, and lnAmount is passed as a long.
        /// </summary>
        static string CallGetOrderId(string ifsc, string method = "UPI")
        {
            return Service.Call("getOrderId", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcBranchId", Branch, "lcFinancialYear", Year,
                "lcBankName", "HDFC Bank", "lcIFSCCode", ifsc, "lcAccountNo", "50100111", "lcAccountName", "D4 Client", "lnAmount", 150000L,
                "lcPaymentMethod", method, "lcMerchantId", "D4MERCH", "lcDataString", DataString);
        }

        /// <summary>
        /// One limit file per client code, under the site root.
        /// </summary>
        static readonly string FtLimit = Path.Combine(Site.Root, "App_Data", "FTApi", "D4C1.txt");

        static string CallSetReceiptEntry()
        {
            // Deleting the file first means a file left by an earlier run cannot satisfy the later
            // checks, and it lets the refusal test show that no file was written.
            File.Delete(FtLimit);
            return Service.Call("SetReceiptEntry", "ClientCode", "D4C1", "Exchange", "N", "BankTranId", "BT4", "Bankcode", "HDFC",
                "AccountNo", "50100111", "AccountType", "SB", "Amount", 1500.0, "lcFirmnumber", Firm, "lcFinancialYear", Year,
                "lcBranchId", "D4B", "lcDataString", DataString, "AtomBankTranId", "ABT4", "AtomMerchId", "AM4");
        }

        [Fact]
        public void SetReceiptEntry_books_the_voucher_and_sets_the_limit_in_the_FT_API()
        {
            Assert.Equal("99~RED4   0000001", CallSetReceiptEntry());   // RE + the gateway row's voucher series D4
            DataTable voucher = Db.Query("ldbo", "select ccashbankmain, ccashbankdetail from tblcashbankvoucher where cfirmnumber = 'D4F' and cvouchernumber = 'RED4   0000001'");
            // The main voucher row starts with today's date. The invariant culture keeps '/' as
            // the separator whatever the machine's locale, and the rest of the row is '~'
            // separated.
            Assert.StartsWith(DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "~RED4   0000001~D4BANK~N~D4B~ ~1500~Dr~", (string)voucher.Rows[0]["ccashbankmain"]);
            Assert.StartsWith("D4C1~0~1500~Cr~R~~HDFC~50100111~Amt Rcd From Atom Tx ABT4~ With Bank Ref AM4~", (string)voucher.Rows[0]["ccashbankdetail"]);
            // the FT stand-in (FtApiUrl, Web.config) keeps the limit it was sent
            Assert.Equal("ClientCode=D4C1|Periodicity=DAILY|GroupId=D4G|Limit=1500.00", File.ReadAllText(FtLimit));
        }

        [Fact]
        public void SetReceiptEntry_answers_the_FT_API_refusal_after_booking_the_voucher()
        {
            // the client's branch has no CTCL group: the limit goes without one
            Db.Exec("ldrakshak", "UPDATE tblrkbranch SET cctclbranchcode = NULL WHERE cbranchcode = 'D4B'");
            // The refusal text runs straight into the voucher number. That shows the voucher was
            // booked before the limit call failed.
            Assert.Equal("01~FT API limit update failed : GroupId is requiredRED4   0000001", CallSetReceiptEntry());
            Assert.False(File.Exists(FtLimit));
        }

        [Fact]
        public void setPayementDetails_checks_the_record_and_stops_at_the_clientlevel_save()
        {
            // An empty record is refused before any field is checked.
            Assert.Equal("01~Record String is Empty", Call(""));
            // The record is '|' separated. One reply lists every failed check, each ending in a
            // newline and followed by '~', and Replace normalises CRLF so the comparison does not
            // depend on line endings.
            Assert.Equal("01~Invalid Account Number !!!\n~Invalid Bank Code !!!\n~Invalid Payment Mode !!!\n",
                Call("1||D4C1|2500|| |50100111|D4BANK|HDFC0000001").Replace("\r\n", "\n"));

            // the request file is written; Clientlogin.PaymentReq_Save reads columns it does not have
            // (REQPAYMENTTYPE, PAYMENTID, ...) from tables of another database ([ACHFileWork].CLIENTAD)
            DateTime before = DateTime.Now.AddSeconds(-2);
            // before is taken two seconds early so that coarse file timestamps do not hide the new
            // file. The file is then picked by write time and client code, and Single requires
            // exactly one match.
            Assert.Equal("01~Could not Save the Payment Request Entry", Call("1|HDFC|D4C1|2500|NEFT|NEFT|50100111|D4BANK|HDFC0000001"));
            string request = new DirectoryInfo(Path.Combine(Site.Root, "Download")).GetFiles("PayReq*.xml")
                .Where(f => f.LastWriteTime >= before).Select(f => File.ReadAllText(f.FullName)).Single(t => t.Contains("<ClientCode>D4C1</ClientCode>"));
            Assert.Contains("<ReceivedAmt>2500</ReceivedAmt>", request);
        }

        /// <summary>
        /// The same record goes under lcRecordString on every call. Only the record varies between
        /// calls, and the menu name stays fixed.
        /// </summary>
        static string Call(string record)
        {
            return Service.Call("setPayementDetails", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch,
                "lcDataString", DataString, "lcRecordString", record, "lcMenuName", "Payment Request");
        }
    }
}
