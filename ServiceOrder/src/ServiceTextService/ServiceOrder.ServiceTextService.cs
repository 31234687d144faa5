namespace ServiceOrder.ServiceTextService {
    using System;
    using System.ServiceModel;
    using pribeVik.ServiceText.DataContracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceTextService.IServiceText")]
    public interface IServiceText {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceText/GetText", ReplyAction="http://tempuri.org/IServiceText/GetTextResponse")]
        pribeVik.ServiceText.DataContracts.ServiceTextEntity GetText(string accesstoken, pribeVik.ServiceText.DataContracts.ServiceOrderEntity order, string companyNo, string employeeNo, int serviceTextType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceText/SetText", ReplyAction="http://tempuri.org/IServiceText/SetTextResponse")]
        bool SetText(string accesstoken, pribeVik.ServiceText.DataContracts.ServiceTextEntity text, string companyNo, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceText/SaveConfigForText", ReplyAction="http://tempuri.org/IServiceText/SaveConfigForTextResponse")]
        void SaveConfigForText();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceText/GetTextByNumber", ReplyAction="http://tempuri.org/IServiceText/GetTextByNumberResponse")]
        string[] GetTextByNumber(string accesstoken, string companyName, int[] pointerNumber, string language, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceText/GetAllSegmentText", ReplyAction="http://tempuri.org/IServiceText/GetAllSegmentTextResponse")]
        pribeVik.ServiceText.DataContracts.ServiceTextEntity GetAllSegmentText(string accesstoken, pribeVik.ServiceText.DataContracts.ServiceOrderEntity order, string companyNo, string employeeNo, string segmentTextTypeList);
    }
}
