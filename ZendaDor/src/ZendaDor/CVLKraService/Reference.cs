namespace ZendaDor.CVLKraService {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPassword", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.GetPasswordRequestBody Body;
        
        public GetPasswordRequest() {
        }
        
        public GetPasswordRequest(ZendaDor.CVLKraService.GetPasswordRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPasswordResponse", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.GetPasswordResponseBody Body;
        
        public GetPasswordResponse() {
        }
        
        public GetPasswordResponse(ZendaDor.CVLKraService.GetPasswordResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetPasswordRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ZendaDor.CVLKraService.CVLKRAWebApi webApi;
        
        public GetPasswordRequestBody() {
        }
        
        public GetPasswordRequestBody(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            this.webApi = webApi;
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CVLKRAWebApi", Namespace="https://krapancheck.cvlindia.com")]
    public class CVLKRAWebApi : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string inputXmlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string panField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string userNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string posCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string passwordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string passKeyField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string inputXml {
            get {
                return this.inputXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.inputXmlField, value) != true)) {
                    this.inputXmlField = value;
                    this.RaisePropertyChanged("inputXml");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string pan {
            get {
                return this.panField;
            }
            set {
                if ((object.ReferenceEquals(this.panField, value) != true)) {
                    this.panField = value;
                    this.RaisePropertyChanged("pan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                if ((object.ReferenceEquals(this.userNameField, value) != true)) {
                    this.userNameField = value;
                    this.RaisePropertyChanged("userName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string posCode {
            get {
                return this.posCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.posCodeField, value) != true)) {
                    this.posCodeField = value;
                    this.RaisePropertyChanged("posCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string passKey {
            get {
                return this.passKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.passKeyField, value) != true)) {
                    this.passKeyField = value;
                    this.RaisePropertyChanged("passKey");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPasswordResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.Linq.XElement GetPasswordResult;
        
        public GetPasswordResponseBody() {
        }
        
        public GetPasswordResponseBody(System.Xml.Linq.XElement GetPasswordResult) {
            this.GetPasswordResult = GetPasswordResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPanStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPanStatus", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.GetPanStatusRequestBody Body;
        
        public GetPanStatusRequest() {
        }
        
        public GetPanStatusRequest(ZendaDor.CVLKraService.GetPanStatusRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPanStatusRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ZendaDor.CVLKraService.CVLKRAWebApi webApi;
        
        public GetPanStatusRequestBody() {
        }
        
        public GetPanStatusRequestBody(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            this.webApi = webApi;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetPanStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPanStatusResponse", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.GetPanStatusResponseBody Body;
        
        public GetPanStatusResponse() {
        }
        
        public GetPanStatusResponse(ZendaDor.CVLKraService.GetPanStatusResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SolicitPANDetailsFetchALLKRARequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SolicitPANDetailsFetchALLKRA", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequestBody Body;
        
        public SolicitPANDetailsFetchALLKRARequest() {
        }
        
        public SolicitPANDetailsFetchALLKRARequest(ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SolicitPANDetailsFetchALLKRARequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ZendaDor.CVLKraService.CVLKRAWebApi webApi;
        
        public SolicitPANDetailsFetchALLKRARequestBody() {
        }
        
        public SolicitPANDetailsFetchALLKRARequestBody(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            this.webApi = webApi;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SolicitPANDetailsFetchALLKRAResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SolicitPANDetailsFetchALLKRAResponse", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponseBody Body;
        
        public SolicitPANDetailsFetchALLKRAResponse() {
        }
        
        public SolicitPANDetailsFetchALLKRAResponse(ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InsertUpdateKYCRecordResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.Linq.XElement InsertUpdateKYCRecordResult;
        
        public InsertUpdateKYCRecordResponseBody() {
        }
        
        public InsertUpdateKYCRecordResponseBody(System.Xml.Linq.XElement InsertUpdateKYCRecordResult) {
            this.InsertUpdateKYCRecordResult = InsertUpdateKYCRecordResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CVLPanInquiryClient : System.ServiceModel.ClientBase<ZendaDor.CVLKraService.ICVLPanInquiry>, ZendaDor.CVLKraService.ICVLPanInquiry {
        
        public CVLPanInquiryClient() {
        }
        
        public CVLPanInquiryClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CVLPanInquiryClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CVLPanInquiryClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CVLPanInquiryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.CVLKraService.GetPasswordResponse ZendaDor.CVLKraService.ICVLPanInquiry.GetPassword(ZendaDor.CVLKraService.GetPasswordRequest request) {
            return base.Channel.GetPassword(request);
        }
        
        public System.Xml.Linq.XElement GetPassword(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.GetPasswordRequest inValue = new ZendaDor.CVLKraService.GetPasswordRequest();
            inValue.Body = new ZendaDor.CVLKraService.GetPasswordRequestBody();
            inValue.Body.webApi = webApi;
            ZendaDor.CVLKraService.GetPasswordResponse retVal = ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).GetPassword(inValue);
            return retVal.Body.GetPasswordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.GetPasswordResponse> ZendaDor.CVLKraService.ICVLPanInquiry.GetPasswordAsync(ZendaDor.CVLKraService.GetPasswordRequest request) {
            return base.Channel.GetPasswordAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.CVLKraService.GetPasswordResponse> GetPasswordAsync(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.GetPasswordRequest inValue = new ZendaDor.CVLKraService.GetPasswordRequest();
            inValue.Body = new ZendaDor.CVLKraService.GetPasswordRequestBody();
            inValue.Body.webApi = webApi;
            return ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).GetPasswordAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.CVLKraService.GetPanStatusResponse ZendaDor.CVLKraService.ICVLPanInquiry.GetPanStatus(ZendaDor.CVLKraService.GetPanStatusRequest request) {
            return base.Channel.GetPanStatus(request);
        }
        
        public System.Xml.Linq.XElement GetPanStatus(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.GetPanStatusRequest inValue = new ZendaDor.CVLKraService.GetPanStatusRequest();
            inValue.Body = new ZendaDor.CVLKraService.GetPanStatusRequestBody();
            inValue.Body.webApi = webApi;
            ZendaDor.CVLKraService.GetPanStatusResponse retVal = ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).GetPanStatus(inValue);
            return retVal.Body.GetPanStatusResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.GetPanStatusResponse> ZendaDor.CVLKraService.ICVLPanInquiry.GetPanStatusAsync(ZendaDor.CVLKraService.GetPanStatusRequest request) {
            return base.Channel.GetPanStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.CVLKraService.GetPanStatusResponse> GetPanStatusAsync(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.GetPanStatusRequest inValue = new ZendaDor.CVLKraService.GetPanStatusRequest();
            inValue.Body = new ZendaDor.CVLKraService.GetPanStatusRequestBody();
            inValue.Body.webApi = webApi;
            return ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).GetPanStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponse ZendaDor.CVLKraService.ICVLPanInquiry.SolicitPANDetailsFetchALLKRA(ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest request) {
            return base.Channel.SolicitPANDetailsFetchALLKRA(request);
        }
        
        public System.Xml.Linq.XElement SolicitPANDetailsFetchALLKRA(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest inValue = new ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest();
            inValue.Body = new ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequestBody();
            inValue.Body.webApi = webApi;
            ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponse retVal = ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).SolicitPANDetailsFetchALLKRA(inValue);
            return retVal.Body.SolicitPANDetailsFetchALLKRAResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponse> ZendaDor.CVLKraService.ICVLPanInquiry.SolicitPANDetailsFetchALLKRAAsync(ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest request) {
            return base.Channel.SolicitPANDetailsFetchALLKRAAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponse> SolicitPANDetailsFetchALLKRAAsync(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest inValue = new ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest();
            inValue.Body = new ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequestBody();
            inValue.Body.webApi = webApi;
            return ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).SolicitPANDetailsFetchALLKRAAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.CVLKraService.InsertUpdateKYCRecordResponse ZendaDor.CVLKraService.ICVLPanInquiry.InsertUpdateKYCRecord(ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest request) {
            return base.Channel.InsertUpdateKYCRecord(request);
        }
        
        public System.Xml.Linq.XElement InsertUpdateKYCRecord(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest inValue = new ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest();
            inValue.Body = new ZendaDor.CVLKraService.InsertUpdateKYCRecordRequestBody();
            inValue.Body.webApi = webApi;
            ZendaDor.CVLKraService.InsertUpdateKYCRecordResponse retVal = ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).InsertUpdateKYCRecord(inValue);
            return retVal.Body.InsertUpdateKYCRecordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.InsertUpdateKYCRecordResponse> ZendaDor.CVLKraService.ICVLPanInquiry.InsertUpdateKYCRecordAsync(ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest request) {
            return base.Channel.InsertUpdateKYCRecordAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.CVLKraService.InsertUpdateKYCRecordResponse> InsertUpdateKYCRecordAsync(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest inValue = new ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest();
            inValue.Body = new ZendaDor.CVLKraService.InsertUpdateKYCRecordRequestBody();
            inValue.Body.webApi = webApi;
            return ((ZendaDor.CVLKraService.ICVLPanInquiry)(this)).InsertUpdateKYCRecordAsync(inValue);
        }
    }
    
    // The message types below were missing from the first commit; written in the form of those above.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    public class GetPanStatusResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.Linq.XElement GetPanStatusResult;
        
        public GetPanStatusResponseBody() {
        }
        
        public GetPanStatusResponseBody(System.Xml.Linq.XElement GetPanStatusResult) {
            this.GetPanStatusResult = GetPanStatusResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    public class SolicitPANDetailsFetchALLKRAResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.Linq.XElement SolicitPANDetailsFetchALLKRAResult;
        
        public SolicitPANDetailsFetchALLKRAResponseBody() {
        }
        
        public SolicitPANDetailsFetchALLKRAResponseBody(System.Xml.Linq.XElement SolicitPANDetailsFetchALLKRAResult) {
            this.SolicitPANDetailsFetchALLKRAResult = SolicitPANDetailsFetchALLKRAResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InsertUpdateKYCRecordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InsertUpdateKYCRecord", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.InsertUpdateKYCRecordRequestBody Body;
        
        public InsertUpdateKYCRecordRequest() {
        }
        
        public InsertUpdateKYCRecordRequest(ZendaDor.CVLKraService.InsertUpdateKYCRecordRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://krapancheck.cvlindia.com")]
    public class InsertUpdateKYCRecordRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ZendaDor.CVLKraService.CVLKRAWebApi webApi;
        
        public InsertUpdateKYCRecordRequestBody() {
        }
        
        public InsertUpdateKYCRecordRequestBody(ZendaDor.CVLKraService.CVLKRAWebApi webApi) {
            this.webApi = webApi;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InsertUpdateKYCRecordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InsertUpdateKYCRecordResponse", Namespace="https://krapancheck.cvlindia.com", Order=0)]
        public ZendaDor.CVLKraService.InsertUpdateKYCRecordResponseBody Body;
        
        public InsertUpdateKYCRecordResponse() {
        }
        
        public InsertUpdateKYCRecordResponse(ZendaDor.CVLKraService.InsertUpdateKYCRecordResponseBody Body) {
            this.Body = Body;
        }
    }
}
