namespace ZendaDor.CVLKraService {
    using ZendaDor = global::ZendaDor; // ZendaDor.<Ref>.T below names the namespace, not the service class ZendaDor.ZendaDor
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://krapancheck.cvlindia.com", ConfigurationName="CVLKraService.ICVLPanInquiry")]
    public interface ICVLPanInquiry {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPassword", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPasswordResponse")]
        ZendaDor.CVLKraService.GetPasswordResponse GetPassword(ZendaDor.CVLKraService.GetPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPassword", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPasswordResponse")]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.GetPasswordResponse> GetPasswordAsync(ZendaDor.CVLKraService.GetPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPanStatus", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPanStatusResponse")]
        ZendaDor.CVLKraService.GetPanStatusResponse GetPanStatus(ZendaDor.CVLKraService.GetPanStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPanStatus", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/GetPanStatusResponse")]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.GetPanStatusResponse> GetPanStatusAsync(ZendaDor.CVLKraService.GetPanStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/SolicitPANDetailsFetchALLKRA", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/SolicitPANDetailsFetchALLKRAResponse")]
        ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponse SolicitPANDetailsFetchALLKRA(ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/SolicitPANDetailsFetchALLKRA", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/SolicitPANDetailsFetchALLKRAResponse")]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRAResponse> SolicitPANDetailsFetchALLKRAAsync(ZendaDor.CVLKraService.SolicitPANDetailsFetchALLKRARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/InsertUpdateKYCRecord", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/InsertUpdateKYCRecordResponse")]
        ZendaDor.CVLKraService.InsertUpdateKYCRecordResponse InsertUpdateKYCRecord(ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://krapancheck.cvlindia.com/ICVLPanInquiry/InsertUpdateKYCRecord", ReplyAction="https://krapancheck.cvlindia.com/ICVLPanInquiry/InsertUpdateKYCRecordResponse")]
        System.Threading.Tasks.Task<ZendaDor.CVLKraService.InsertUpdateKYCRecordResponse> InsertUpdateKYCRecordAsync(ZendaDor.CVLKraService.InsertUpdateKYCRecordRequest request);
    }
}
