namespace ServiceOrder.CommonComponentService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CommonComponentService.ICommonComponents")]
    public interface ICommonComponents {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonComponents/LogException", ReplyAction="http://tempuri.org/ICommonComponents/LogExceptionResponse")]
        void LogException(pribeVik.CommonComponents.DataContracts.CustomError ex, string ApplicationName, string companyName, string serviceCenter, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonComponents/TraceInformation", ReplyAction="http://tempuri.org/ICommonComponents/TraceInformationResponse")]
        void TraceInformation(string text);
    }
}
