using System;
using System.Collections.Generic;
using System.ServiceModel;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.OrganisationManager.DataContracts;

namespace pribeVik.OrganisationManager.ServiceContract
{
    /// <summary>
    /// Sign-in, sign-out, clock in/out and password operations, implemented by AuthenticationService.
    /// ClockIn, ClockOut and ClockOutClockIn are the overloads that take the UTC time.
    /// </summary>
    [ServiceContract]
    public interface IAuthentication
    {
        /// <summary>
        /// Description: When the user clicks on log-in,this function authenticates the login credentials provided by
        /// the user,by  performing the various validation on login credentials.
        /// </summary>
        [OperationContract]
        Employee Authenticate(string username, string password, string company, string appServicecenter, string computername, DateTime dateTime, bool technicianAcrossTheCompanies, string licenseType, string deviceType, string accesstoken);

        /// <summary>
        /// Description: When the user logouts and close the application,this function update the status of the particular
        /// user.
        /// </summary>
        [OperationContract]
        bool Logout([MessageParameter(Name = "employeeno")] string employeeNo, string company, string appServiccenter, string Computername);

        /// <summary>
        /// Description: When the user click on clockin,this function sets the startTime(System time at the time of clock-in) as clockin time
        /// It also creates a login history,so that user can see vial login history.
        /// </summary>
        [OperationContract]
        Employee ClockIn(string accesstoken, Employee currentuser, string company, string appServicecenter, DateTime dtUTCStartTime);

        /// <summary>
        /// Description: When the user click on clockout,this function set the clockin time to null.
        /// It create entry for clock-out time.
        /// </summary>
        [OperationContract]
        Employee ClockOut(string accesstoken, string outFrom, Employee currentuser, string company, string appServicecenter, string computername, string MealIdleServiceCenter, string createdBy, DateTime dtUTCEndTime);

        [OperationContract]
        bool SavePassword(string accesstoken, string employeeno, string password, string company, string servicecenter, string loggedInEmployeeNo);

        [OperationContract]
        bool ValidateAndSavePassword(string accesstoken, string employeeno, string oldpassword, string newpassword, string company, string applicationServicecenter, string computername);

        [OperationContract]
        bool ValidatePassword(string accesstoken, string employeeno, string password, string company, string applicationServicecenter, string computername);

        [OperationContract]
        void SaveTheme(string employeeNo, string theme, string companyName);

        [OperationContract]
        Employee ClockOutClockIn(string accesstoken, Employee currentuser, string outFrom, string computername, string MealIdleServiceCenter, string newClockInCompany, string newClockInServiceCenter, string createdBy, DateTime dtUTCInOutTime);

        [OperationContract]
        string[] GetCompanieswithEmployeeNumber(string EmployeeNumber, string ADEnabled);

        [OperationContract]
        Dictionary<string, string> GetServiceCenterwithEmployeeNoandCompany(string EmployeeNo, string Company, string ADEnabled);

        [OperationContract]
        void SaveDeviceDetails(string accesstoken, string DeviceToken, string EmployeeId, string[] Company, string DeviceType, [MessageParameter(Name = "status")] int Status, string VoipDeviceToken, string Model, string OS, string MoreInfo);

        [OperationContract]
        User[] GetUsers(string Company, string employeeNo);

        [OperationContract]
        User AuthenticateUser(string username, string password, string company, string serviceCenter);

        [OperationContract]
        string GenerateAccessToken(string employeeno, string company);

        [OperationContract]
        List<ADAuthenticationUsers> GetAzureADUserList(string accesstoken, string employeeno, string filterby, string groupid, string searchString);

        [OperationContract]
        KeyValuePair[] GetAzureAdGroups(string accesstoken, string employeeno, string searchGroup);

        [OperationContract]
        AppConfig GetAppConfig();
    }
}
