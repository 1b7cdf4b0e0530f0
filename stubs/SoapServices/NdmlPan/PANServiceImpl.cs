// Stand-in for the NDML PAN (KRA) SOAP service PANServiceImpl, which can't be had here.
// It serves the operations ZendaDor.getKradetails calls (getPasscode, panInquiryDetails, panDownloadDetails,
// panDownloadDetailsComplete) with the contract's Namespace/Name/Action and the service reference's own message types.
// The KRA records it answers from are XML files App_Data/NdmlPan/<PAN>.xml (one element per field, e.g.
// <APP_PAN_REC><APP_NAME>..</APP_NAME><APP_DOB_INCORP>..</APP_DOB_INCORP></APP_PAN_REC>); a PAN without a file is
// "NOT AVAILABLE". Replies are a table in XML with its schema (APP_PAN_NO, APP_REQ_NO, APP_STATUS, ERROR, the record's fields).
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SoapServices.NdmlPan
{
    using Msg = global::ZendaDor.NdmlPanservice;

    [ServiceContract(Name = "PANServiceImpl", Namespace = "http://service.webservice.pan.kra.ndml.com/")]
    public interface IPANServiceImpl
    {
        [OperationContract(Action = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panInquiryDetailsRequest", ReplyAction = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panInquiryDetailsResponse")]
        Msg.panInquiryDetailsResponse panInquiryDetails(Msg.panInquiryDetailsRequest request);

        [OperationContract(Action = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsRequest", ReplyAction = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsResponse")]
        Msg.panDownloadDetailsResponse panDownloadDetails(Msg.panDownloadDetailsRequest request);

        [OperationContract(Action = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsCompleteRequest", ReplyAction = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsCompleteResponse")]
        Msg.panDownloadDetailsCompleteResponse panDownloadDetailsComplete(Msg.panDownloadDetailsCompleteRequest request);

        [OperationContract(Action = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeRequest", ReplyAction = "http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeResponse")]
        Msg.getPasscodeResponse getPasscode(Msg.getPasscodeRequest request);
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PANServiceImpl : IPANServiceImpl
    {
        private static readonly Regex PanFormat = new Regex("^[A-Z]{5}[0-9]{4}[A-Z]$");

        /// <summary>arg0 password, arg1 code: the checksum the other operations are called with (SHA-256 of both, Base64).</summary>
        public Msg.getPasscodeResponse getPasscode(Msg.getPasscodeRequest request)
        {
            string lcPassword = request.Body.arg0 ?? "", lcCode = request.Body.arg1 ?? "";
            if (lcPassword.Length == 0 || lcCode.Length == 0)
                throw new FaultException("Password and code are required.");
            using (SHA256 loSha = SHA256.Create())
            {
                string lcChecksum = Convert.ToBase64String(loSha.ComputeHash(Encoding.UTF8.GetBytes(lcPassword + lcCode)));
                return new Msg.getPasscodeResponse(new Msg.getPasscodeResponseBody(lcChecksum));
            }
        }

        /// <summary>arg0 &lt;APP_REQ_ROOT&gt;&lt;APP_PAN_INQ&gt; request, arg1 user, arg2 checksum, arg3 code: the PAN's KRA status.</summary>
        public Msg.panInquiryDetailsResponse panInquiryDetails(Msg.panInquiryDetailsRequest request)
        {
            Msg.panInquiryDetailsRequestBody loBody = request.Body;
            string lcReply = Answer("APP_PAN_INQ", loBody.arg0, loBody.arg1, loBody.arg2, loBody.arg3, false);
            return new Msg.panInquiryDetailsResponse(new Msg.panInquiryDetailsResponseBody(lcReply));
        }

        /// <summary>arg0 &lt;APP_REQ_ROOT&gt;&lt;APP_PAN_DOWN&gt; request: the PAN's KRA record.</summary>
        public Msg.panDownloadDetailsResponse panDownloadDetails(Msg.panDownloadDetailsRequest request)
        {
            Msg.panDownloadDetailsRequestBody loBody = request.Body;
            string lcReply = Answer("APP_PAN_DOWN", loBody.arg0, loBody.arg1, loBody.arg2, loBody.arg3, true);
            return new Msg.panDownloadDetailsResponse(new Msg.panDownloadDetailsResponseBody(lcReply));
        }

        /// <summary>arg0 &lt;APP_REQ_ROOT&gt;&lt;APP_PAN_DOWN&gt; request: the PAN's full KRA record.</summary>
        public Msg.panDownloadDetailsCompleteResponse panDownloadDetailsComplete(Msg.panDownloadDetailsCompleteRequest request)
        {
            Msg.panDownloadDetailsCompleteRequestBody loBody = request.Body;
            string lcReply = Answer("APP_PAN_DOWN", loBody.arg0, loBody.arg1, loBody.arg2, loBody.arg3, true);
            return new Msg.panDownloadDetailsCompleteResponse(new Msg.panDownloadDetailsCompleteResponseBody(lcReply));
        }

        private static string Answer(string tcRequestTag, string tcRequest, string tcUser, string tcChecksum, string tcCode, bool tlRecord)
        {
            DataTable ldtReply = new DataTable(tcRequestTag);
            foreach (string lcColumn in new[] { "APP_PAN_NO", "APP_REQ_NO", "APP_STATUS", "ERROR" })
                ldtReply.Columns.Add(lcColumn, typeof(string));
            DataRow ldrReply = ldtReply.NewRow();
            ldtReply.Rows.Add(ldrReply);

            XElement loRequest = null;
            try
            {
                loRequest = XElement.Parse(tcRequest ?? "").Element(tcRequestTag);
            }
            catch (System.Xml.XmlException)
            {
            }
            if (loRequest == null)
            {
                ldrReply["ERROR"] = "INVALID REQUEST: <APP_REQ_ROOT><" + tcRequestTag + "> expected";
                return ToXml(ldtReply);
            }
            string lcPan = ((string)loRequest.Element("APP_PAN_NO") ?? "").Trim().ToUpperInvariant();
            string lcDob = ((string)loRequest.Element("APP_PAN_DOB") ?? "").Trim();
            ldrReply["APP_PAN_NO"] = lcPan;
            ldrReply["APP_REQ_NO"] = ((string)loRequest.Element("APP_REQ_NO") ?? "").Trim();

            if (string.IsNullOrWhiteSpace(tcUser) || string.IsNullOrWhiteSpace(tcChecksum) || string.IsNullOrWhiteSpace(tcCode))
                ldrReply["ERROR"] = "USER, CHECKSUM AND CODE ARE REQUIRED";
            else if (!PanFormat.IsMatch(lcPan))
                ldrReply["ERROR"] = "INVALID PAN";
            else
            {
                string lcRecordFile = Path.Combine(StandInStore.Folder("NdmlPan"), lcPan + ".xml");
                if (!File.Exists(lcRecordFile))
                    ldrReply["APP_STATUS"] = "NOT AVAILABLE";
                else
                {
                    XElement loRecord = XElement.Load(lcRecordFile);
                    string lcRecordDob = ((string)loRecord.Element("APP_DOB_INCORP") ?? "").Trim();
                    ldrReply["APP_STATUS"] = (string)loRecord.Element("APP_STATUS") ?? "AVAILABLE";
                    if (tlRecord && lcDob.Length > 0 && lcRecordDob.Length > 0 && lcDob != lcRecordDob)
                        ldrReply["ERROR"] = "DATE OF BIRTH DOES NOT MATCH";
                    else
                    {
                        // the inquiry gives the status and name; a download gives the whole record
                        foreach (XElement loField in loRecord.Elements().Where(e => tlRecord || e.Name.LocalName == "APP_NAME"))
                        {
                            string lcField = loField.Name.LocalName;
                            if (!ldtReply.Columns.Contains(lcField))
                                ldtReply.Columns.Add(lcField, typeof(string));
                            if (lcField != "APP_PAN_NO" && lcField != "APP_REQ_NO")
                                ldrReply[lcField] = loField.Value;
                        }
                    }
                }
            }
            return ToXml(ldtReply);
        }

        private static string ToXml(DataTable tdtReply)
        {
            using (StringWriter loWriter = new StringWriter())
            {
                tdtReply.WriteXml(loWriter, XmlWriteMode.WriteSchema);
                return loWriter.ToString();
            }
        }
    }
}
