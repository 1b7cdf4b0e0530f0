// The message types of the NdmlKraService reference (missing from the first commit), in the form svcutil generates them
// for an XmlSerializer contract; members as OkraServiceImplClient uses them.
namespace ZendaDor.NdmlKraService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPanDetail", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class getPanDetailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("input", IsNullable=true)]
        public System.Nullable<sbyte>[] input;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=1)]
        public string userId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=2)]
        public string userPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=3)]
        public string passKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=4)]
        public string okraCd;
        
        public getPanDetailRequest() {
        }
        
        public getPanDetailRequest(System.Nullable<sbyte>[] input, string userId, string userPassword, string passKey, string okraCd) {
            this.input = input;
            this.userId = userId;
            this.userPassword = userPassword;
            this.passKey = passKey;
            this.okraCd = okraCd;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPanDetailResponse", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class getPanDetailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPanDetailReturn", IsNullable=true)]
        public System.Nullable<sbyte>[] getPanDetailReturn;
        
        public getPanDetailResponse() {
        }
        
        public getPanDetailResponse(System.Nullable<sbyte>[] getPanDetailReturn) {
            this.getPanDetailReturn = getPanDetailReturn;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPassword", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class getPasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=1)]
        public string key;
        
        public getPasswordRequest() {
        }
        
        public getPasswordRequest(string password, string key) {
            this.password = password;
            this.key = key;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPasswordResponse", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class getPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        public string getPasswordReturn;
        
        public getPasswordResponse() {
        }
        
        public getPasswordResponse(string getPasswordReturn) {
            this.getPasswordReturn = getPasswordReturn;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="processModification", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class processModificationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("input", IsNullable=true)]
        public System.Nullable<sbyte>[] input;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=1)]
        public string userId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=2)]
        public string userPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=3)]
        public string passKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=4)]
        public string okraCd;
        
        public processModificationRequest() {
        }
        
        public processModificationRequest(System.Nullable<sbyte>[] input, string userId, string userPassword, string passKey, string okraCd) {
            this.input = input;
            this.userId = userId;
            this.userPassword = userPassword;
            this.passKey = passKey;
            this.okraCd = okraCd;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="processModificationResponse", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class processModificationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("processModificationReturn", IsNullable=true)]
        public System.Nullable<sbyte>[] processModificationReturn;
        
        public processModificationResponse() {
        }
        
        public processModificationResponse(System.Nullable<sbyte>[] processModificationReturn) {
            this.processModificationReturn = processModificationReturn;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="processPanFile", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class processPanFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("input", IsNullable=true)]
        public System.Nullable<sbyte>[] input;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=1)]
        public string userId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=2)]
        public string userPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=3)]
        public string passKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=4)]
        public string okraCd;
        
        public processPanFileRequest() {
        }
        
        public processPanFileRequest(System.Nullable<sbyte>[] input, string userId, string userPassword, string passKey, string okraCd) {
            this.input = input;
            this.userId = userId;
            this.userPassword = userPassword;
            this.passKey = passKey;
            this.okraCd = okraCd;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="processPanFileResponse", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class processPanFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("processPanFileReturn", IsNullable=true)]
        public System.Nullable<sbyte>[] processPanFileReturn;
        
        public processPanFileResponse() {
        }
        
        public processPanFileResponse(System.Nullable<sbyte>[] processPanFileReturn) {
            this.processPanFileReturn = processPanFileReturn;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="registration", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class registrationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("input")]
        public sbyte[] input;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=1)]
        public string userId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=2)]
        public string userPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=3)]
        public string passKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=4)]
        public string okraCdOrMiId;
        
        public registrationRequest() {
        }
        
        public registrationRequest(sbyte[] input, string userId, string userPassword, string passKey, string okraCdOrMiId) {
            this.input = input;
            this.userId = userId;
            this.userPassword = userPassword;
            this.passKey = passKey;
            this.okraCdOrMiId = okraCdOrMiId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="registrationResponse", WrapperNamespace="http://common.nsdl.com", IsWrapped=true)]
    public partial class registrationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://common.nsdl.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("registrationReturn")]
        public sbyte[] registrationReturn;
        
        public registrationResponse() {
        }
        
        public registrationResponse(sbyte[] registrationReturn) {
            this.registrationReturn = registrationReturn;
        }
    }
}
