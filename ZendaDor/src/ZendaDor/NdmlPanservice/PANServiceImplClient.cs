namespace ZendaDor.NdmlPanservice {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PANServiceImplClient : System.ServiceModel.ClientBase<ZendaDor.NdmlPanservice.PANServiceImpl>, ZendaDor.NdmlPanservice.PANServiceImpl {
        
        public PANServiceImplClient() {
        }
        
        public PANServiceImplClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PANServiceImplClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PANServiceImplClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PANServiceImplClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.panInquiryDetailsResponse ZendaDor.NdmlPanservice.PANServiceImpl.panInquiryDetails(ZendaDor.NdmlPanservice.panInquiryDetailsRequest request) {
            return base.Channel.panInquiryDetails(request);
        }
        
        public string panInquiryDetails(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.panInquiryDetailsRequest inValue = new ZendaDor.NdmlPanservice.panInquiryDetailsRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.panInquiryDetailsRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            ZendaDor.NdmlPanservice.panInquiryDetailsResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).panInquiryDetails(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panInquiryDetailsResponse> ZendaDor.NdmlPanservice.PANServiceImpl.panInquiryDetailsAsync(ZendaDor.NdmlPanservice.panInquiryDetailsRequest request) {
            return base.Channel.panInquiryDetailsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panInquiryDetailsResponse> panInquiryDetailsAsync(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.panInquiryDetailsRequest inValue = new ZendaDor.NdmlPanservice.panInquiryDetailsRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.panInquiryDetailsRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).panInquiryDetailsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.panDownloadDetailsResponse ZendaDor.NdmlPanservice.PANServiceImpl.panDownloadDetails(ZendaDor.NdmlPanservice.panDownloadDetailsRequest request) {
            return base.Channel.panDownloadDetails(request);
        }
        
        public string panDownloadDetails(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.panDownloadDetailsRequest inValue = new ZendaDor.NdmlPanservice.panDownloadDetailsRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.panDownloadDetailsRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            ZendaDor.NdmlPanservice.panDownloadDetailsResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).panDownloadDetails(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panDownloadDetailsResponse> ZendaDor.NdmlPanservice.PANServiceImpl.panDownloadDetailsAsync(ZendaDor.NdmlPanservice.panDownloadDetailsRequest request) {
            return base.Channel.panDownloadDetailsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panDownloadDetailsResponse> panDownloadDetailsAsync(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.panDownloadDetailsRequest inValue = new ZendaDor.NdmlPanservice.panDownloadDetailsRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.panDownloadDetailsRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).panDownloadDetailsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponse ZendaDor.NdmlPanservice.PANServiceImpl.panDownloadDetailsComplete(ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest request) {
            return base.Channel.panDownloadDetailsComplete(request);
        }
        
        public string panDownloadDetailsComplete(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest inValue = new ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).panDownloadDetailsComplete(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponse> ZendaDor.NdmlPanservice.PANServiceImpl.panDownloadDetailsCompleteAsync(ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest request) {
            return base.Channel.panDownloadDetailsCompleteAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponse> panDownloadDetailsCompleteAsync(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest inValue = new ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.panDownloadDetailsCompleteRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).panDownloadDetailsCompleteAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.getPasscodeResponse ZendaDor.NdmlPanservice.PANServiceImpl.getPasscode(ZendaDor.NdmlPanservice.getPasscodeRequest request) {
            return base.Channel.getPasscode(request);
        }
        
        public string getPasscode(string arg0, string arg1) {
            ZendaDor.NdmlPanservice.getPasscodeRequest inValue = new ZendaDor.NdmlPanservice.getPasscodeRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.getPasscodeRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            ZendaDor.NdmlPanservice.getPasscodeResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).getPasscode(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.getPasscodeResponse> ZendaDor.NdmlPanservice.PANServiceImpl.getPasscodeAsync(ZendaDor.NdmlPanservice.getPasscodeRequest request) {
            return base.Channel.getPasscodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.getPasscodeResponse> getPasscodeAsync(string arg0, string arg1) {
            ZendaDor.NdmlPanservice.getPasscodeRequest inValue = new ZendaDor.NdmlPanservice.getPasscodeRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.getPasscodeRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).getPasscodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.processModificationResponse ZendaDor.NdmlPanservice.PANServiceImpl.processModification(ZendaDor.NdmlPanservice.processModificationRequest request) {
            return base.Channel.processModification(request);
        }
        
        public string processModification(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.processModificationRequest inValue = new ZendaDor.NdmlPanservice.processModificationRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.processModificationRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            ZendaDor.NdmlPanservice.processModificationResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).processModification(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.processModificationResponse> ZendaDor.NdmlPanservice.PANServiceImpl.processModificationAsync(ZendaDor.NdmlPanservice.processModificationRequest request) {
            return base.Channel.processModificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.processModificationResponse> processModificationAsync(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.processModificationRequest inValue = new ZendaDor.NdmlPanservice.processModificationRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.processModificationRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).processModificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.processModificationTestResponse ZendaDor.NdmlPanservice.PANServiceImpl.processModificationTest(ZendaDor.NdmlPanservice.processModificationTestRequest request) {
            return base.Channel.processModificationTest(request);
        }
        
        public string processModificationTest(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.processModificationTestRequest inValue = new ZendaDor.NdmlPanservice.processModificationTestRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.processModificationTestRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            ZendaDor.NdmlPanservice.processModificationTestResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).processModificationTest(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.processModificationTestResponse> ZendaDor.NdmlPanservice.PANServiceImpl.processModificationTestAsync(ZendaDor.NdmlPanservice.processModificationTestRequest request) {
            return base.Channel.processModificationTestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.processModificationTestResponse> processModificationTestAsync(string arg0, string arg1, string arg2, string arg3) {
            ZendaDor.NdmlPanservice.processModificationTestRequest inValue = new ZendaDor.NdmlPanservice.processModificationTestRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.processModificationTestRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            inValue.Body.arg3 = arg3;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).processModificationTestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlPanservice.getPasscodeTestResponse ZendaDor.NdmlPanservice.PANServiceImpl.getPasscodeTest(ZendaDor.NdmlPanservice.getPasscodeTestRequest request) {
            return base.Channel.getPasscodeTest(request);
        }
        
        public string getPasscodeTest(string arg0, string arg1) {
            ZendaDor.NdmlPanservice.getPasscodeTestRequest inValue = new ZendaDor.NdmlPanservice.getPasscodeTestRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.getPasscodeTestRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            ZendaDor.NdmlPanservice.getPasscodeTestResponse retVal = ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).getPasscodeTest(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.getPasscodeTestResponse> ZendaDor.NdmlPanservice.PANServiceImpl.getPasscodeTestAsync(ZendaDor.NdmlPanservice.getPasscodeTestRequest request) {
            return base.Channel.getPasscodeTestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlPanservice.getPasscodeTestResponse> getPasscodeTestAsync(string arg0, string arg1) {
            ZendaDor.NdmlPanservice.getPasscodeTestRequest inValue = new ZendaDor.NdmlPanservice.getPasscodeTestRequest();
            inValue.Body = new ZendaDor.NdmlPanservice.getPasscodeTestRequestBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            return ((ZendaDor.NdmlPanservice.PANServiceImpl)(this)).getPasscodeTestAsync(inValue);
        }
    }
}
