namespace ZendaDor.FTApiCall {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserCreationClient : System.ServiceModel.ClientBase<ZendaDor.FTApiCall.UserCreation>, ZendaDor.FTApiCall.UserCreation {
        
        public UserCreationClient() {
        }
        
        public UserCreationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserCreationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserCreationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserCreationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string Login(string strRequestData) {
            return base.Channel.Login(strRequestData);
        }
        
        public string LogOff(string strRequestData) {
            return base.Channel.LogOff(strRequestData);
        }
        
        public string CreateRetailUser(string strRequestUserData) {
            return base.Channel.CreateRetailUser(strRequestUserData);
        }
        
        public string UpdatePGLimits(string strRequestUserData) {
            return base.Channel.UpdatePGLimits(strRequestUserData);
        }
        
        public string UpdateUserTemplate(string strRequestData) {
            return base.Channel.UpdateUserTemplate(strRequestData);
        }
        
        public string UpdateQVLTemplate(string strRequestData) {
            return base.Channel.UpdateQVLTemplate(strRequestData);
        }
        
        public string DealerToClientMapping(string strRequestData) {
            return base.Channel.DealerToClientMapping(strRequestData);
        }
        
        public string FundsViewSummary(string strRequestData) {
            return base.Channel.FundsViewSummary(strRequestData);
        }
        
        public string GetPeriodicityList(string strRequestData) {
            return base.Channel.GetPeriodicityList(strRequestData);
        }
        
        public string UpdateRetailUser(string strRequestUserData) {
            return base.Channel.UpdateRetailUser(strRequestUserData);
        }
        
        public string UpdateSIMCTTemplate(string strRequestUserData) {
            return base.Channel.UpdateSIMCTTemplate(strRequestUserData);
        }
    }
}
