// Stand-in for the FT user API SOAP service (contract UserCreation), which can't be had here.
// It serves the one operation ZendaDor calls (Login, from the WebCheck.aspx test page) with the contract's
// Namespace/Name/Action (tempuri, UserCreation). The request is pipe-separated tag=value pairs
// (63 version, 64 message code, 67 user, 68 password, 391 request id, ...). The reply is in the same form: the
// request's tags without the password, then Status=Success, or Status=Failed and Message=<reason>
// (the real API's reply layout is not in the repository; the caller does not read the reply).
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace SoapServices.FTApi
{
    [ServiceContract(Name = "UserCreation", Namespace = "http://tempuri.org/")]
    public interface IUserCreation
    {
        [OperationContract(Action = "http://tempuri.org/UserCreation/Login", ReplyAction = "http://tempuri.org/UserCreation/LoginResponse")]
        string Login(string strRequestData);
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class UserCreation : IUserCreation
    {
        public string Login(string strRequestData)
        {
            List<KeyValuePair<string, string>> loPairs = new List<KeyValuePair<string, string>>();
            foreach (string lcPart in (strRequestData ?? "").Split('|').Where(p => p.Length > 0))
            {
                int lnAt = lcPart.IndexOf('=');
                if (lnAt <= 0)
                    return "Status=Failed|Message=Malformed pair '" + lcPart + "'";
                loPairs.Add(new KeyValuePair<string, string>(lcPart.Substring(0, lnAt), lcPart.Substring(lnAt + 1)));
            }
            string lcUser = loPairs.Where(p => p.Key == "67").Select(p => p.Value).FirstOrDefault();
            string lcPassword = loPairs.Where(p => p.Key == "68").Select(p => p.Value).FirstOrDefault();
            string lcEcho = string.Join("|", loPairs.Where(p => p.Key != "68").Select(p => p.Key + "=" + p.Value));
            if (string.IsNullOrEmpty(lcUser) || string.IsNullOrEmpty(lcPassword))
                return (lcEcho.Length > 0 ? lcEcho + "|" : "") + "Status=Failed|Message=User (67) and password (68) are required";
            return lcEcho + "|Status=Success";
        }
    }
}
