// Stand-in for the LdEkyc SOAP service (contract IService1), which can't be had here.
// It serves the two operations ZendaDor calls: UploadFile (updateKycdata sends the re-KYC PDF) and DownloadFile
// (UpdateEsignbdet fetches the e-signed file back), with the contract's Namespace/Name/Action (tempuri, IService1).
// Files are kept in App_Data/LdEkycService under their file name.
using System.IO;
using System.ServiceModel;

namespace SoapServices.LdEkyc
{
    [ServiceContract(Name = "IService1", Namespace = "http://tempuri.org/")]
    public interface IService1
    {
        [OperationContract(Action = "http://tempuri.org/IService1/UploadFile", ReplyAction = "http://tempuri.org/IService1/UploadFileResponse")]
        string UploadFile(string tcFilename, byte[] f);

        [OperationContract(Action = "http://tempuri.org/IService1/DownloadFile", ReplyAction = "http://tempuri.org/IService1/DownloadFileResponse")]
        byte[] DownloadFile(string tcFilename);
    }

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service1 : IService1
    {
        private const string Store = "LdEkycService";

        /// <summary>Keeps the file; "99~" and the kept name, or "01~" and the reason.</summary>
        public string UploadFile(string tcFilename, byte[] f)
        {
            if (f == null)
                return "01~No file content given.";
            string lcPath = StandInStore.FilePath(Store, tcFilename);
            File.WriteAllBytes(lcPath, f);
            return "99~" + Path.GetFileName(lcPath);
        }

        /// <summary>The content of a file kept by UploadFile (or put into the folder by other means).</summary>
        public byte[] DownloadFile(string tcFilename)
        {
            string lcPath = StandInStore.FilePath(Store, tcFilename);
            if (!File.Exists(lcPath))
                throw new FaultException("File not found: " + Path.GetFileName(lcPath));
            return File.ReadAllBytes(lcPath);
        }
    }
}
