namespace ZendaDor.NdmlKraService {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://common.nsdl.com", ConfigurationName="NdmlKraService.OkraServiceImpl")]
    public interface OkraServiceImpl {
        
        [System.ServiceModel.OperationContractAttribute(Action="getPanDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="getPanDetailReturn")]
        ZendaDor.NdmlKraService.getPanDetailResponse getPanDetail(ZendaDor.NdmlKraService.getPanDetailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPanDetail", ReplyAction="*")]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.getPanDetailResponse> getPanDetailAsync(ZendaDor.NdmlKraService.getPanDetailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="getPasswordReturn")]
        ZendaDor.NdmlKraService.getPasswordResponse getPassword(ZendaDor.NdmlKraService.getPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPassword", ReplyAction="*")]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.getPasswordResponse> getPasswordAsync(ZendaDor.NdmlKraService.getPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="processModification", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="processModificationReturn")]
        ZendaDor.NdmlKraService.processModificationResponse processModification(ZendaDor.NdmlKraService.processModificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="processModification", ReplyAction="*")]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.processModificationResponse> processModificationAsync(ZendaDor.NdmlKraService.processModificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="processPanFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="processPanFileReturn")]
        ZendaDor.NdmlKraService.processPanFileResponse processPanFile(ZendaDor.NdmlKraService.processPanFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="processPanFile", ReplyAction="*")]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.processPanFileResponse> processPanFileAsync(ZendaDor.NdmlKraService.processPanFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="registrationReturn")]
        ZendaDor.NdmlKraService.registrationResponse registration(ZendaDor.NdmlKraService.registrationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<ZendaDor.NdmlKraService.registrationResponse> registrationAsync(ZendaDor.NdmlKraService.registrationRequest request);
    }
}
