using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J14: Form 10DB and digital contracts (client D4C1 of firm D4F; notes as zip BLOBs in lddigital).</summary>
    public class ContractJobTests
    {
        const string Firm = "D4F", Year = "2026", Branch = "HO", DataString = "127.0.0.1/loadmin";
        const string Selected = "1001~N~EQ~2026240~1001~10/12/2026|";

        public ContractJobTests()
        {
            Db.Script("ldbo", "d4common.sql");
            Db.Script("ldbo", "d4contracts.sql");
        }

        /// <summary>The site root the service runs in (003_ZendaDor/src/ZendaDor), found above the test's folder.</summary>
        internal static string SiteRoot
        {
            get
            {
                for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    string site = Path.Combine(dir.FullName, "003_ZendaDor", "src", "ZendaDor");
                    if (Directory.Exists(site)) return site;
                }
                throw new DirectoryNotFoundException("003_ZendaDor/src/ZendaDor");
            }
        }

        [Fact]
        public void getDigitalContractsLookup_lists_the_clients_contract_notes_of_the_period()
        {
            string result = Service.Call("getDigitalContractsLookup", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcStartDate", "01/12/2026",
                "lcEndDate", "31/12/2026", "lcMenuName", "Digital Contract", "lcFinancialYear", Year, "lcBranchId", Branch, "lcDataString", DataString);

            Assert.StartsWith("99~", result);
            Assert.Contains("\"CONTRACT\":\"1001\"", result);
            Assert.Contains("\"PRODDESC\":\"D4 Cash\"", result);
            Assert.DoesNotContain("1002", result);   // numbers starting with '-' are left out
            Assert.DoesNotContain("1003", result);   // after the end date
        }

        [Fact]
        public void getDigitalContractsLookup_without_notes_in_the_period_says_not_found()
        {
            Assert.Equal("01~Contract Details Not Found", Service.Call("getDigitalContractsLookup", "lcFirmNumber", Firm, "lcClientCode", "D4C1",
                "lcStartDate", "01/11/2026", "lcEndDate", "30/11/2026", "lcMenuName", "Digital Contract", "lcFinancialYear", Year,
                "lcBranchId", Branch, "lcDataString", DataString));
        }

        [Fact]
        public void viewDigitalContracts_unpacks_the_stored_note_into_the_Contract_folder()
        {
            string result = Service.Call("viewDigitalContracts", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcContractDate", "10/12/2026",
                "lcTerminalCode", "D4T1", "lcBranchId", Branch, "lcFinancialYear", Year, "lcDataString", DataString,
                "lcSelctedList", Selected, "lcMenuName", "Digital Contract");

            Assert.StartsWith("99~CN_20261210_D4C1_1001", result);
            string file = Path.Combine(SiteRoot, "Contract", result.Substring(3));
            Assert.Contains("D4 contract note 1001", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void sendDigitalContracts_mails_the_note_to_the_clients_address()
        {
            using (var smtp = new SmtpSink())
            {
                string result = Service.Call("sendDigitalContracts", "lcFirmNumber", Firm, "lcClientCode", "D4C1", "lcContractDate", "10/12/2026",
                    "lcTerminalCode", "D4T1", "lcBranchId", Branch, "lcFinancialYear", Year, "lcDataString", DataString,
                    "lcSelctedList", Selected, "lcMenuName", "Digital Contract");

                Assert.Equal("99~Contract Note No.1001 sent on d4c1@localhost", result);
                string mail = smtp.MailTo("d4c1@localhost");
                Assert.Contains("Subject: Contract Note", mail);
                Assert.Contains("name=CN_20261210_D4C1_1001", mail.Replace("\"", ""));
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4\n% D4 contract note 1001")).Substring(0, 40), mail.Replace("\r\n", ""));
            }
        }

        [Fact]
        public void sendForm10DB_mails_the_named_Form10DB_file()
        {
            string name = "Form10db_D4C1_N_D4C1.pdf";
            File.WriteAllText(Path.Combine(SiteRoot, "Form10DB", name), "%PDF-1.4 D4 Form 10DB");
            using (var smtp = new SmtpSink())
            {
                string result = Service.Call("sendForm10DB", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1",
                    "lcLoginDate", "15/12/2026", "lcStartDate", "01/04/2026", "lcEndDate", "31/03/2027", "lcExchangeOperation", "N",
                    "lcDataString", DataString, "lcFileName", name, "lcMenuName", "Form 10 DB");

                Assert.Equal("99~Form 10DB Sent Successfully on your registered email id d4c1@localhost", result);
                string mail = smtp.MailTo("d4c1@localhost");
                Assert.Contains("Subject: Form 10 DB", mail);
                Assert.Contains("name=" + name, mail.Replace("\"", ""));
            }
        }

        [Fact]
        public void Form10DB_checks()
        {
            // a file name that leaves the Form10DB folder is refused before any mail
            Assert.Equal("01~Invalid Form 10 DB file name, Sending Email Failed...", Service.Call("sendForm10DB", "lcFirmNumber", Firm,
                "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1", "lcLoginDate", "15/12/2026", "lcStartDate", "01/04/2026",
                "lcEndDate", "31/03/2027", "lcExchangeOperation", "N", "lcDataString", DataString, "lcFileName", "../Web.config", "lcMenuName", "Form 10 DB"));

            // making the file stops at Clientlogin.Sttcalculation, whose query text is hidden (StringDecoder): no file is made
            string made = Service.Call("getForm10DBDetails", "lcFirmNumber", Firm, "lcFinancialYear", Year, "lcBranchId", Branch, "lcClientcode", "D4C1",
                "lcLoginDate", "15/12/2026", "lcStartdate", "01/04/2026", "lcEnddate", "31/03/2027", "lcExchangeOperation", "N",
                "lcDataString", DataString, "lcMenuName", "Form 10 DB");
            Assert.StartsWith("01~", made);
            Assert.Contains("CommandText must be specified", made);
        }

        /// <summary>
        /// An SMTP listener on 127.0.0.1:2525 (Web.config's mailSettings) for one test: takes every mail
        /// sent to it while it lives. The port is shared with other tests, so it waits for it to be free.
        /// </summary>
        private sealed class SmtpSink : IDisposable
        {
            readonly TcpListener listener;
            readonly List<string> mails = new List<string>();
            readonly Thread thread;

            public SmtpSink()
            {
                for (int i = 0; ; i++)
                {
                    try
                    {
                        listener = new TcpListener(IPAddress.Loopback, 2525);
                        listener.Start();
                        break;
                    }
                    catch (SocketException) when (i < 240)
                    {
                        Thread.Sleep(500);
                    }
                }
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        using (var reader = new StreamReader(stream, Encoding.ASCII))
                        using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                        {
                            writer.WriteLine("220 d4 ready");
                            var mail = new StringBuilder();
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                string command = line.ToUpperInvariant();
                                if (command.StartsWith("DATA"))
                                {
                                    writer.WriteLine("354 go on");
                                    while ((line = reader.ReadLine()) != null && line != ".") mail.AppendLine(line);
                                    lock (mails) mails.Add(mail.ToString());
                                    writer.WriteLine("250 queued");
                                }
                                else if (command.StartsWith("RCPT TO:")) { mail.AppendLine(line); writer.WriteLine("250 ok"); }
                                else if (command.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                                else writer.WriteLine("250 ok");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            }

            /// <summary>The mail sent to the address (envelope and text), waiting up to 30 seconds for it.</summary>
            public string MailTo(string address)
            {
                for (int i = 0; i < 300; i++)
                {
                    lock (mails)
                    {
                        string mail = mails.FirstOrDefault(m => m.IndexOf("<" + address + ">", StringComparison.OrdinalIgnoreCase) >= 0);
                        if (mail != null) return mail;
                    }
                    Thread.Sleep(100);
                }
                throw new TimeoutException("no mail to " + address);
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }
    }
}
