namespace ServiceOrder.ShiftService {
    using System;
    using System.ServiceModel;
    using pribeVik.OrganisationManager.DataContracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ShiftService.IShift")]
    public interface IShift {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/GetShiftsFromExtend", ReplyAction="http://tempuri.org/IShift/GetShiftsFromExtendResponse")]
        pribeVik.OrganisationManager.DataContracts.Shift[] GetShiftsFromExtend(string accesstoken, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee, string company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/GetShifts", ReplyAction="http://tempuri.org/IShift/GetShiftsResponse")]
        pribeVik.OrganisationManager.DataContracts.Shift[] GetShifts(string accesstoken, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/DeleteShift", ReplyAction="http://tempuri.org/IShift/DeleteShiftResponse")]
        bool DeleteShift(string accesstoken, string employeeNo, int shiftid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/DeleteShiftFromeXtend", ReplyAction="http://tempuri.org/IShift/DeleteShiftFromeXtendResponse")]
        bool DeleteShiftFromeXtend(string accesstoken, string employeeNo, string servicecenter, string shiftname, string companyname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/GetShiftByID", ReplyAction="http://tempuri.org/IShift/GetShiftByIDResponse")]
        pribeVik.OrganisationManager.DataContracts.Shift GetShiftByID(string accesstoken, int ShiftID, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/GetShiftByName", ReplyAction="http://tempuri.org/IShift/GetShiftByNameResponse")]
        pribeVik.OrganisationManager.DataContracts.Shift GetShiftByName(string accesstoken, string shftname, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/GetShiftByNameFromeXtend", ReplyAction="http://tempuri.org/IShift/GetShiftByNameFromeXtendResponse")]
        pribeVik.OrganisationManager.DataContracts.Shift GetShiftByNameFromeXtend(string accesstoken, string shftname, string servicecenter, pribeVik.OrganisationManager.DataContracts.Employee employee, string company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/GetMasterShifts", ReplyAction="http://tempuri.org/IShift/GetMasterShiftsResponse")]
        string[] GetMasterShifts(string accesstoken, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/SaveShift", ReplyAction="http://tempuri.org/IShift/SaveShiftResponse")]
        int SaveShift(string accesstoken, pribeVik.OrganisationManager.DataContracts.Shift shift, pribeVik.OrganisationManager.DataContracts.Employee employee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IShift/SaveShiftInExtend", ReplyAction="http://tempuri.org/IShift/SaveShiftInExtendResponse")]
        int SaveShiftInExtend(string accesstoken, pribeVik.OrganisationManager.DataContracts.Shift shift, pribeVik.OrganisationManager.DataContracts.Employee employee, string servicecenter, string company);
    }
}
