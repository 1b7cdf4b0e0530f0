namespace ZendaDor.NdmlPanservice {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.webservice.pan.kra.ndml.com/", ConfigurationName="NdmlPanservice.PANServiceImpl")]
    public interface PANServiceImpl {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panInquiryDetailsRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panInquiryDetailsResponse")]
        ZendaDor.NdmlPanservice.panInquiryDetailsResponse panInquiryDetails(ZendaDor.NdmlPanservice.panInquiryDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panInquiryDetailsRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panInquiryDetailsResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panInquiryDetailsResponse> panInquiryDetailsAsync(ZendaDor.NdmlPanservice.panInquiryDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsResponse")]
        ZendaDor.NdmlPanservice.panDownloadDetailsResponse panDownloadDetails(ZendaDor.NdmlPanservice.panDownloadDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panDownloadDetailsResponse> panDownloadDetailsAsync(ZendaDor.NdmlPanservice.panDownloadDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsCompleteRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsCompleteResponse")]
        ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponse panDownloadDetailsComplete(ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsCompleteRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/panDownloadDetailsCompleteResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponse> panDownloadDetailsCompleteAsync(ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeResponse")]
        ZendaDor.NdmlPanservice.getPasscodeResponse getPasscode(ZendaDor.NdmlPanservice.getPasscodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.getPasscodeResponse> getPasscodeAsync(ZendaDor.NdmlPanservice.getPasscodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationResponse")]
        ZendaDor.NdmlPanservice.processModificationResponse processModification(ZendaDor.NdmlPanservice.processModificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.processModificationResponse> processModificationAsync(ZendaDor.NdmlPanservice.processModificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationTestRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationTestResponse")]
        ZendaDor.NdmlPanservice.processModificationTestResponse processModificationTest(ZendaDor.NdmlPanservice.processModificationTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationTestRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/processModificationTestResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.processModificationTestResponse> processModificationTestAsync(ZendaDor.NdmlPanservice.processModificationTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeTestRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeTestResponse")]
        ZendaDor.NdmlPanservice.getPasscodeTestResponse getPasscodeTest(ZendaDor.NdmlPanservice.getPasscodeTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeTestRequest", ReplyAction="http://service.webservice.pan.kra.ndml.com/PANServiceImpl/getPasscodeTestResponse")]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.getPasscodeTestResponse> getPasscodeTestAsync(ZendaDor.NdmlPanservice.getPasscodeTestRequest request);
    }
}
