using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

// the job tests share one service and one database: they run one after another
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>Calls an operation of the hosted ZendaDor.svc over SOAP (basicHttpBinding), as a client of the program does.</summary>
    public static class Service
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("ZENDADOR_URL") ?? "http://127.0.0.1:8080/ZendaDor.svc";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";

        /// <summary>Arguments in the contract's order, as name/value pairs (a null value is left out); returns the operation's string result.</summary>
        public static string Call(string operation, params object[] nameValues)
        {
            var body = new XElement(Tempuri + operation);
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                object value = nameValues[i + 1];
                if (value == null) continue; // left out: the operation gets null
                string text = value is bool b ? (b ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                body.Add(new XElement(Tempuri + (string)nameValues[i], text));
            }
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", body));
            var request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/IZendaDor/" + operation + "\"");
            request.Timeout = 300000;
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            string answer;
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream())) answer = reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new StreamReader(ex.Response.GetResponseStream())) answer = reader.ReadToEnd();
            }
            var doc = XDocument.Parse(answer);
            var fault = doc.Descendants(Soap + "Fault").FirstOrDefault();
            if (fault != null) throw new ServiceFault((string)fault.Element("faultstring"));
            return (string)doc.Descendants(Tempuri + operation + "Result").FirstOrDefault();
        }
    }

    public class ServiceFault : Exception
    {
        public ServiceFault(string message) : base(message) { }
    }
}
