using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Oracle.ManagedDataAccess.Client;

namespace FTApiCall
{
    /// <summary>
    /// The trading terminal's user API (SOAP contract UserCreation, the service the ZendaDor
    /// FTApiCall proxy also calls), as far as the back office sets a client's limit through it.
    /// </summary>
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

    /// <summary>
    /// Sends a payment-gateway limit for a client to the trading terminal's user API at the address
    /// the caller gives (the FtApiUrl setting): log in with the API user, update the limit, log off.
    /// Requests are pipe-separated tag=value pairs as in the API's login request (63 version,
    /// 64 message code, 67 user, 68 password, 51 user type, 391 request id, 395 IP address); the
    /// reply carries Status=Success, or Status=Failed with Message=reason.
    /// </summary>
    public class FTApiCallCls
    {
        /// <summary>Connection to the back-office database, set by the caller.</summary>
        public OracleConnection loConnection;

        /// <summary>"99~" when the limit was accepted, else "01~" and the reason.</summary>
        public string LimitRequest(string tcApiUser, string tcApiPassword, string tcUrl, string tcMaintUser, string tcClientCode,
            string tcPeriodicity, string tcGroupId, double tnLimit)
        {
            if (string.IsNullOrWhiteSpace(tcUrl)) return "01~FT API address (FtApiUrl) is not defined";
            BasicHttpBinding loBinding = new BasicHttpBinding(tcUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase)
                ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            ChannelFactory<IUserCreation> loFactory = new ChannelFactory<IUserCreation>(loBinding, new EndpointAddress(tcUrl));
            IUserCreation loApi = loFactory.CreateChannel();
            string lcRequestId = tcApiUser + "-" + DateTime.Now.ToString("ddMMyyyyHHmmss", CultureInfo.InvariantCulture);
            string lcHeader = "63=FT1.0|64={0}|67=" + tcApiUser + "|391=" + lcRequestId + "|395=" + LocalAddress();
            try
            {
                string lcReply = loApi.Login(string.Format(lcHeader, "101") + "|68=" + tcApiPassword + "|51=4");
                string lcError = ReplyError(lcReply);
                if (lcError != null) return "01~FT API login failed : " + lcError;
                try
                {
                    lcReply = loApi.UpdatePGLimits(string.Format(lcHeader, "111") + "|MaintUser=" + tcMaintUser + "|ClientCode=" + tcClientCode
                        + "|Periodicity=" + tcPeriodicity + "|GroupId=" + tcGroupId + "|Limit=" + tnLimit.ToString("0.00", CultureInfo.InvariantCulture));
                    lcError = ReplyError(lcReply);
                    if (lcError != null) return "01~FT API limit update failed : " + lcError;
                }
                finally
                {
                    loApi.LogOff(string.Format(lcHeader, "102"));
                }
                return "99~";
            }
            finally
            {
                try
                {
                    ((IClientChannel)loApi).Close();
                    loFactory.Close();
                }
                catch (Exception)
                {
                    ((IClientChannel)loApi).Abort();
                    loFactory.Abort();
                }
            }
        }

        /// <summary>Null when the reply says Status=Success, else the reason.</summary>
        private static string ReplyError(string lcReply)
        {
            string[] laPairs = (lcReply ?? "").Split('|');
            if (laPairs.Contains("Status=Success")) return null;
            string lcMessage = laPairs.Where(p => p.StartsWith("Message=")).Select(p => p.Substring(8)).FirstOrDefault();
            return string.IsNullOrEmpty(lcMessage) ? (string.IsNullOrEmpty(lcReply) ? "no reply" : lcReply) : lcMessage;
        }

        private static string LocalAddress()
        {
            try
            {
                IPAddress loAddress = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                if (loAddress != null) return loAddress.ToString();
            }
            catch (Exception)
            {
            }
            return IPAddress.Loopback.ToString();
        }
    }
}
