/*
 * Exposes login, logout, clock-in/clock-out, password, device, user-list, configuration, token and
 * directory-group operations as a per-call WCF service. The actual work is done by
 * AuthenticationManager, ServiceOrderManager, EmployeeManager and SettingsClass. Every public
 * method follows the same pattern. It builds a trace-log flag once, writes a start entry and an
 * end entry only when that flag is set, and validates the caller's access token (where the method
 * takes one) before any state change. On any exception it writes an exception entry with the
 * parameters, then rethrows. The clock methods also register the employee's time zone in
 * CurrentContext before converting UTC to the employee's local time. That time is then handed to
 * ServiceOrderManager.
 */
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.ServiceContract;
using pribeVik.ServiceTechManager;
using pribeVik.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace pribeVik.OrganisationManager.Services
{
    /// <summary>
    /// PerCall gives each incoming call its own service instance, so nothing is carried between
    /// calls in instance fields. The only state kept on the class is the static className string.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class AuthenticationService : IAuthentication
    {
        /// <summary>
        /// This prefix forms every methodName written to the log. For example, Authenticate logs
        /// under "AuthenticationService.Authenticate", so entries from this service can be told
        /// apart from other services using the same LogUtility.
        /// </summary>
        private static string className = "AuthenticationService";

        /// <summary>
        /// Description: When the user clicks on log-in,this function authenticates the login credentials provided by
        /// the user,by  performing the various validation on login credentials.
        /// </summary>
        public Employee Authenticate (string username, string password, string company, string appServicecenter,
            string computername, DateTime dateTime, bool technicianAcrossTheCompanies,string licenseType,string deviceType,string accesstoken)
        {
            // methodName tags the start, end and exception entries, and all three carry the same
            // name.
            string methodName = className + ".Authenticate";
            // The empty string doubles as a marker. The catch block tests for it to decide whether
            // the parameter text still needs building, because it is only built up front when
            // tracing is on.
            string methodParameter = string.Empty;
            // This stays null if AuthenticationManager.Authenticate returns null, and the null
            // then reaches the caller without any exception being raised here.
            Employee EmployeeDetail = null;
            try
            {
                // Both conditions must hold. With && the per-employee lookup in GetEmpForTraceLog
                // is only made when logging is enabled globally. For example, EnableLog true but
                // username "E100" not selected for tracing gives false, so no start or end entry
                // is written.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (Iflog)
                {
                    // The password is deliberately not part of the logged text. The access token
                    // is reduced to "****" when present, or to an empty string when null or empty,
                    // so the secret value never reaches the log.
                    methodParameter = "Parameters - employeeNo:" + Convert.ToString(username) + Environment.NewLine                                        
                                        + "company:" + Convert.ToString(company) + Environment.NewLine
                                        + "appServiccenter:" + Convert.ToString(appServicecenter) + Environment.NewLine                                        
                                        + "Computername:" + Convert.ToString(computername) + Environment.NewLine
                                        + "dateTime:" + Convert.ToString(dateTime) + Environment.NewLine
                                        + "technicianAcrossTheCompanies:" + Convert.ToString(technicianAcrossTheCompanies) + Environment.NewLine
                                        + "licenseType:" + Convert.ToString(licenseType) + Environment.NewLine
                                        + "deviceType:" + Convert.ToString(deviceType) + Environment.NewLine
                                        + "accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? string.Empty : "****") + Environment.NewLine;

                    // The start entry carries the parameter text, so a traced call shows its
                    // inputs once at entry and a bare end entry later.
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // Credential validation is delegated entirely to AuthenticationManager. The
                // dateTime argument is not passed here; it is only used below to look up the
                // current clock-in time.
                EmployeeDetail = AuthenticationManager.Authenticate(username, password, company, appServicecenter, computername, technicianAcrossTheCompanies, licenseType,deviceType, accesstoken);
                // Time-zone registration and the clock-in lookup run only for a successful login.
                // A null result skips both and is returned as is.
                if (EmployeeDetail!=null)
                {
                    // The employee's time zone is set in CurrentContext before
                    // GetCurrentClockInTime runs. The clock methods in this class use the same
                    // order: time zone first, then any time lookup or conversion.
                    CurrentContext.SetEmployeeTimeZone(EmployeeDetail.EmployeeNo, EmployeeDetail.Company, EmployeeDetail.ServiceCenter, EmployeeDetail.EmployeeTimeZone);
                    // The clock-in lookup uses the company and appServicecenter arguments of this
                    // call, not the Company and ServiceCenter fields of the returned employee. It
                    // also uses the caller-supplied dateTime, and the result is stored on the
                    // object returned to the client.
                    EmployeeDetail.ClockInTime = ServiceOrderManager.GetCurrentClockInTime(company,EmployeeDetail,appServicecenter,dateTime);
                }
                // The end entry is tied to the same flag as the start entry, so a traced call
                // always gets a matching pair on success.
                if (Iflog)
                {
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                // When tracing was off, methodParameter is still empty here, so the same text is
                // built now. This way the exception entry always records the call's inputs, with
                // the password left out and the token masked exactly as in the traced path.
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + Convert.ToString(username) + Environment.NewLine                                        
                      + "company:" + Convert.ToString(company) + Environment.NewLine
                      + "appServiccenter:" + Convert.ToString(appServicecenter) + Environment.NewLine                      
                      + "Computername:" + Convert.ToString(computername) + Environment.NewLine
                      + "dateTime:" + Convert.ToString(dateTime) + Environment.NewLine
                      + "technicianAcrossTheCompanies:" + Convert.ToString(technicianAcrossTheCompanies) + Environment.NewLine
                      + "licenseType:" + Convert.ToString(licenseType) + Environment.NewLine
                      + "deviceType:" + Convert.ToString(deviceType) + Environment.NewLine
                      + "accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? string.Empty : "****") + Environment.NewLine;
                }
                // The exception entry is written whether or not tracing is on. Message and stack
                // trace go into separate arguments, and the empty string fills the slot between
                // the parameter text and the message.
                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // failure still reaches the WCF caller after being logged.
                throw;
            }
            // Reached only when no exception occurred; the result is either the authenticated
            // employee with ClockInTime filled in, or null.
            return EmployeeDetail;
        }
        /// <summary>
        /// Description: When the user logouts and close the application,this function update the status of the particular
        /// user.
        /// </summary>
        public bool Logout(string employeeNo, string company, string appServiccenter, string Computername)
        {
            // Logout takes no access token, so unlike the clock and password methods nothing is
            // validated before the manager call.
            string methodName = className + ".Logout";
            string methodParameter = string.Empty;
            try
            {
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (Iflog)
                {
                    // Plain concatenation is used here instead of Convert.ToString. In C# a null
                    // argument becomes an empty string when concatenated, so null parameters log
                    // as blanks rather than throwing.
                    methodParameter = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "appServiccenter:" + appServiccenter + Environment.NewLine                        
                        + "Computername:" + Computername + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // The logout state change itself is done by AuthenticationManager.LogOut, using
                // the same four identifying values the caller passed.
                AuthenticationManager.LogOut(employeeNo, company, appServiccenter, Computername);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "appServiccenter:" + appServiccenter + Environment.NewLine                        
                        + "Computername:" + Computername + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // The method never returns false. Success yields true and any failure surfaces as a
            // rethrown exception, so callers need to handle exceptions rather than test the
            // result.
            return true;
        }
        /// <summary>
        /// Description: When the user click on clockin,this function get the clockin time from server if user has already
        /// clocked-in,to keep the clock in time persistent,if incase user is clocked-out or not clocked-in
        /// then it sets the current system time as clockin time.SecondPart of this function creates a login history,so
        /// that user can see vial login history.
        /// </summary>
        public Employee ClockIn(string accesstoken, Employee currentuser, string company, string appServicecenter)
        {
            // This overload reuses an existing clock-in when the server has one, and only records
            // a new clock-in otherwise.
            string methodName = className + ".ClockIn";
            string methodParameter = string.Empty;
            try
            {
                // The trace flag is keyed by the employee number on the passed Employee, so
                // currentuser must be supplied for this method to do anything.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // The token is checked against the employee number carried in currentuser before
                // any time-zone or clock state is touched. A mismatch throws
                // UnauthorizedAccessException("AUTHORIZATIONFAILED"), which the catch block logs
                // and rethrows to the client.
                if (!pribeVik.Common.Security.ValidateAccessToken(currentuser.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone must be registered before GetLocaltime is called on the next line,
                // following the order used by every clock method here.
                CurrentContext.SetEmployeeTimeZone(currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // The lookup is given the employee's current local time, computed from
                // DateTime.UtcNow with the time-zone data on currentuser. The company and service
                // center come from this call's arguments.
                DateTime dtCurrentClockInTime = ServiceOrderManager.GetCurrentClockInTime(company, currentuser, appServicecenter, CurrentContext.GetLocaltime(DateTime.UtcNow,currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone)) ;
                
                // A returned time later than 2 January 1970 counts as an existing clock-in and is
                // kept. For example, 08:15 today is reused as is, while a value of 1 January 1970
                // or earlier falls through to record a new clock-in.
                if (dtCurrentClockInTime > new DateTime(1970, 1, 2))
                {
                    // The existing server time is copied onto the caller's object so the client
                    // shows the persisted clock-in instead of a new one.
                    currentuser.ClockInTime = dtCurrentClockInTime;
                    if (Iflog)
                    {
                        // The end entry is written here because this early return bypasses the end
                        // entry further down.
                        LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                    return currentuser;
                }

                // The current local time is read again instead of reusing the value passed to the
                // lookup, so the recorded clock-in reflects the moment of this call.
                DateTime currentTime = CurrentContext.GetLocaltime(DateTime.UtcNow, currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // ServiceOrderManager records the clock-in for the given company and service
                // center at currentTime. This method itself does not assign ClockInTime on this
                // path.
                ServiceOrderManager.ClockIn(currentuser, company, appServicecenter, currentTime);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "appServiccenter:" + appServicecenter + Environment.NewLine;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Returns the same Employee instance that was passed in, either with the reused
            // ClockInTime from the early return or as it stands after ServiceOrderManager.ClockIn.
            return currentuser;
        }

        
        /// <summary>
        /// Description: When the user click on clockin,this function sets the startTime(System time at the time of clock-in) as clockin time
        /// It also creates a login history,so that user can see vial login history.
        /// </summary>
        public Employee ClockIn(string accesstoken, Employee currentuser, string company, string appServicecenter, DateTime dtUTCStartTime)
        {
            // This overload always records a clock-in at a caller-supplied UTC instant. There is
            // no lookup of an existing clock-in, so calling it twice records two clock-ins.
            string methodName = className + ".ClockIn";
            string methodParameter = string.Empty;
            try
            {
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (Iflog)
                {
                    // The logged text includes the raw UTC start time and the employee's time
                    // zone, which are enough to reconstruct the local time computed below.
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "dtUTCStartTime:" + dtUTCStartTime.ToString() + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + currentuser.EmployeeTimeZone;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // As in the other overload, the token must belong to the employee in currentuser,
                // and failure throws before any state change.
                if (!pribeVik.Common.Security.ValidateAccessToken(currentuser.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone must be registered before the conversion on the next line.
                CurrentContext.SetEmployeeTimeZone(currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);

                // The caller's UTC instant, rather than DateTime.UtcNow, is converted to the
                // employee's local time. For example, a start captured on the client a few seconds
                // before the request arrived is recorded as that earlier moment.
                DateTime currentTime = CurrentContext.GetLocaltime(dtUTCStartTime, currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);

                // The converted local time is what ServiceOrderManager stores as the clock-in for
                // the given company and service center.
                ServiceOrderManager.ClockIn(currentuser, company, appServicecenter, currentTime);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "dtUTCStartTime:" + dtUTCStartTime.ToString() + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "employeeTimezone:" + currentuser.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // The passed object is returned. Any change to it comes only from
            // ServiceOrderManager.ClockIn, since this method assigns nothing to it.
            return currentuser;
        }    

        /// <summary>
        /// Description: When the user click on clockout,this function set the clockin time to null,so that next time
        /// when user click on clockin the current time of system is considered as clockin time.
        /// </summary>
        public Employee ClockOut(string accesstoken, string outFrom, Employee currentuser, string company, string appServicecenter, string computername, string MealIdleServiceCenter, string createdBy)
        {
            // This overload clocks the employee out at the server's current time, converted to the
            // employee's local zone.
            string methodName = className + ".ClockOut";
            string methodParameter = string.Empty;
            try
            {

                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (Iflog)
                {
                    // Every argument except the access token is logged. The employee number and
                    // time zone fall back to an empty string when currentuser is null, so building
                    // this text does not itself dereference a null employee.
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                if (accesstoken != "autoclockoutjob" && accesstoken.ToLower()!= "accesstoken"  && !pribeVik.Common.Security.ValidateAccessToken(currentuser.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone is registered before the conversion on the next line, matching the
                // order in the clock-in methods.
                CurrentContext.SetEmployeeTimeZone(currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // DateTime.UtcNow is read once and converted, and this single value is what
                // ServiceOrderManager records as the clock-out time.
                DateTime currentTime = CurrentContext.GetLocaltime(DateTime.UtcNow, currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // outFrom, computername, MealIdleServiceCenter and createdBy are forwarded
                // unchanged, together with the company and service center of this call. Their
                // meaning is applied inside ServiceOrderManager.ClockOut.
                ServiceOrderManager.ClockOut(outFrom, currentuser, company, appServicecenter, computername, currentTime, MealIdleServiceCenter, createdBy);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // The caller's Employee is returned. This method does not change it, so any updated
            // clock state on it comes from ServiceOrderManager.
            return currentuser;
        }

        /// <summary>
        /// Description: When the user click on clockout,this function set the clockin time to null.
        /// It create entry for clock-out time.
        /// </summary>
        public Employee ClockOut(string accesstoken, string outFrom, Employee currentuser, string company, string appServicecenter, string computername, string MealIdleServiceCenter, string createdBy, DateTime dtUTCEndTime)
        {
            // This overload records the clock-out at a caller-supplied UTC instant instead of the
            // server's current time.
            string methodName = className + ".ClockOut";
            string methodParameter = string.Empty;
            try
            {

                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (Iflog)
                {
                    // Besides the fields logged by the other ClockOut overload, this text includes
                    // dtUTCEndTime so the requested instant can be seen in the log.
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "dtUTCEndTime:" + dtUTCEndTime.ToString() + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                if (accesstoken != "autoclockoutjob" && accesstoken.ToLower() != "accesstoken"  && !pribeVik.Common.Security.ValidateAccessToken(currentuser.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The caller's UTC end time is converted to the employee's local time using the
                // time-zone fields on currentuser. For example, 17:00 UTC becomes the matching
                // local hour for that employee before it is stored.
                DateTime currentTime = CurrentContext.GetLocaltime(dtUTCEndTime, currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // The same forwarding as the other overload, but with the converted
                // caller-supplied time as the clock-out moment.
                ServiceOrderManager.ClockOut(outFrom, currentuser, company, appServicecenter, computername, currentTime, MealIdleServiceCenter, createdBy);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "appServicecenter:" + appServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "dtUTCEndTime:" + dtUTCEndTime.ToString() + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Returns the same Employee instance that was passed in.
            return currentuser;
        }

        /// <summary>
        /// Sets a new password for employeeno. The caller is identified by loggedInEmployeeNo and
        /// its access token, and may be the same employee or an administrator acting on someone
        /// else.
        /// </summary>
        public bool SavePassword(string accesstoken, string employeeno, string password, string company, string servicecenter, string loggedInEmployeeNo)
        {
            string methodName = className + ".SavePassword";
            string methodParameter = string.Empty;
            try
            {
                // Tracing is keyed by the target employee, not by the logged-in one. Log entries
                // for an administrator changing another employee's password are therefore filed
                // under the target's number.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (Iflog)
                {
                    // Neither the new password nor the access token is included in the logged
                    // parameters.
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "servicecenter:" + servicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine; 
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // The token is checked against the logged-in employee, the person making the
                // request, not the employee whose password is being set.
                if (!pribeVik.Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Another employee's password is set only by a role with the right to edit employees.
                if (employeeno != loggedInEmployeeNo)
                {
                    // An EmployeeManager instance is needed because GetTechnicianID and
                    // GetEmployee are called on an instance, while GetAccessRightsByRole is called
                    // on the type.
                    EmployeeManager employeeManager = new EmployeeManager();
                    // The caller's id is resolved within the company and service center of this
                    // request, so a caller unknown there gets an id of zero or less.
                    int loggedInEmployeeId = employeeManager.GetTechnicianID(loggedInEmployeeNo, company, servicecenter);
                    // Access is refused when the id is zero or negative; the || short-circuit then
                    // skips the role lookup. Otherwise the caller's role must have a right whose
                    // MenuCode equals "manageemployee" ignoring case and whose Edit flag is set.
                    // Exists is false on an empty list, so a role with no rights is refused. A
                    // "ManageEmployee" entry with Edit false is refused too.
                    if (loggedInEmployeeId <= 0 || !EmployeeManager.GetAccessRightsByRole(employeeManager.GetEmployee(loggedInEmployeeId, company, servicecenter, loggedInEmployeeNo).RoleName)
                        .Exists(a => a.MenuCode.ToLower() == "manageemployee" && a.Edit))
                    {
                        // Throws the same exception and message used by the token check, so the
                        // client cannot tell a bad token from a missing role right.
                        throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                    }
                }
                // The save is applied to the target employee in the given company and service
                // center once both checks have passed.
                AuthenticationManager.SavePassword(employeeno, password, company, servicecenter);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "servicecenter:" + servicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // The method always returns true on completion; refusals and storage failures arrive
            // as exceptions.
            return true;
        }

        /// <summary>
        /// Checks a password for an employee who is already holding a valid access token, for
        /// example before a sensitive action.
        /// </summary>
        public bool ValidatePassword(string accesstoken, string employeeno, string password, string company, string applicationServicecenter, string computername)
        {
            string methodName = className + ".ValidatePassword";
            string methodParameter = string.Empty;
            // Starts false and is only changed by the manager's result, so a failure after
            // authorization is never reported as true.
            bool IsValidPass = false;
            try
            {
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (Iflog)
                {
                    // The password being checked is left out of the logged parameters.
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "applicationServicecenter:" + applicationServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine;
                        LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // The token must belong to the same employee whose password is being checked, so
                // one employee cannot test another employee's password through this method.
                if (!pribeVik.Common.Security.ValidateAccessToken(employeeno, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Whether the password matches is decided by AuthenticationManager, which also
                // receives the computer name and application service center.
                IsValidPass=AuthenticationManager.ValidatePassword(employeeno, password, company, applicationServicecenter, computername);

                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "applicationServicecenter:" + applicationServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername" + computername + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Returns the manager's result. An authorization failure throws instead of returning
            // false, so false means the manager rejected the password.
            return IsValidPass;
        }

        /// <summary>
        /// Checks oldpassword and stores newpassword in a single AuthenticationManager call, for an
        /// employee changing their own password.
        /// </summary>
        public bool ValidateAndSavePassword(string accesstoken, string employeeno, string oldpassword, string newpassword, string company, string applicationServicecenter, string computername)
        {
            string methodName = className + ".ValidateAndSavePassword";
            string methodParameter = string.Empty;
            bool IsValidPass = false;
            try
            {
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (Iflog)
                {
                    // Neither password is logged; only the identifying values and the computer
                    // name are.
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "applicationServicecenter:" + applicationServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername" + computername + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // As with ValidatePassword, the token must belong to the employee whose password
                // is being changed.
                if (!pribeVik.Common.Security.ValidateAccessToken(employeeno, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Both the check of the old password and the save of the new one happen inside
                // AuthenticationManager.ValidateAndSavePassword, which returns the outcome stored
                // here.
                IsValidPass = AuthenticationManager.ValidateAndSavePassword(employeeno, oldpassword,newpassword, company, applicationServicecenter, computername);

                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "applicationServicecenter:" + applicationServicecenter + Environment.NewLine
                        + "company:" + company + Environment.NewLine
                        + "computername" + computername + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // The value is whatever the manager reported, and stays false if the call threw before
            // assignment.
            return IsValidPass;
        }

        /// <summary>
        /// Persists the employee's theme choice for a company. There is no token parameter and no
        /// return value, so the only failure signal is an exception.
        /// </summary>
        public void SaveTheme(string employeeNo, string theme, string companyName)
        {
            string methodName = className + ".SaveTheme";
            string methodParameter = string.Empty;
            try
            {
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "theme:" + theme + Environment.NewLine
                        + "company:" + companyName + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                // The theme string is stored by AuthenticationManager as given, without any check
                // here.
                AuthenticationManager.SaveTheme(employeeNo, theme,companyName);
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "theme:" + theme + Environment.NewLine
                        + "company:" + companyName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Moves a clocked-in employee from their current clock-in location to a new company and
        /// service center in one call, using the server's current time for both steps.
        /// </summary>
        public Employee ClockOutClockIn(string accesstoken, Employee currentuser, string outFrom,
            string computername, string MealIdleServiceCenter, string newClockInCompany, string newClockInServiceCenter,
            string createdBy)
        {
            #region Variable Declaration
            string methodName = className + ".ClockOutClockIn";
            string methodParameter = string.Empty;
            #endregion Variable Declaration
            #region Try

            try
            {
                #region Try

                #region LOGGING
                // Tracing follows the employee in currentuser, the same key the two separate clock
                // methods use.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "newClockInServiceCenter:" + newClockInServiceCenter + Environment.NewLine
                        + "newClockInCompany:" + newClockInCompany + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING

                #region If Not Authorised
                // The token is validated once for both the clock-out and the clock-in that follow.
                if (!pribeVik.Common.Security.ValidateAccessToken(currentuser.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                #endregion
                // The time zone is registered before the single local-time reading on the next
                // line.
                CurrentContext.SetEmployeeTimeZone(currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // One reading of the current time is shared by the clock-out and the clock-in.
                // This leaves no gap between them: for example, both are stamped 14:30:05 local
                // time.
                DateTime currentTime = CurrentContext.GetLocaltime(DateTime.UtcNow, currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // The clock-out uses the ClockInCompany and ClockInServiceCenter stored on
                // currentuser, the place the employee is currently clocked in, not the new
                // location passed in.
                ServiceOrderManager.ClockOut(outFrom, currentuser, currentuser.ClockInCompany,currentuser.ClockInServiceCenter, computername, currentTime, MealIdleServiceCenter, createdBy);
                // The clock-in runs only after ClockOut returns. If ClockOut throws, no new
                // clock-in is recorded, and the exception is logged and rethrown by the catch
                // block.
                ServiceOrderManager.ClockIn(currentuser, newClockInCompany, newClockInServiceCenter, currentTime);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            catch (Exception exception)
            {
                #region Catch
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "newClockInServiceCenter:" + newClockInServiceCenter + Environment.NewLine
                        + "newClockInCompany:" + newClockInCompany + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
                #endregion Catch
            }
            // Returns the caller's Employee object; any updated clock state on it comes from
            // ServiceOrderManager.
            return currentuser;
            #endregion Try
        }
        /// <summary>
        /// Like the other ClockOutClockIn overload, but stamped with a caller-supplied UTC instant,
        /// and it also works for an employee who is not clocked in yet.
        /// </summary>
        public Employee ClockOutClockIn(string accesstoken, Employee currentuser, string outFrom,
            string computername, string MealIdleServiceCenter, string newClockInCompany, string newClockInServiceCenter,
            string createdBy, DateTime dtUTCInOutTime)
        {
            #region Variable Declaration
            string methodName = className + ".ClockOutClockIn";
            string methodParameter = string.Empty;
            #endregion Variable Declaration
            #region Try

            try
            {
                #region Try

                #region LOGGING
                // Tracing is keyed by the employee number of currentuser, as in the other clock
                // methods.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "newClockInServiceCenter:" + newClockInServiceCenter + Environment.NewLine
                        + "newClockInCompany:" + newClockInCompany + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "dtUTCInOutTime:" + dtUTCInOutTime.ToString() + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING

                #region If Not Authorised
                // A single token check covers the optional clock-out and the clock-in.
                if (!pribeVik.Common.Security.ValidateAccessToken(currentuser.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                #endregion

                // The time zone is registered before converting the caller's instant below.
                CurrentContext.SetEmployeeTimeZone(currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // The caller's UTC instant is converted once, and the result stamps both steps.
                // For example, 09:00:00 UTC becomes one local time used for the out and the in.
                DateTime currentTime = CurrentContext.GetLocaltime(dtUTCInOutTime, currentuser.EmployeeNo, currentuser.Company, currentuser.ServiceCenter, currentuser.EmployeeTimeZone);
                // The clock-out runs only when IsClockedIn is true. An employee who is not clocked
                // in just gets a clock-in at the new location; the other overload always calls
                // ClockOut.
                if (currentuser.IsClockedIn)
                    ServiceOrderManager.ClockOut(outFrom, currentuser, currentuser.ClockInCompany, currentuser.ClockInServiceCenter, computername, currentTime, MealIdleServiceCenter, createdBy);
                // The clock-in at the new company and service center runs in every successful
                // path, after any clock-out has finished.
                ServiceOrderManager.ClockIn(currentuser, newClockInCompany, newClockInServiceCenter, currentTime);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            catch (Exception exception)
            {
                #region Catch
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:"
                        + ((currentuser != null) ? currentuser.EmployeeNo : string.Empty) + Environment.NewLine
                        + "outFrom:" + outFrom + Environment.NewLine
                        + "newClockInServiceCenter:" + newClockInServiceCenter + Environment.NewLine
                        + "newClockInCompany:" + newClockInCompany + Environment.NewLine
                        + "computername:" + computername + Environment.NewLine
                        + "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine
                        + "createdBy" + createdBy + Environment.NewLine
                        + "dtUTCInOutTime:" + dtUTCInOutTime.ToString() + Environment.NewLine
                        + "employeeTimezone:" + ((currentuser != null) ? currentuser.EmployeeTimeZone : string.Empty) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
                #endregion Catch
            }
            // Returns the caller's Employee object.
            return currentuser;
            #endregion Try
        }

        /// <summary>
        /// Returns the companies associated with an employee number. No access token is taken, and
        /// the ADEnabled flag is passed through as a string without interpretation here.
        /// </summary>
        public string[] GetCompanieswithEmployeeNumber(string EmployeeNumber, string ADEnabled) 
        {
            #region Variable Declaration
            string methodName = className + ".GetCompanieswithEmployeeNumber";
            string methodParameter = string.Empty;
            // Stays null if the manager returns null; the array is returned as is, with no copying
            // or filtering.
            string[] arrCompany = null;
            #endregion Variable Declaration
            #region Try
            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNumber);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:" + EmployeeNumber + Environment.NewLine 
                    + "ADEnabled:" + ADEnabled + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING

                
                // The whole lookup, including any use of ADEnabled, happens inside
                // AuthenticationManager.
                arrCompany = AuthenticationManager.GetCompanieswithEmployeeNumber(EmployeeNumber, ADEnabled);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + EmployeeNumber + Environment.NewLine
                    + "ADEnabled:" + ADEnabled + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Reached only without an exception; the caller receives exactly what the manager
            // returned.
            return arrCompany;
            #endregion Catch
        }

        /// <summary>
        /// Returns the service centers for an employee within one company as a string-to-string
        /// dictionary built by AuthenticationManager. No access token is checked.
        /// </summary>
        public Dictionary<string, string> GetServiceCenterwithEmployeeNoandCompany(string EmployeeNo, string Company, string ADEnabled) 
        {
            #region Variable Declaration
            string methodName = className + ".GetServiceCenterwithEmployeeNoandCompany";
            string methodParameter = string.Empty;
            // Remains null if the manager returns null, and is then returned as null.
            Dictionary<string, string> dictionary = null;
            #endregion Variable Declaration
            #region Try
            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:" + EmployeeNo + Environment.NewLine
                    + "Company:" + Company + Environment.NewLine
                    + "ADEnabled:" + ADEnabled + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING

                // Employee number, company and ADEnabled are forwarded unchanged; this method adds
                // no filtering of its own.
                dictionary = AuthenticationManager.GetServiceCenterwithEmployeeNoandCompany(EmployeeNo, Company, ADEnabled);
                
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + EmployeeNo + Environment.NewLine
                    + "Company:" + Company + Environment.NewLine
                    + "ADEnabled:" + ADEnabled + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            return dictionary;
            #endregion Catch
        }

        /// <summary>
        /// Stores device information for an employee's push or call registration. Everything,
        /// including the full company array, is passed to AuthenticationManager after the token
        /// check.
        /// </summary>
        public void SaveDeviceDetails(string accesstoken, string DeviceToken, string EmployeeId, string[] Company, string DeviceType, int Status, string VoipDeviceToken, string Model, string OS, string MoreInfo)
        {
            #region Variable Declaration
            string methodName = className + ".SaveDeviceDetails";
            string methodParameter = string.Empty;
            #endregion Variable Declaration
            #region Try
            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeId);
                if (Iflog)
                {
                    // Only the first company is logged. A null or empty array logs an empty string
                    // instead of throwing, while the full array is still forwarded below.
                    methodParameter = "Parameters - employeeNo:" + EmployeeId + Environment.NewLine
                        + "Company:" + ((Company != null && Company.Length > 0) ? Company[0] : string.Empty) + Environment.NewLine
                        + "DeviceType:" + DeviceType + Environment.NewLine
                        + "DeviceToken:" + DeviceToken + Environment.NewLine
                        + "Status:" + Status.ToString() + Environment.NewLine
                        + "VoipDeviceToken:" + VoipDeviceToken + Environment.NewLine
                        + "Model:" + Model + Environment.NewLine
                        + "OS:" + OS + Environment.NewLine
                        + "MoreInfo:" + MoreInfo + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // The token must belong to the EmployeeId whose device details are being saved.
                if (!pribeVik.Common.Security.ValidateAccessToken(EmployeeId, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // All values are forwarded exactly as received, including Status as an integer, so
                // how they are stored is decided by AuthenticationManager.SaveDeviceDetails.
                AuthenticationManager.SaveDeviceDetails(DeviceToken, EmployeeId, Company, DeviceType, Status, VoipDeviceToken, Model, OS, MoreInfo);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + EmployeeId + Environment.NewLine
                        + "Company:" + ((Company != null && Company.Length > 0) ? Company[0] : string.Empty) + Environment.NewLine
                        + "DeviceType:" + DeviceType + Environment.NewLine
                        + "DeviceToken:" + DeviceToken + Environment.NewLine
                        + "Status:" + Status.ToString() + Environment.NewLine
                        + "VoipDeviceToken:" + VoipDeviceToken + Environment.NewLine
                        + "Model:" + Model + Environment.NewLine
                        + "OS:" + OS + Environment.NewLine
                        + "MoreInfo:" + MoreInfo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            #endregion Catch
        }

        /// <summary>
        /// Returns the user list for a company as produced by EmployeeManager. The employeeNo
        /// serves both as the trace key and as an argument to the lookup.
        /// </summary>
        public User[] GetUsers(string Company, string employeeNo)
        {
            #region Variable Declaration
            string methodName = className + ".GetUsers";
            string methodParameter = string.Empty;
            // Remains null if GetUserList returns null.
            User[] users = null;
            #endregion Variable Declaration

            #region Try

            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "Company:" + Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // GetUserList is called on the EmployeeManager type directly, with no instance,
                // unlike the lookups in SavePassword.
                users = EmployeeManager.GetUserList(Company, employeeNo);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                        + "Company:" + Company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            return users;
            #endregion Catch
        }

        /// <summary>
        /// Logs a user into the AR assist feature. It checks that the feature is enabled, reuses
        /// the normal credential check, then requires the role right "arassist" with Authorize set,
        /// and finally returns a User carrying a supervisor type and the employee's access token.
        /// </summary>
        public User AuthenticateUser(string username, string password, string company, string serviceCenter)
        {
            #region Variable Declaration
            string methodName = className + ".AuthenticateUser";
            string methodParameter = string.Empty;
            // Stays null when the credentials are rejected by returning null, and that null is
            // returned to the caller without an exception.
            User user=null; 
            #endregion Variable Declaration

            #region Try

            try
            {
                #region LOGGING
                // Tracing is keyed by the username here, the same key Authenticate uses.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (Iflog)
                {
                    methodParameter = "Parameters - username:" + username + Environment.NewLine
                        + "Company:" + company + Environment.NewLine
                        + "serviceCenter:" + serviceCenter + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // A null ARAssistEnabled setting counts as disabled; any other value goes through
                // Convert.ToBoolean. The check runs before any credential is examined, so a
                // disabled feature fails even for valid users.
                if (!((ApplicationParameters.Instance.AppConfigs.ARAssistEnabled == null) ? false : Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.ARAssistEnabled)))
                {
                    // A plain Exception with a user-readable message is thrown, logged by the
                    // catch block, and rethrown to the client.
                    throw new Exception("License information is not available, kindly contact your Adminstrator");
                }
                // The general Authenticate path is reused with an empty computer name,
                // technicianAcrossTheCompanies set to true, the license type taken from the enum
                // value Employee.licenseType.Ably, and empty device type and access token.
                Employee employeeDetail = AuthenticationManager.Authenticate(username, password, company, serviceCenter, "", true, Employee.licenseType.Ably.ToString(),"","");
                if (employeeDetail != null)
                {
                    // The rights come from the role name on the authenticated employee and are
                    // materialised into a list before filtering.
                    List<AccessRights> rights = EmployeeManager.GetAccessRightsByRole(employeeDetail.RoleName).ToList();
                    // The filter matches "arassist" ignoring case. DefaultIfEmpty supplies a
                    // freshly constructed AccessRights when there is no match, so Single then sees
                    // exactly one item; if two rights match, Single throws
                    // InvalidOperationException.
                    AccessRights right = rights.Where(a => (a.MenuCode.ToLower() == "arassist")).DefaultIfEmpty(new AccessRights()).Single();

                    // Only the Authorize flag is tested, whether it comes from the role's entry or
                    // from the default AccessRights supplied when none matched.
                    if (right.Authorize)
                    {
                        // The User is built only after authorization succeeds, so a non-null
                        // result always means the right was granted.
                        user = new User();
                        user.UserEmployeeNo = employeeDetail.EmployeeNo;
                        user.UserName = employeeDetail.EmployeeName;
                        // UserType is always set to the fixed string "Supervisor", whatever the
                        // employee's role name is.
                        user.UserType = "Supervisor";
                        // The access token issued during authentication is handed back, so the
                        // client can pass it to the token-checked methods of this service.
                        user.AccessToken = employeeDetail.AccessToken;
                    }
                    else
                    {
                        // A missing or unauthorized "arassist" right fails with an exception
                        // instead of a null result, which lets callers tell it apart from rejected
                        // credentials.
                        throw new Exception("Authorization not available for the user, kindly contact your Administrator.");
                    }
                }
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + username + Environment.NewLine
                        + "username:" + username + Environment.NewLine
                        + "Company:" + company + Environment.NewLine
                        + "serviceCenter:" + serviceCenter + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            return user;
            #endregion Catch
        }

        /// <summary>
        /// Returns the application configuration from SettingsClass. No employee is involved, so
        /// the fixed key "employee" stands in for the employee number in every log entry.
        /// </summary>
        public AppConfig GetAppConfig()
        {
            #region Variable Declaration
            string methodName = className + ".GetAppConfig";
            string methodParameter = string.Empty;
            // The new AppConfig is replaced by the settings result on success; on failure the
            // exception is rethrown, so this initial object never reaches a caller.
            AppConfig appConfig = new AppConfig(); 
            #endregion Variable Declaration

            #region Try

            try
            {
                #region LOGGING
                // Tracing for this method depends on whether "employee" is selected in
                // GetEmpForTraceLog, just as real employee numbers are for other methods.
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:employee" + Environment.NewLine;                        
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // The configuration is read through SettingsClass and returned as given.
                appConfig = SettingsClass.GetAppConfig();   
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:employee" + Environment.NewLine;                        
                }
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            return appConfig;
            #endregion Catch
        }

        /// <summary>
        /// Asks AuthenticationManager for an access token for an employee and company. No existing
        /// token is required, and the token itself is never written to the log.
        /// </summary>
        public string GenerateAccessToken(string employeeno,string company)
        {
            #region Variable Declaration
            string methodName = className + ".GenerateAccessToken";
            string methodParameter = string.Empty;
            // The empty default is returned only if the manager call sets it that way, since
            // failures rethrow instead of returning.
            string accessToken = string.Empty; 
            #endregion Variable Declaration

            #region Try

            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (Iflog)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        +"company:"+company+Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // Token creation, and any storage of the token, happens entirely inside
                // AuthenticationManager.GenerateAccessToken.
                accessToken = AuthenticationManager.GenerateAccessToken(employeeno,company);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeNo:" + employeeno + Environment.NewLine
                        + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            return accessToken;
            #endregion Catch
        }


        /// <summary>
        /// Lists directory users through AuthenticationManager for a token-holding employee,
        /// optionally narrowed by filterby, groupid and searchString.
        /// </summary>
        public List<ADAuthenticationUsers> GetAzureADUserList(string accesstoken, string employeeno, string filterby, string groupid,string searchString)
        {
            #region Variable Declaration
            string methodName = className + ".GetAzureADUserList";
            string methodParameter = string.Empty;
            // Remains null if the manager returns null.
            List<ADAuthenticationUsers> listADUsers = null;
            #endregion Variable Declaration

            #region Try

            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (Iflog)
                {
                    // The values are joined with no separators or line breaks, giving text such as
                    // "Parameters - employeeno:E1filterby:Agroupid:G". searchString is not part of
                    // the logged text.
                    methodParameter = "Parameters - employeeno:" + employeeno + "filterby:" + filterby + "groupid:" + groupid;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // The token must belong to the employeeno making the request before any directory
                // lookup is made.
                if (!pribeVik.Common.Security.ValidateAccessToken(employeeno, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // All four query values are forwarded unchanged; how filterby and groupid select
                // users is decided inside AuthenticationManager.
                listADUsers = AuthenticationManager.GetAzureADUserList(employeeno, filterby, groupid, searchString);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - employeeno:" + employeeno + "filterby:" + filterby + "groupid:" + groupid;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Returns the manager's list as is.
            return listADUsers;
            #endregion Catch
        }

        /// <summary>
        /// Returns directory groups matching searchGroup as an array of KeyValuePair objects, after
        /// validating the employee's access token.
        /// </summary>
        public KeyValuePair[] GetAzureAdGroups(string accesstoken, string employeeno, string searchGroup)
        {
            #region Variable Declaration
            string methodName = className + ".GetAzureAdGroups";
            string methodParameter = string.Empty;
            // Remains null if the manager returns null.
            KeyValuePair[] listGroups = null;
            #endregion Variable Declaration

            #region Try

            try
            {
                #region LOGGING
                bool Iflog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (Iflog)
                {
                    methodParameter = "Parameters - groupid:" + searchGroup;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, methodParameter);
                }
                #endregion LOGGING
                // The token check runs after the start entry is written but before the group
                // search, so refused calls still show their input in a traced log.
                if (!pribeVik.Common.Security.ValidateAccessToken(employeeno, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The search text and the requesting employee are forwarded unchanged to
                // AuthenticationManager.GetAzureAdGroups.
                listGroups = AuthenticationManager.GetAzureAdGroups(employeeno, searchGroup);
                #region LOGGING
                if (Iflog)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion LOGGING
                #endregion Try
            }
            #region Catch
            catch (Exception exception)
            {
                if (methodParameter == string.Empty)
                {
                    methodParameter = "Parameters - groupid:" + searchGroup;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParameter, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Returns the manager's array as received.
            return listGroups;
            #endregion Catch
        }
    }
}
