namespace ZendaDor.NdmlKraService {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class OkraServiceImplClient : System.ServiceModel.ClientBase<ZendaDor.NdmlKraService.OkraServiceImpl>, ZendaDor.NdmlKraService.OkraServiceImpl {
        
        public OkraServiceImplClient() {
        }
        
        public OkraServiceImplClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OkraServiceImplClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OkraServiceImplClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OkraServiceImplClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlKraService.getPanDetailResponse ZendaDor.NdmlKraService.OkraServiceImpl.getPanDetail(ZendaDor.NdmlKraService.getPanDetailRequest request) {
            return base.Channel.getPanDetail(request);
        }
        
        public sbyte?[] getPanDetail(sbyte?[] input, string userId, string userPassword, string passKey, string okraCd) {
            ZendaDor.NdmlKraService.getPanDetailRequest inValue = new ZendaDor.NdmlKraService.getPanDetailRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCd = okraCd;
            ZendaDor.NdmlKraService.getPanDetailResponse retVal = ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).getPanDetail(inValue);
            return retVal.getPanDetailReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.getPanDetailResponse> ZendaDor.NdmlKraService.OkraServiceImpl.getPanDetailAsync(ZendaDor.NdmlKraService.getPanDetailRequest request) {
            return base.Channel.getPanDetailAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlKraService.getPanDetailResponse> getPanDetailAsync(sbyte?[] input, string userId, string userPassword, string passKey, string okraCd) {
            ZendaDor.NdmlKraService.getPanDetailRequest inValue = new ZendaDor.NdmlKraService.getPanDetailRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCd = okraCd;
            return ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).getPanDetailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlKraService.getPasswordResponse ZendaDor.NdmlKraService.OkraServiceImpl.getPassword(ZendaDor.NdmlKraService.getPasswordRequest request) {
            return base.Channel.getPassword(request);
        }
        
        public string getPassword(string password, string key) {
            ZendaDor.NdmlKraService.getPasswordRequest inValue = new ZendaDor.NdmlKraService.getPasswordRequest();
            inValue.password = password;
            inValue.key = key;
            ZendaDor.NdmlKraService.getPasswordResponse retVal = ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).getPassword(inValue);
            return retVal.getPasswordReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.getPasswordResponse> ZendaDor.NdmlKraService.OkraServiceImpl.getPasswordAsync(ZendaDor.NdmlKraService.getPasswordRequest request) {
            return base.Channel.getPasswordAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlKraService.getPasswordResponse> getPasswordAsync(string password, string key) {
            ZendaDor.NdmlKraService.getPasswordRequest inValue = new ZendaDor.NdmlKraService.getPasswordRequest();
            inValue.password = password;
            inValue.key = key;
            return ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).getPasswordAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlKraService.processModificationResponse ZendaDor.NdmlKraService.OkraServiceImpl.processModification(ZendaDor.NdmlKraService.processModificationRequest request) {
            return base.Channel.processModification(request);
        }
        
        public sbyte?[] processModification(sbyte?[] input, string userId, string userPassword, string passKey, string okraCd) {
            ZendaDor.NdmlKraService.processModificationRequest inValue = new ZendaDor.NdmlKraService.processModificationRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCd = okraCd;
            ZendaDor.NdmlKraService.processModificationResponse retVal = ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).processModification(inValue);
            return retVal.processModificationReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.processModificationResponse> ZendaDor.NdmlKraService.OkraServiceImpl.processModificationAsync(ZendaDor.NdmlKraService.processModificationRequest request) {
            return base.Channel.processModificationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlKraService.processModificationResponse> processModificationAsync(sbyte?[] input, string userId, string userPassword, string passKey, string okraCd) {
            ZendaDor.NdmlKraService.processModificationRequest inValue = new ZendaDor.NdmlKraService.processModificationRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCd = okraCd;
            return ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).processModificationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlKraService.processPanFileResponse ZendaDor.NdmlKraService.OkraServiceImpl.processPanFile(ZendaDor.NdmlKraService.processPanFileRequest request) {
            return base.Channel.processPanFile(request);
        }
        
        public sbyte?[] processPanFile(sbyte?[] input, string userId, string userPassword, string passKey, string okraCd) {
            ZendaDor.NdmlKraService.processPanFileRequest inValue = new ZendaDor.NdmlKraService.processPanFileRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCd = okraCd;
            ZendaDor.NdmlKraService.processPanFileResponse retVal = ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).processPanFile(inValue);
            return retVal.processPanFileReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.processPanFileResponse> ZendaDor.NdmlKraService.OkraServiceImpl.processPanFileAsync(ZendaDor.NdmlKraService.processPanFileRequest request) {
            return base.Channel.processPanFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlKraService.processPanFileResponse> processPanFileAsync(sbyte?[] input, string userId, string userPassword, string passKey, string okraCd) {
            ZendaDor.NdmlKraService.processPanFileRequest inValue = new ZendaDor.NdmlKraService.processPanFileRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCd = okraCd;
            return ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).processPanFileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ZendaDor.NdmlKraService.registrationResponse ZendaDor.NdmlKraService.OkraServiceImpl.registration(ZendaDor.NdmlKraService.registrationRequest request) {
            return base.Channel.registration(request);
        }
        
        public sbyte[] registration(sbyte[] input, string userId, string userPassword, string passKey, string okraCdOrMiId) {
            ZendaDor.NdmlKraService.registrationRequest inValue = new ZendaDor.NdmlKraService.registrationRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCdOrMiId = okraCdOrMiId;
            ZendaDor.NdmlKraService.registrationResponse retVal = ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).registration(inValue);
            return retVal.registrationReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.registrationResponse> ZendaDor.NdmlKraService.OkraServiceImpl.registrationAsync(ZendaDor.NdmlKraService.registrationRequest request) {
            return base.Channel.registrationAsync(request);
        }
        
        public System.Threading.Tasks.Task<ZendaDor.NdmlKraService.registrationResponse> registrationAsync(sbyte[] input, string userId, string userPassword, string passKey, string okraCdOrMiId) {
            ZendaDor.NdmlKraService.registrationRequest inValue = new ZendaDor.NdmlKraService.registrationRequest();
            inValue.input = input;
            inValue.userId = userId;
            inValue.userPassword = userPassword;
            inValue.passKey = passKey;
            inValue.okraCdOrMiId = okraCdOrMiId;
            return ((ZendaDor.NdmlKraService.OkraServiceImpl)(this)).registrationAsync(inValue);
        }
    }
}
