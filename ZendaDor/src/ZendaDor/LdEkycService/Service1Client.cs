// The service reference client of LdEkycService.IService1 (missing from the first commit), in the form svcutil generates it.
namespace ZendaDor.LdEkycService {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IService1Channel : ZendaDor.LdEkycService.IService1, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Service1Client : System.ServiceModel.ClientBase<ZendaDor.LdEkycService.IService1>, ZendaDor.LdEkycService.IService1 {
        
        public Service1Client() {
        }
        
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string getClientcode(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid) {
            return base.Channel.getClientcode(Financialyear, tlCashsegment, tcClientcode, tcterminalid);
        }
        
        public System.Threading.Tasks.Task<string> getClientcodeAsync(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid) {
            return base.Channel.getClientcodeAsync(Financialyear, tlCashsegment, tcClientcode, tcterminalid);
        }
        
        public string getClientinfo(string Financialyear, bool tlCashsegment, string tcPannumber, string tcEmailid, string tcMobilenumber, string tcEmailbcc) {
            return base.Channel.getClientinfo(Financialyear, tlCashsegment, tcPannumber, tcEmailid, tcMobilenumber, tcEmailbcc);
        }
        
        public System.Threading.Tasks.Task<string> getClientinfoAsync(string Financialyear, bool tlCashsegment, string tcPannumber, string tcEmailid, string tcMobilenumber, string tcEmailbcc) {
            return base.Channel.getClientinfoAsync(Financialyear, tlCashsegment, tcPannumber, tcEmailid, tcMobilenumber, tcEmailbcc);
        }
        
        public string getBrokslab(string Financialyear, bool tlCashsegment, string lcbrokeragecode) {
            return base.Channel.getBrokslab(Financialyear, tlCashsegment, lcbrokeragecode);
        }
        
        public System.Threading.Tasks.Task<string> getBrokslabAsync(string Financialyear, bool tlCashsegment, string lcbrokeragecode) {
            return base.Channel.getBrokslabAsync(Financialyear, tlCashsegment, lcbrokeragecode);
        }
        
        public string getClientconfirm(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno) {
            return base.Channel.getClientconfirm(Financialyear, tlCashsegment, tcFormcode, tcFirstname, tcMiddlename, tcLastname, tcPannumber, tcMobileno);
        }
        
        public System.Threading.Tasks.Task<string> getClientconfirmAsync(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno) {
            return base.Channel.getClientconfirmAsync(Financialyear, tlCashsegment, tcFormcode, tcFirstname, tcMiddlename, tcLastname, tcPannumber, tcMobileno);
        }
        
        public string getZipData(string lcFileName) {
            return base.Channel.getZipData(lcFileName);
        }
        
        public System.Threading.Tasks.Task<string> getZipDataAsync(string lcFileName) {
            return base.Channel.getZipDataAsync(lcFileName);
        }
        
        public string getDocuments(string Financialyear, string tcFormcode, bool lbnewonyxversion, bool lbstaticfilename, string lcdocfilename) {
            return base.Channel.getDocuments(Financialyear, tcFormcode, lbnewonyxversion, lbstaticfilename, lcdocfilename);
        }
        
        public System.Threading.Tasks.Task<string> getDocumentsAsync(string Financialyear, string tcFormcode, bool lbnewonyxversion, bool lbstaticfilename, string lcdocfilename) {
            return base.Channel.getDocumentsAsync(Financialyear, tcFormcode, lbnewonyxversion, lbstaticfilename, lcdocfilename);
        }
        
        public string testservice(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid, string tcFormcode) {
            return base.Channel.testservice(Financialyear, tlCashsegment, tcClientcode, tcterminalid, tcFormcode);
        }
        
        public System.Threading.Tasks.Task<string> testserviceAsync(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid, string tcFormcode) {
            return base.Channel.testserviceAsync(Financialyear, tlCashsegment, tcClientcode, tcterminalid, tcFormcode);
        }
        
        public string BulkDocumentsImport(string Financialyear, string tcFormcode) {
            return base.Channel.BulkDocumentsImport(Financialyear, tcFormcode);
        }
        
        public System.Threading.Tasks.Task<string> BulkDocumentsImportAsync(string Financialyear, string tcFormcode) {
            return base.Channel.BulkDocumentsImportAsync(Financialyear, tcFormcode);
        }
        
        public string getBobImportEKYC(string icxmlfilename, string icreponsefilename, string tcModified) {
            return base.Channel.getBobImportEKYC(icxmlfilename, icreponsefilename, tcModified);
        }
        
        public System.Threading.Tasks.Task<string> getBobImportEKYCAsync(string icxmlfilename, string icreponsefilename, string tcModified) {
            return base.Channel.getBobImportEKYCAsync(icxmlfilename, icreponsefilename, tcModified);
        }
        
        public string getALLClientDetails(string tcclientid) {
            return base.Channel.getALLClientDetails(tcclientid);
        }
        
        public System.Threading.Tasks.Task<string> getALLClientDetailsAsync(string tcclientid) {
            return base.Channel.getALLClientDetailsAsync(tcclientid);
        }
        
        public string getRekycDetailsinxml(string tcclientid, string tcpassword) {
            return base.Channel.getRekycDetailsinxml(tcclientid, tcpassword);
        }
        
        public System.Threading.Tasks.Task<string> getRekycDetailsinxmlAsync(string tcclientid, string tcpassword) {
            return base.Channel.getRekycDetailsinxmlAsync(tcclientid, tcpassword);
        }
        
        public string UpdateRekycDataXML(string tcrequestid) {
            return base.Channel.UpdateRekycDataXML(tcrequestid);
        }
        
        public System.Threading.Tasks.Task<string> UpdateRekycDataXMLAsync(string tcrequestid) {
            return base.Channel.UpdateRekycDataXMLAsync(tcrequestid);
        }
        
        public string getEKYCImportFront(string icxmlfilename, string icreponsefilename) {
            return base.Channel.getEKYCImportFront(icxmlfilename, icreponsefilename);
        }
        
        public System.Threading.Tasks.Task<string> getEKYCImportFrontAsync(string icxmlfilename, string icreponsefilename) {
            return base.Channel.getEKYCImportFrontAsync(icxmlfilename, icreponsefilename);
        }
        
        public string getBonanzaClientDetails(string tcdatecriteria, string tcstartdate, string tcenddate, int tnEntiredate, string tcLdclientcode, string tcNSDLboid, string tcCDSLboid, string tcPannumber) {
            return base.Channel.getBonanzaClientDetails(tcdatecriteria, tcstartdate, tcenddate, tnEntiredate, tcLdclientcode, tcNSDLboid, tcCDSLboid, tcPannumber);
        }
        
        public System.Threading.Tasks.Task<string> getBonanzaClientDetailsAsync(string tcdatecriteria, string tcstartdate, string tcenddate, int tnEntiredate, string tcLdclientcode, string tcNSDLboid, string tcCDSLboid, string tcPannumber) {
            return base.Channel.getBonanzaClientDetailsAsync(tcdatecriteria, tcstartdate, tcenddate, tnEntiredate, tcLdclientcode, tcNSDLboid, tcCDSLboid, tcPannumber);
        }
        
        public string getClientconfirm_new(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno) {
            return base.Channel.getClientconfirm_new(Financialyear, tlCashsegment, tcFormcode, tcFirstname, tcMiddlename, tcLastname, tcPannumber, tcMobileno);
        }
        
        public System.Threading.Tasks.Task<string> getClientconfirm_newAsync(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno) {
            return base.Channel.getClientconfirm_newAsync(Financialyear, tlCashsegment, tcFormcode, tcFirstname, tcMiddlename, tcLastname, tcPannumber, tcMobileno);
        }
        
        public string getClientmodifieddata(string DataString, string Financialyear, string FirmFilter, string tcUserid, string tcUserpsw, string tcRequesttype, string tcLDClientcode, string tcCDSLBoid, string tcNSDLBoid) {
            return base.Channel.getClientmodifieddata(DataString, Financialyear, FirmFilter, tcUserid, tcUserpsw, tcRequesttype, tcLDClientcode, tcCDSLBoid, tcNSDLBoid);
        }
        
        public System.Threading.Tasks.Task<string> getClientmodifieddataAsync(string DataString, string Financialyear, string FirmFilter, string tcUserid, string tcUserpsw, string tcRequesttype, string tcLDClientcode, string tcCDSLBoid, string tcNSDLBoid) {
            return base.Channel.getClientmodifieddataAsync(DataString, Financialyear, FirmFilter, tcUserid, tcUserpsw, tcRequesttype, tcLDClientcode, tcCDSLBoid, tcNSDLBoid);
        }
        
        public string UploadFile(string tcFilename, byte[] f) {
            return base.Channel.UploadFile(tcFilename, f);
        }
        
        public System.Threading.Tasks.Task<string> UploadFileAsync(string tcFilename, byte[] f) {
            return base.Channel.UploadFileAsync(tcFilename, f);
        }
        
        public byte[] DownloadFile(string tcFilename) {
            return base.Channel.DownloadFile(tcFilename);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadFileAsync(string tcFilename) {
            return base.Channel.DownloadFileAsync(tcFilename);
        }
        
        public string UpdateEsignDetails(int tnAngleselection, string tcFormcode, string tcfilename, string tcEsignstatus, string tcEsigndoneby) {
            return base.Channel.UpdateEsignDetails(tnAngleselection, tcFormcode, tcfilename, tcEsignstatus, tcEsigndoneby);
        }
        
        public System.Threading.Tasks.Task<string> UpdateEsignDetailsAsync(int tnAngleselection, string tcFormcode, string tcfilename, string tcEsignstatus, string tcEsigndoneby) {
            return base.Channel.UpdateEsignDetailsAsync(tnAngleselection, tcFormcode, tcfilename, tcEsignstatus, tcEsigndoneby);
        }
    }
}
