using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J25, J26: the test pages' "Bill Summary" postbacks (CheckMethod.aspx, WebCheck.aspx).</summary>
    public class PageJobTests
    {
        public PageJobTests()
        {
            Db.Script("ldbo", "a1login.sql");
        }

        // GETs the page, then posts it back with OptName=Bill Summary, the user name and password given, and the Submit button
        static string PostBillSummary(string page, string user = "", string password = "")
        {
            string url = Service.Url.Substring(0, Service.Url.LastIndexOf('/') + 1) + page;
            using (var client = new WebClient())
            {
                string form = client.DownloadString(url);
                var values = new NameValueCollection();
                foreach (Match hidden in Regex.Matches(form, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                    values.Add(hidden.Groups[1].Value, WebUtility.HtmlDecode(hidden.Groups[2].Value));
                values.Add("OptName", "Bill Summary");
                values.Add("Username", user);
                values.Add("Password", password);
                values.Add("Submit", "Submit");
                return Encoding.UTF8.GetString(client.UploadValues(url, values));
            }
        }

        [Fact]
        public void CheckMethod_Bill_Summary_calls_Netoutstandingposition_with_its_fixed_arguments()
        {
            Db.Exec("ldbo", "DELETE FROM tbloptionaccess WHERE cfirmnumber = 'NBS-000001' AND coperator = 'KA800'");
            string page = PostBillSummary("CheckMethod.aspx");
            Assert.Contains("<option selected=\"selected\" value=\"Bill Summary\">", page);
            // the call records its access before the hidden-string queries of the position; it answers null, so nothing is written
            var rows = Db.Query("ldbo", "SELECT cmenulevelname, cmenuname FROM tbloptionaccess WHERE cfirmnumber = 'NBS-000001' AND coperator = 'KA800'");
            Assert.Single(rows.Rows);
            Assert.Equal(new object[] { "Query Data", "Notional" }, rows.Rows[0].ItemArray);
            Assert.StartsWith("<!DOCTYPE html>", page);
        }

        [Fact]
        public void WebCheck_Bill_Summary_shows_the_reply_of_the_FT_user_service()
        {
            string page = PostBillSummary("WebCheck.aspx", "DEMOUSER", "secret");
            Assert.Contains("<option selected=\"selected\" value=\"Bill Summary\">", page);
            // the reply (the stand-in refuses DEMOUSER) is written before the page
            Assert.StartsWith("63=FT1.0|64=101|67=DEMOUSER|", page);
            Assert.Contains("|Status=Failed|Message=Invalid user or password<!DOCTYPE html>", page);
            // the user name and password typed in the page are sent: the FT stand-in's API user (FtApiUser/FtApiPassword in Web.config) is taken
            page = PostBillSummary("WebCheck.aspx", "ftapi", "ftapi");
            Assert.StartsWith("63=FT1.0|64=101|67=ftapi|", page);
            Assert.Contains("|Status=Success<!DOCTYPE html>", page);
        }
    }
}
