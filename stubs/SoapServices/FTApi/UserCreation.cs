// Stand-in for the FT user API SOAP service (contract UserCreation), which can't be had here.
// It serves the operations the code calls, with the contract's Namespace/Name/Action (tempuri, UserCreation):
// Login (the WebCheck.aspx test page and FTApiCall.FTApiCallCls), UpdatePGLimits and LogOff (FTApiCallCls, the
// client's payment-gateway limit after a receipt). Requests are pipe-separated tag=value pairs (63 version,
// 64 message code, 67 user, 68 password, 391 request id, ...). Login checks user and password against the one API
// user this site's Web.config names (FtApiUser/FtApiPassword; the real API keeps its users on its server) and opens a
// session for the user and request id (391); UpdatePGLimits needs that session and ClientCode, Periodicity, GroupId
// and a numeric Limit, keeps them in App_Data/FTApi/<ClientCode>.txt and answers them; LogOff closes the session.
// A reply is the request's tags without the password, then Status=Success, or Status=Failed and Message=<reason>
// (the real API's reply layout is not in the repository; FTApiCallCls reads Status and Message).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web.Configuration;

namespace SoapServices.FTApi
{
    [ServiceContract(Name = "UserCreation", Namespace = "http://tempuri.org/")]
    public interface IUserCreation
    {
        [OperationContract(Action = "http://tempuri.org/UserCreation/Login", ReplyAction = "http://tempuri.org/UserCreation/LoginResponse")]
        string Login(string strRequestData);

        [OperationContract(Action = "http://tempuri.org/UserCreation/LogOff", ReplyAction = "http://tempuri.org/UserCreation/LogOffResponse")]
        string LogOff(string strRequestData);

        [OperationContract(Action = "http://tempuri.org/UserCreation/UpdatePGLimits", ReplyAction = "http://tempuri.org/UserCreation/UpdatePGLimitsResponse")]
        string UpdatePGLimits(string strRequestUserData);
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class UserCreation : IUserCreation
    {
        private static readonly HashSet<string> gaSessions = new HashSet<string>();

        public string Login(string strRequestData)
        {
            return Answer(strRequestData, (loPairs, lcSession) =>
            {
                string lcUser = Value(loPairs, "67"), lcPassword = Value(loPairs, "68");
                if (string.IsNullOrEmpty(lcUser) || string.IsNullOrEmpty(lcPassword))
                    return "User (67) and password (68) are required";
                if (lcUser != WebConfigurationManager.AppSettings["FtApiUser"] || lcPassword != WebConfigurationManager.AppSettings["FtApiPassword"])
                    return "Invalid user or password";
                lock (gaSessions) gaSessions.Add(lcSession);
                return null;
            });
        }

        public string LogOff(string strRequestData)
        {
            return Answer(strRequestData, (loPairs, lcSession) =>
            {
                lock (gaSessions) return gaSessions.Remove(lcSession) ? null : "Not logged in";
            });
        }

        public string UpdatePGLimits(string strRequestUserData)
        {
            return Answer(strRequestUserData, (loPairs, lcSession) =>
            {
                lock (gaSessions)
                    if (!gaSessions.Contains(lcSession)) return "Not logged in";
                string[] laFields = { "ClientCode", "Periodicity", "GroupId", "Limit" };
                string lcMissing = laFields.FirstOrDefault(f => string.IsNullOrEmpty(Value(loPairs, f)));
                if (lcMissing != null) return lcMissing + " is required";
                double lnLimit;
                if (!double.TryParse(Value(loPairs, "Limit"), NumberStyles.Float, CultureInfo.InvariantCulture, out lnLimit))
                    return "Limit is not a number";
                File.WriteAllText(StandInStore.FilePath("FTApi", Value(loPairs, "ClientCode") + ".txt"),
                    string.Join("|", laFields.Select(f => f + "=" + Value(loPairs, f))));
                return null;
            });
        }

        /// <summary>Parses the request; lcCheck gets its pairs and session key and answers null or the reason it refuses.</summary>
        private static string Answer(string tcRequest, System.Func<List<KeyValuePair<string, string>>, string, string> lcCheck)
        {
            List<KeyValuePair<string, string>> loPairs = new List<KeyValuePair<string, string>>();
            foreach (string lcPart in (tcRequest ?? "").Split('|').Where(p => p.Length > 0))
            {
                int lnAt = lcPart.IndexOf('=');
                if (lnAt <= 0)
                    return "Status=Failed|Message=Malformed pair '" + lcPart + "'";
                loPairs.Add(new KeyValuePair<string, string>(lcPart.Substring(0, lnAt), lcPart.Substring(lnAt + 1)));
            }
            string lcEcho = string.Join("|", loPairs.Where(p => p.Key != "68").Select(p => p.Key + "=" + p.Value));
            string lcError = lcCheck(loPairs, Value(loPairs, "67") + "|" + Value(loPairs, "391"));
            return (lcEcho.Length > 0 ? lcEcho + "|" : "") + (lcError == null ? "Status=Success" : "Status=Failed|Message=" + lcError);
        }

        private static string Value(List<KeyValuePair<string, string>> loPairs, string tcTag)
        {
            return loPairs.Where(p => p.Key == tcTag).Select(p => p.Value).FirstOrDefault();
        }
    }
}
