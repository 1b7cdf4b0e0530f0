namespace ZendaDor.NdmlPanservice {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class panInquiryDetailsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="panInquiryDetails", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.panInquiryDetailsRequestBody Body;
        
        public panInquiryDetailsRequest() {
        }
        
        public panInquiryDetailsRequest(ZendaDor.NdmlPanservice.panInquiryDetailsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class panInquiryDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="panInquiryDetailsResponse", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.panInquiryDetailsResponseBody Body;
        
        public panInquiryDetailsResponse() {
        }
        
        public panInquiryDetailsResponse(ZendaDor.NdmlPanservice.panInquiryDetailsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class panInquiryDetailsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public panInquiryDetailsResponseBody() {
        }
        
        public panInquiryDetailsResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class panDownloadDetailsCompleteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="panDownloadDetailsCompleteResponse", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponseBody Body;
        
        public panDownloadDetailsCompleteResponse() {
        }
        
        public panDownloadDetailsCompleteResponse(ZendaDor.NdmlPanservice.panDownloadDetailsCompleteResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class panDownloadDetailsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public panDownloadDetailsResponseBody() {
        }
        
        public panDownloadDetailsResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPasscodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPasscode", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.getPasscodeRequestBody Body;
        
        public getPasscodeRequest() {
        }
        
        public getPasscodeRequest(ZendaDor.NdmlPanservice.getPasscodeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class getPasscodeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public getPasscodeResponseBody() {
        }
        
        public getPasscodeResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processModificationTestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="processModificationTest", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.processModificationTestRequestBody Body;
        
        public processModificationTestRequest() {
        }
        
        public processModificationTestRequest(ZendaDor.NdmlPanservice.processModificationTestRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class processModificationTestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="processModificationTestResponse", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.processModificationTestResponseBody Body;
        
        public processModificationTestResponse() {
        }
        
        public processModificationTestResponse(ZendaDor.NdmlPanservice.processModificationTestResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class processModificationTestResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public processModificationTestResponseBody() {
        }
        
        public processModificationTestResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPasscodeTestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPasscodeTest", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.getPasscodeTestRequestBody Body;
        
        public getPasscodeTestRequest() {
        }
        
        public getPasscodeTestRequest(ZendaDor.NdmlPanservice.getPasscodeTestRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPasscodeTestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPasscodeTestResponse", Namespace="http://service.webservice.pan.kra.ndml.com/", Order=0)]
        public ZendaDor.NdmlPanservice.getPasscodeTestResponseBody Body;
        
        public getPasscodeTestResponse() {
        }
        
        public getPasscodeTestResponse(ZendaDor.NdmlPanservice.getPasscodeTestResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class getPasscodeTestResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public getPasscodeTestResponseBody() {
        }
        
        public getPasscodeTestResponseBody(string @return) {
            this.@return = @return;
        }
    }
}
