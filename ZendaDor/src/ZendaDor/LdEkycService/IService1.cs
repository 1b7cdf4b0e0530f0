namespace ZendaDor.LdEkycService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LdEkycService.IService1")]
    public interface IService1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientcode", ReplyAction="http://tempuri.org/IService1/getClientcodeResponse")]
        string getClientcode(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientcode", ReplyAction="http://tempuri.org/IService1/getClientcodeResponse")]
        System.Threading.Tasks.Task<string> getClientcodeAsync(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientinfo", ReplyAction="http://tempuri.org/IService1/getClientinfoResponse")]
        string getClientinfo(string Financialyear, bool tlCashsegment, string tcPannumber, string tcEmailid, string tcMobilenumber, string tcEmailbcc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientinfo", ReplyAction="http://tempuri.org/IService1/getClientinfoResponse")]
        System.Threading.Tasks.Task<string> getClientinfoAsync(string Financialyear, bool tlCashsegment, string tcPannumber, string tcEmailid, string tcMobilenumber, string tcEmailbcc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getBrokslab", ReplyAction="http://tempuri.org/IService1/getBrokslabResponse")]
        string getBrokslab(string Financialyear, bool tlCashsegment, string lcbrokeragecode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getBrokslab", ReplyAction="http://tempuri.org/IService1/getBrokslabResponse")]
        System.Threading.Tasks.Task<string> getBrokslabAsync(string Financialyear, bool tlCashsegment, string lcbrokeragecode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientconfirm", ReplyAction="http://tempuri.org/IService1/getClientconfirmResponse")]
        string getClientconfirm(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientconfirm", ReplyAction="http://tempuri.org/IService1/getClientconfirmResponse")]
        System.Threading.Tasks.Task<string> getClientconfirmAsync(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getZipData", ReplyAction="http://tempuri.org/IService1/getZipDataResponse")]
        string getZipData(string lcFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getZipData", ReplyAction="http://tempuri.org/IService1/getZipDataResponse")]
        System.Threading.Tasks.Task<string> getZipDataAsync(string lcFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getDocuments", ReplyAction="http://tempuri.org/IService1/getDocumentsResponse")]
        string getDocuments(string Financialyear, string tcFormcode, bool lbnewonyxversion, bool lbstaticfilename, string lcdocfilename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getDocuments", ReplyAction="http://tempuri.org/IService1/getDocumentsResponse")]
        System.Threading.Tasks.Task<string> getDocumentsAsync(string Financialyear, string tcFormcode, bool lbnewonyxversion, bool lbstaticfilename, string lcdocfilename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/testservice", ReplyAction="http://tempuri.org/IService1/testserviceResponse")]
        string testservice(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid, string tcFormcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/testservice", ReplyAction="http://tempuri.org/IService1/testserviceResponse")]
        System.Threading.Tasks.Task<string> testserviceAsync(string Financialyear, bool tlCashsegment, string tcClientcode, string tcterminalid, string tcFormcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/BulkDocumentsImport", ReplyAction="http://tempuri.org/IService1/BulkDocumentsImportResponse")]
        string BulkDocumentsImport(string Financialyear, string tcFormcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/BulkDocumentsImport", ReplyAction="http://tempuri.org/IService1/BulkDocumentsImportResponse")]
        System.Threading.Tasks.Task<string> BulkDocumentsImportAsync(string Financialyear, string tcFormcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getBobImportEKYC", ReplyAction="http://tempuri.org/IService1/getBobImportEKYCResponse")]
        string getBobImportEKYC(string icxmlfilename, string icreponsefilename, string tcModified);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getBobImportEKYC", ReplyAction="http://tempuri.org/IService1/getBobImportEKYCResponse")]
        System.Threading.Tasks.Task<string> getBobImportEKYCAsync(string icxmlfilename, string icreponsefilename, string tcModified);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getALLClientDetails", ReplyAction="http://tempuri.org/IService1/getALLClientDetailsResponse")]
        string getALLClientDetails(string tcclientid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getALLClientDetails", ReplyAction="http://tempuri.org/IService1/getALLClientDetailsResponse")]
        System.Threading.Tasks.Task<string> getALLClientDetailsAsync(string tcclientid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getRekycDetailsinxml", ReplyAction="http://tempuri.org/IService1/getRekycDetailsinxmlResponse")]
        string getRekycDetailsinxml(string tcclientid, string tcpassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getRekycDetailsinxml", ReplyAction="http://tempuri.org/IService1/getRekycDetailsinxmlResponse")]
        System.Threading.Tasks.Task<string> getRekycDetailsinxmlAsync(string tcclientid, string tcpassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateRekycDataXML", ReplyAction="http://tempuri.org/IService1/UpdateRekycDataXMLResponse")]
        string UpdateRekycDataXML(string tcrequestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateRekycDataXML", ReplyAction="http://tempuri.org/IService1/UpdateRekycDataXMLResponse")]
        System.Threading.Tasks.Task<string> UpdateRekycDataXMLAsync(string tcrequestid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getEKYCImportFront", ReplyAction="http://tempuri.org/IService1/getEKYCImportFrontResponse")]
        string getEKYCImportFront(string icxmlfilename, string icreponsefilename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getEKYCImportFront", ReplyAction="http://tempuri.org/IService1/getEKYCImportFrontResponse")]
        System.Threading.Tasks.Task<string> getEKYCImportFrontAsync(string icxmlfilename, string icreponsefilename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getBonanzaClientDetails", ReplyAction="http://tempuri.org/IService1/getBonanzaClientDetailsResponse")]
        string getBonanzaClientDetails(string tcdatecriteria, string tcstartdate, string tcenddate, int tnEntiredate, string tcLdclientcode, string tcNSDLboid, string tcCDSLboid, string tcPannumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getBonanzaClientDetails", ReplyAction="http://tempuri.org/IService1/getBonanzaClientDetailsResponse")]
        System.Threading.Tasks.Task<string> getBonanzaClientDetailsAsync(string tcdatecriteria, string tcstartdate, string tcenddate, int tnEntiredate, string tcLdclientcode, string tcNSDLboid, string tcCDSLboid, string tcPannumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientconfirm_new", ReplyAction="http://tempuri.org/IService1/getClientconfirm_newResponse")]
        string getClientconfirm_new(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientconfirm_new", ReplyAction="http://tempuri.org/IService1/getClientconfirm_newResponse")]
        System.Threading.Tasks.Task<string> getClientconfirm_newAsync(string Financialyear, bool tlCashsegment, string tcFormcode, string tcFirstname, string tcMiddlename, string tcLastname, string tcPannumber, string tcMobileno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientmodifieddata", ReplyAction="http://tempuri.org/IService1/getClientmodifieddataResponse")]
        string getClientmodifieddata(string DataString, string Financialyear, string FirmFilter, string tcUserid, string tcUserpsw, string tcRequesttype, string tcLDClientcode, string tcCDSLBoid, string tcNSDLBoid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/getClientmodifieddata", ReplyAction="http://tempuri.org/IService1/getClientmodifieddataResponse")]
        System.Threading.Tasks.Task<string> getClientmodifieddataAsync(string DataString, string Financialyear, string FirmFilter, string tcUserid, string tcUserpsw, string tcRequesttype, string tcLDClientcode, string tcCDSLBoid, string tcNSDLBoid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UploadFile", ReplyAction="http://tempuri.org/IService1/UploadFileResponse")]
        string UploadFile(string tcFilename, byte[] f);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UploadFile", ReplyAction="http://tempuri.org/IService1/UploadFileResponse")]
        System.Threading.Tasks.Task<string> UploadFileAsync(string tcFilename, byte[] f);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DownloadFile", ReplyAction="http://tempuri.org/IService1/DownloadFileResponse")]
        byte[] DownloadFile(string tcFilename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DownloadFile", ReplyAction="http://tempuri.org/IService1/DownloadFileResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadFileAsync(string tcFilename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateEsignDetails", ReplyAction="http://tempuri.org/IService1/UpdateEsignDetailsResponse")]
        string UpdateEsignDetails(int tnAngleselection, string tcFormcode, string tcfilename, string tcEsignstatus, string tcEsigndoneby);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateEsignDetails", ReplyAction="http://tempuri.org/IService1/UpdateEsignDetailsResponse")]
        System.Threading.Tasks.Task<string> UpdateEsignDetailsAsync(int tnAngleselection, string tcFormcode, string tcfilename, string tcEsignstatus, string tcEsigndoneby);
    }
}
