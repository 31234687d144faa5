namespace ServiceOrder.OthersService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OthersService.IOthersService")]
    public interface IOthersService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOthersService/GetOthers", ReplyAction="http://tempuri.org/IOthersService/GetOthersResponse")]
        pribeVik.ServiceTechManager.DataContracts.Others[] GetOthers(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOthersService/GetCostComponentForAutoSuggest", ReplyAction="http://tempuri.org/IOthersService/GetCostComponentForAutoSuggestResponse")]
        pribeVik.ServiceTechManager.DataContracts.Others[] GetCostComponentForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string employeeNo, string DataLanguage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOthersService/SaveOtherlines", ReplyAction="http://tempuri.org/IOthersService/SaveOtherlinesResponse")]
        int SaveOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string costcomp, decimal estimatedQuantity, decimal actualQuantity, string EmployeeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOthersService/DeleteOtherlines", ReplyAction="http://tempuri.org/IOthersService/DeleteOtherlinesResponse")]
        string DeleteOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string otherLineNo, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOthersService/UpdateOtherLines", ReplyAction="http://tempuri.org/IOthersService/UpdateOtherLinesResponse")]
        string UpdateOtherLines(string accesstoken, string companyName, string serviceOrder, string segment, decimal quantity, int otherLineNo, string employeeNo);
    }
}
