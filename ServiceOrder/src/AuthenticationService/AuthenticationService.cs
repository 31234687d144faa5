namespace ServiceOrder.AuthenticationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AuthenticationService.IAuthentication")]
    public interface IAuthentication {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/Authenticate", ReplyAction="http://tempuri.org/IAuthentication/AuthenticateResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee Authenticate(string username, string password, string company, string appServicecenter, string computername, System.DateTime dateTime, bool technicianAcrossTheCompanies, string licenseType, string deviceType, string accesstoken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/Logout", ReplyAction="http://tempuri.org/IAuthentication/LogoutResponse")]
        bool Logout(string employeeno, string company, string appServiccenter, string Computername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/ClockIn", ReplyAction="http://tempuri.org/IAuthentication/ClockInResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee ClockIn(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee currentuser, string company, string appServicecenter, System.DateTime dtUTCStartTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/ClockOut", ReplyAction="http://tempuri.org/IAuthentication/ClockOutResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee ClockOut(string accesstoken, string outFrom, pribeVik.OrganisationManager.DataContracts.Employee currentuser, string company, string appServicecenter, string computername, string MealIdleServiceCenter, string createdBy, System.DateTime dtUTCEndTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/SavePassword", ReplyAction="http://tempuri.org/IAuthentication/SavePasswordResponse")]
        bool SavePassword(string accesstoken, string employeeno, string password, string company, string servicecenter, string loggedInEmployeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/ValidateAndSavePassword", ReplyAction="http://tempuri.org/IAuthentication/ValidateAndSavePasswordResponse")]
        bool ValidateAndSavePassword(string accesstoken, string employeeno, string oldpassword, string newpassword, string company, string applicationServicecenter, string computername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/ValidatePassword", ReplyAction="http://tempuri.org/IAuthentication/ValidatePasswordResponse")]
        bool ValidatePassword(string accesstoken, string employeeno, string password, string company, string applicationServicecenter, string computername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/SaveTheme", ReplyAction="http://tempuri.org/IAuthentication/SaveThemeResponse")]
        void SaveTheme(string employeeNo, string theme, string companyName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/ClockOutClockIn", ReplyAction="http://tempuri.org/IAuthentication/ClockOutClockInResponse")]
        pribeVik.OrganisationManager.DataContracts.Employee ClockOutClockIn(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee currentuser, string outFrom, string computername, string MealIdleServiceCenter, string newClockInCompany, string newClockInServiceCenter, string createdBy, System.DateTime dtUTCInOutTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/GetCompanieswithEmployeeNumber", ReplyAction="http://tempuri.org/IAuthentication/GetCompanieswithEmployeeNumberResponse")]
        string[] GetCompanieswithEmployeeNumber(string EmployeeNumber, bool ADEnabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/GetServiceCenterwithEmployeeNoandCompany", ReplyAction="http://tempuri.org/IAuthentication/GetServiceCenterwithEmployeeNoandCompanyResponse")]
        System.Collections.Generic.Dictionary<string, string> GetServiceCenterwithEmployeeNoandCompany(string EmployeeNo, string Company, string ADEnabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/SaveDeviceDetails", ReplyAction="http://tempuri.org/IAuthentication/SaveDeviceDetailsResponse")]
        void SaveDeviceDetails(string accesstoken, string DeviceToken, string EmployeeId, string[] Company, string DeviceType, int status, string VoipDeviceToken, string Model, string OS, string MoreInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/GetUsers", ReplyAction="http://tempuri.org/IAuthentication/GetUsersResponse")]
        pribeVik.OrganisationManager.DataContracts.User[] GetUsers(string Company, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/AuthenticateUser", ReplyAction="http://tempuri.org/IAuthentication/AuthenticateUserResponse")]
        pribeVik.OrganisationManager.DataContracts.User AuthenticateUser(string username, string password, string company, string serviceCenter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/GenerateAccessToken", ReplyAction="http://tempuri.org/IAuthentication/GenerateAccessTokenResponse")]
        string GenerateAccessToken(string employeeno, string company);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/GetAzureADUserList", ReplyAction="http://tempuri.org/IAuthentication/GetAzureADUserListResponse")]
        pribeVik.OrganisationManager.DataContracts.ADAuthenticationUsers[] GetAzureADUserList(string accesstoken, string employeeno, string filterby, string groupid, string searchString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuthentication/GetAzureAdGroups", ReplyAction="http://tempuri.org/IAuthentication/GetAzureAdGroupsResponse")]
        pribeVik.CommonComponents.DataContracts.KeyValuePair[] GetAzureAdGroups(string accesstoken, string employeeno, string searchGroup);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AuthenticationClient : System.ServiceModel.ClientBase<IAuthentication>, IAuthentication {
        
        public AuthenticationClient() {
        }
        
        public AuthenticationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AuthenticationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee Authenticate(string username, string password, string company, string appServicecenter, string computername, System.DateTime dateTime, bool technicianAcrossTheCompanies, string licenseType, string deviceType, string accesstoken) {
            return base.Channel.Authenticate(username, password, company, appServicecenter, computername, dateTime, technicianAcrossTheCompanies, licenseType, deviceType, accesstoken);
        }
        
        public bool Logout(string employeeno, string company, string appServiccenter, string Computername) {
            return base.Channel.Logout(employeeno, company, appServiccenter, Computername);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee ClockIn(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee currentuser, string company, string appServicecenter, System.DateTime dtUTCStartTime) {
            return base.Channel.ClockIn(accesstoken, currentuser, company, appServicecenter, dtUTCStartTime);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee ClockOut(string accesstoken, string outFrom, pribeVik.OrganisationManager.DataContracts.Employee currentuser, string company, string appServicecenter, string computername, string MealIdleServiceCenter, string createdBy, System.DateTime dtUTCEndTime) {
            return base.Channel.ClockOut(accesstoken, outFrom, currentuser, company, appServicecenter, computername, MealIdleServiceCenter, createdBy, dtUTCEndTime);
        }
        
        public bool SavePassword(string accesstoken, string employeeno, string password, string company, string servicecenter, string loggedInEmployeeNo) {
            return base.Channel.SavePassword(accesstoken, employeeno, password, company, servicecenter, loggedInEmployeeNo);
        }
        
        public bool ValidateAndSavePassword(string accesstoken, string employeeno, string oldpassword, string newpassword, string company, string applicationServicecenter, string computername) {
            return base.Channel.ValidateAndSavePassword(accesstoken, employeeno, oldpassword, newpassword, company, applicationServicecenter, computername);
        }
        
        public bool ValidatePassword(string accesstoken, string employeeno, string password, string company, string applicationServicecenter, string computername) {
            return base.Channel.ValidatePassword(accesstoken, employeeno, password, company, applicationServicecenter, computername);
        }
        
        public void SaveTheme(string employeeNo, string theme, string companyName) {
            base.Channel.SaveTheme(employeeNo, theme, companyName);
        }
        
        public pribeVik.OrganisationManager.DataContracts.Employee ClockOutClockIn(string accesstoken, pribeVik.OrganisationManager.DataContracts.Employee currentuser, string outFrom, string computername, string MealIdleServiceCenter, string newClockInCompany, string newClockInServiceCenter, string createdBy, System.DateTime dtUTCInOutTime) {
            return base.Channel.ClockOutClockIn(accesstoken, currentuser, outFrom, computername, MealIdleServiceCenter, newClockInCompany, newClockInServiceCenter, createdBy, dtUTCInOutTime);
        }
        
        public string[] GetCompanieswithEmployeeNumber(string EmployeeNumber, bool ADEnabled) {
            return base.Channel.GetCompanieswithEmployeeNumber(EmployeeNumber, ADEnabled);
        }
        
        public System.Collections.Generic.Dictionary<string, string> GetServiceCenterwithEmployeeNoandCompany(string EmployeeNo, string Company, string ADEnabled) {
            return base.Channel.GetServiceCenterwithEmployeeNoandCompany(EmployeeNo, Company, ADEnabled);
        }
        
        public void SaveDeviceDetails(string accesstoken, string DeviceToken, string EmployeeId, string[] Company, string DeviceType, int status, string VoipDeviceToken, string Model, string OS, string MoreInfo) {
            base.Channel.SaveDeviceDetails(accesstoken, DeviceToken, EmployeeId, Company, DeviceType, status, VoipDeviceToken, Model, OS, MoreInfo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.User[] GetUsers(string Company, string employeeNo) {
            return base.Channel.GetUsers(Company, employeeNo);
        }
        
        public pribeVik.OrganisationManager.DataContracts.User AuthenticateUser(string username, string password, string company, string serviceCenter) {
            return base.Channel.AuthenticateUser(username, password, company, serviceCenter);
        }
        
        public string GenerateAccessToken(string employeeno, string company) {
            return base.Channel.GenerateAccessToken(employeeno, company);
        }
        
        public pribeVik.OrganisationManager.DataContracts.ADAuthenticationUsers[] GetAzureADUserList(string accesstoken, string employeeno, string filterby, string groupid, string searchString) {
            return base.Channel.GetAzureADUserList(accesstoken, employeeno, filterby, groupid, searchString);
        }
        
        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] GetAzureAdGroups(string accesstoken, string employeeno, string searchGroup) {
            return base.Channel.GetAzureAdGroups(accesstoken, employeeno, searchGroup);
        }
    }
}
