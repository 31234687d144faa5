using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.ServiceContract;
using pribeVik.ServiceTechManager;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using internalDataContracts = pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Linq;

namespace pribeVik.OrganisationManager.Services
{
    /// <summary>
    /// Port type implementation of IEmployee
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class EmployeeService : IEmployee
    {
        /// <summary>
        /// Prefix joined to each method name to form the methodName passed to LogUtility, so a
        /// GetEmployee entry is tagged "EmployeeService.GetEmployee". Because the service behavior
        /// is InstanceContextMode.PerCall, WCF builds a fresh EmployeeService for every request, so
        /// this constant is the only member any two calls have in common.
        /// </summary>
        const string className = "EmployeeService";
        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="employeeid">Passing Employee Id as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="apServicecenter">Passing apServicecenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="EmployeeNo"></param>
        /// <returns>Employee</returns>
        public Employee GetEmployee(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo)
        {
            const string methodName = className + ".GetEmployee";
            // Stays empty unless tracing is on for the caller. The catch block tests for empty to
            // decide whether it must build the parameter text itself, so the exception entry
            // carries the inputs either way.
            string parametersLog = string.Empty;
            try
            {
                // Tracing needs both the global EnableLog switch and GetEmpForTraceLog to accept
                // EmployeeNo, the calling employee's number. EmployeeNo is also the identity for
                // the token check below, while employeeid names the record being fetched.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeid:" + Convert.ToString(EmployeeNo) + Environment.NewLine +
                                    "company:" + company + Environment.NewLine +
                                    "servicecenter:" + apServicecenter;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // If ValidateAccessToken fails, UnauthorizedAccessException with message
                // AUTHORIZATIONFAILED is thrown. It runs through the catch below, which logs it
                // and rethrows, so the caller still receives that exception type.
                if ((accesstoken != "autoclockoutjob") && (!Security.ValidateAccessToken(EmployeeNo, accesstoken)))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }
                // Only the exact empty string skips the lookup. A null id is not equal to "" and
                // goes on to Convert.ToInt32, which turns null into 0. Non-numeric text such as
                // "A12" raises FormatException, which lands in the catch block.
                if (employeeid != "")
                {
                    EmployeeManager employeeManager = new EmployeeManager();
                    Employee returnObj = new Employee();

                    // The numeric form of the id and the original text are both handed to
                    // EmployeeManager.GetEmployee, together with company and service center.
                    // Whatever the manager returns, including null, becomes the method's result.
                    returnObj = employeeManager.GetEmployee(Convert.ToInt32(employeeid), company, apServicecenter, employeeid);

                    // On this success path the end entry is written without testing EnableLog or
                    // GetEmpForTraceLog, unlike the empty-id branch below.
                    LogUtility.AddLogDetails(employeeid, methodName, LoggingConstants.MSG_METHOD_END);
                    return returnObj;
                }
                else
                {
                    if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                    {
                        LogUtility.AddLogDetails(employeeid, methodName, LoggingConstants.MSG_METHOD_END);
                    }

                    // An empty id yields null rather than an exception, so callers must be ready
                    // for a null Employee.
                    return null;
                }
            }
            catch (Exception exception)
            {
                // If tracing was off, no parameter text exists yet. It is built here so the
                // exception entry still shows company and service center.
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeid:" + Convert.ToString(employeeid) + Environment.NewLine +
                                    "company:" + company + Environment.NewLine +
                                    "servicecenter:" + apServicecenter;
                }

                // The exception entry is keyed by employeeid, the requested record, and carries
                // the message and stack trace. The bare throw then rethrows without resetting the
                // original stack trace.
                LogUtility.AddLogDetails(employeeid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Fetches an employee the same way GetEmployee does, then fills ClockInTime from
        /// ServiceOrderManager. It returns null when employeeid is empty or the manager finds no
        /// record; in those cases no time zone is set and no clock-in lookup is made.
        /// </summary>
        public Employee GetTechician(string accesstoken, string employeeid, string company, string apServicecenter, string EmployeeNo)
        {
            const string methodName = className + ".GetTechician";
            string parametersLog = string.Empty;
            // Starts as null so that an empty id or a lookup returning null falls through to the
            // null return at the end of the method.
            Employee tempEmployee = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeid:" + Convert.ToString(EmployeeNo) + Environment.NewLine +
                    "company:" + company + Environment.NewLine +
                    "servicecenter:" + apServicecenter;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // An empty id skips the lookup and leaves tempEmployee null. Null or non-numeric
                // text reaches Convert.ToInt32 exactly as in GetEmployee: null becomes 0, and
                // non-numeric text throws FormatException.
                if (employeeid != "")
                {
                    EmployeeManager employeeManager = new EmployeeManager();
                    tempEmployee = employeeManager.GetEmployee(Convert.ToInt32(employeeid), company, apServicecenter, employeeid);
                }

                // Both steps below need a fetched record. With null they are skipped and the
                // method returns null.
                if (tempEmployee != null)
                {
                    // The time zone comes from the fetched record, not from an argument. It is
                    // stored in CurrentContext under the record's own number, company and service
                    // center, and this happens before the clock-in lookup runs, so the context
                    // already holds it during that call.
                    CurrentContext.SetEmployeeTimeZone(tempEmployee.EmployeeNo, tempEmployee.Company, tempEmployee.ServiceCenter,tempEmployee.EmployeeTimeZone);
                    // Passes the request's company and service center, not the record's, along
                    // with the fetched employee and DateTime.Now, the server's local clock. The
                    // returned value overwrites whatever ClockInTime the manager had filled in.
                    tempEmployee.ClockInTime = ServiceOrderManager.GetCurrentClockInTime(company, tempEmployee, apServicecenter, DateTime.Now);
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(employeeid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    LogUtility.AddLogDetails(employeeid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                }

                throw;
            }

            // Reached only when no exception occurred. The value is either null or the employee
            // with its clock-in time set.
            return tempEmployee;
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="empNo">Passing Employee number as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="apServicecenter">Passing apServicecenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="loggedInEmployeeNo"></param>
        /// <returns>Employee</returns>
        public Employee GetEmployeeByEmployeeCode(string accesstoken, string empNo, string company, string apServicecenter, string loggedInEmployeeNo)
        {
            const string methodName = className + ".GetEmployeeByEmployeeCode";
            string parametersLog = string.Empty;
            Employee tempEmployee = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + empNo + Environment.NewLine +
                                    "ServiceCenter:" + apServicecenter + Environment.NewLine +
                                    "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // A null accesstoken throws NullReferenceException at ToLower. That exception is
                // caught, logged with the parameters and rethrown like any other failure.
                if ((accesstoken.ToLower() != "accesstoken") && (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken)))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // An empty employee code returns null without calling the manager at all.
                if (empNo != "")
                {
                    EmployeeManager employeeManager = new EmployeeManager();
                    // Two-step lookup. The employee code is first resolved to a numeric technician
                    // id within the given company and service center, and only then is the full
                    // record fetched by that id.
                    int employeeId = employeeManager.GetTechnicianID(empNo, company, apServicecenter);
                    // Zero and negative ids count as not found. For example, a resolved id of 0
                    // leaves tempEmployee null, and the method returns null.
                    if (employeeId > 0)
                    {
                        // empNo, the code the caller supplied, is passed as the last argument
                        // where GetEmployee passes the id text.
                        tempEmployee = employeeManager.GetEmployee(employeeId, company, apServicecenter, empNo);
                    }
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo))
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + empNo + Environment.NewLine +
                                    "ServiceCenter:" + apServicecenter + Environment.NewLine +
                                    "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }

            return tempEmployee;
        }

        /// <summary>
        /// Remove acceess token and tech status java script clock out
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="empNo"></param>
        /// <param name="loggedInEmployeeNo"></param>
        /// <returns></returns>
        public int DeleteAccessTokenTechStatusClockOut(string accesstoken, string empNo, string loggedInEmployeeNo)
        {
            const string methodName = className + ".DeleteAccessTokenTechStatusClockOut";
            string parametersLog = string.Empty;

            // Stays 0 when empNo is empty, so on that path the caller receives 0 and nothing is
            // sent to the manager. Otherwise it holds the manager's return value unchanged.
            int result = 0;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + empNo + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // As in GetEmployeeByEmployeeCode, a null accesstoken fails at ToLower with
                // NullReferenceException, which is logged and rethrown.
                if ((accesstoken.ToLower() != "accesstoken") && (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken)))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                if (empNo != "")
                {
                    EmployeeManager employeeManager = new EmployeeManager();
                    // The employee whose token is removed and the logged-in employee making the
                    // request are passed separately. The token check above validated
                    // loggedInEmployeeNo, not empNo.
                    result = employeeManager.DeleteAccessToken(empNo, loggedInEmployeeNo);
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo))
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + empNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="serviceCenter">Passing serviceCenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="employeeNo"></param>
        /// <param name="role"></param>
        /// <param name="searchText"></param>
        /// <returns>Employee</returns>
        public Employee[] GetAllTechician(string accesstoken, string company, string serviceCenter, string employeeNo, string Role, string searchText, string DataLanguage)
        {
            const string methodName = className + ".GetAllTechician";
            string parametersLog = string.Empty;
            // Assigned only by the manager call below. The final return still compiles because
            // every path through the catch block rethrows.
            Employee[] returnObj;

            try
            {
                // The start entry is written with the still-empty parametersLog; the parameter
                // text for this method is assembled only in the catch block.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // Identity for the token check is employeeNo, the caller, which is also the key
                // used for tracing.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }
                // Doubles every single quote before the text leaves the service: O'Neil becomes
                // O''Neil, the way a quote is written inside a SQL string literal. A null
                // searchText throws NullReferenceException here. The doubled form is also what the
                // exception log shows.
                searchText = searchText.Replace("'", "''");

                EmployeeManager employeeManager = new EmployeeManager();
                // Called through the EmployeeManager type with company, service center, the
                // escaped search text, the caller's number and the data language.
                returnObj = EmployeeManager.GetAllTechnician(company, serviceCenter, searchText, employeeNo, DataLanguage);
                if (returnObj != null)
                {
                    // Keeps only records whose ExtendStatus is true and sorts them by EmployeeNo
                    // with the default string comparer, so "T10" sorts before "T9". A null manager
                    // result skips this step and is returned as null.
                    returnObj = returnObj.Where(records => records.ExtendStatus && records.ExtendStatus).OrderBy(records => records.EmployeeNo).ToArray();
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                    "ServiceCenter:" + serviceCenter + Environment.NewLine +
                                    "searchText:" + searchText + Environment.NewLine +
                                    "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }

            return returnObj;
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="appServicecenter">Passing serviceCenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="employeeNo"></param>
        /// <returns>Employee</returns>
        public Employee[] GetAllEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage)
        {
            const string methodName = className + ".GetAllEmployees";
            // Built before the try, so the start entry below has its parameters whenever tracing
            // is on.
            string parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                    "ServiceCenter:" + appServicecenter + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // Validated against employeeNo, the caller. GetActiveImportedEmployees reaches
                // this line a second time for the same caller and token.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // activeEmpFilterType and DataLanguage go straight to
                // EmployeeManager.GetEmployees. GetActiveImportedEmployees calls this method with
                // an empty filter string.
                Employee[] returnObj = EmployeeManager.GetEmployees(company, appServicecenter, employeeNo, activeEmpFilterType, DataLanguage);

                // The end entry is written before the sort, so the sort below is the last step of
                // a traced call after its end entry.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                if (returnObj != null)
                {
                    // Sorted by EmployeeNo into a new array. A null from the manager is passed
                    // through as null rather than as an empty array.
                    return returnObj.OrderBy(x => x.EmployeeNo).ToArray();
                }

                return null;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                }

                throw;
            }
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="appServicecenter">Passing appServicecenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="employeeNo"></param>
        /// <param name="searchText"></param>
        /// <returns>Employee</returns>
        public Employee[] GetNonImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage)
        {
            const string methodName = className + ".GetNonImportedEmployees";
            string parametersLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + appServicecenter + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Identical to the call in GetImportedEmployees except that this one passes false
                // where that method passes true. The search and sort steps that follow are the
                // same in both.
                Employee[] returnObj = EmployeeManager.GetEmployeesForImportManage(company, appServicecenter, employeeNo, activeEmpFilterType, false, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                // For a non-null result, the filter below is followed by two sorts. The second
                // OrderBy becomes the only sort key, but LINQ ordering is stable, so rows with
                // equal EmployeeNo keep their EmployeeID order. For example, two "T1" rows with
                // ids 7 and 3 come out as 3 then 7.
                if (returnObj != null)
                {
                    // Case-insensitive substring match on EmployeeNo or EmployeeName: with
                    // searchText "ann", both "ANN01" and "Joanna" match. An empty searchText keeps
                    // every record, because Contains("") is true. A null searchText throws
                    // NullReferenceException inside the filter. So does a null EmployeeNo, or a
                    // null EmployeeName on a record whose number did not match.
                    return returnObj.Where(records => records.EmployeeNo.ToLower().Contains(searchText.ToLower())
                                       || records.EmployeeName.ToLower().Contains(searchText.ToLower())).OrderBy(records => records.EmployeeID).OrderBy(x => x.EmployeeNo).ToArray();
                }

                return null;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    // Rebuilt only when tracing was off, so the exception entry always lists
                    // employee, service center and company.
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                "ServiceCenter:" + appServicecenter + Environment.NewLine +
                                "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="appServicecenter">Passing appServicecenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="employeeNo"></param>
        /// <param name="searchText"></param>
        /// <returns>Employee</returns>
        public Employee[] GetImportedEmployees(string accesstoken, string company, string appServicecenter, string searchText, string employeeNo, string activeEmpFilterType, string DataLanguage)
        {
            const string methodName = className + ".GetImportedEmployees";
            string parametersLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // activeEmpFilterType is included in this start entry, whereas the
                    // non-imported variant leaves it out of its log text.
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + appServicecenter + Environment.NewLine +
                        "activeEmpFilterType:" + activeEmpFilterType + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The same manager method as GetNonImportedEmployees, with true instead of false.
                // The null check, search filter and two-step sort below behave the same way,
                // including the match-all result for an empty searchText.
                Employee[] returnObj = EmployeeManager.GetEmployeesForImportManage(company, appServicecenter, employeeNo, activeEmpFilterType, true, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                if (returnObj != null)
                {
                    // Matches either field case-insensitively. The final ordering is by
                    // EmployeeNo, with equal numbers left in EmployeeID order because OrderBy is
                    // stable.
                    return returnObj.Where(records => records.EmployeeNo.ToLower().Contains(searchText.ToLower())
                                       || records.EmployeeName.ToLower().Contains(searchText.ToLower())).OrderBy(records => records.EmployeeID).OrderBy(x => x.EmployeeNo).ToArray();
                }

                return null;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                            "ServiceCenter:" + appServicecenter + Environment.NewLine +
                            "activeEmpFilterType:" + activeEmpFilterType + Environment.NewLine +
                            "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="appServicecenter">Passing serviceCenter as parameter</param>
        /// <param name="accesstoken"></param>
        /// <param name="employeeNo"></param>
        /// <returns>Employee</returns>
        public Employee[] GetActiveImportedEmployees(string accesstoken, string company, string appServicecenter, string employeeNo, string DataLanguage)
        {
            const string methodName = className + ".GetActiveImportedEmployees";
            // The parameter text exists before the try, so the trace branch below rebuilds an
            // identical string.
            string parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + appServicecenter + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + appServicecenter + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // The token is checked here and again inside GetAllEmployees. That method also
                // writes its own start and end entries, so a traced call logs both methods, the
                // inner pair appearing between this method's start and end.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Passes an empty activeEmpFilterType and the caller's token and language.
                // GetAllEmployees hands back an array already sorted by EmployeeNo, or null.
                Employee[] returnObj = GetAllEmployees(accesstoken, company, appServicecenter, employeeNo, "",DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                if (returnObj != null)
                {
                    // A record is kept only if IsImported, IsActive and ExtendStatus are all true.
                    // The two OrderBy calls leave EmployeeNo as the sort key, with EmployeeID
                    // deciding the order among equal numbers. A null from GetAllEmployees is
                    // returned as null.
                    return returnObj.Where(records => records.IsImported == true && records.IsActive == true && records.ExtendStatus == true).OrderBy(records => records.EmployeeID).OrderBy(x => x.EmployeeNo).ToArray();
                }
                return null;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + appServicecenter + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to import the Employee
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="importemployee">Passing importemployee as parameter</param>
        /// <param name="pwd">Passing pwd as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="appServicecenter">Passing appServicecenter as parameter</param>
        /// <param name="licenseType">Passing licenseType as parameter</param>
        /// <param name="EmployeeNo"></param>
        /// <returns>EmployeeID</returns>
        public int ImportEmployee(string accesstoken, Employee importemployee, string pwd, string company, string appServicecenter, string licenseType, Dictionary<string, string> lmsParameters, string EmployeeNo)
        {
            const string methodName = className + ".ImportEmployee";
            // Begins with a leading space before the parameters label. It is built before the try,
            // so the exception entry below always has parameter text.
            string parametersLog = " " + Constants.STR_PARAMETERS + "Employee: " + EmployeeNo + Environment.NewLine +
                                    "company:" + company + Environment.NewLine +
                                     "servicecenter:" + appServicecenter;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    parametersLog = " " + Constants.STR_PARAMETERS + "Employee: " + EmployeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + appServicecenter;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // The token is validated for EmployeeNo, the employee performing the import, not
                // for the employee being imported.
                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The manager receives the Employee object, pwd, company, service center, the LMS
                // parameter dictionary and the license type, in that order. Note that the
                // dictionary comes before licenseType, which is the reverse of this method's own
                // parameter list.
                EmployeeManager.ImportEmployee(importemployee, pwd, company, appServicecenter, lmsParameters, licenseType);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    // The end entry is keyed by the imported employee's number, whereas the start
                    // entry used the caller's EmployeeNo. The two ends of a traced import can
                    // therefore appear under different employees.
                    LogUtility.AddLogDetails(importemployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                // Reads EmployeeID from the same object passed to the manager, after the call
                // returns. The caller receives whatever id that object holds at this point.
                return importemployee.EmployeeID;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = " " + Constants.STR_PARAMETERS + "Employee: " + importemployee.EmployeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                         "servicecenter:" + appServicecenter;
                }

                // Exception entries are keyed by importemployee.EmployeeNo, the employee being
                // imported, not by the caller.
                LogUtility.AddLogDetails(importemployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Save the Employee details objects
        /// </summary>
        /// <param name="employee">Passing employee as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <returns>bool</returns>
        public bool Save(string accesstoken, Employee employee, string company, string licenseType, Dictionary<string, string> lmsParameters, string serviceCenter, string EmployeeNo)
        {
            const string methodName = className + ".Save";
            string parametersLog = string.Empty;
            try
            {
                // Tracing is decided by EmployeeNo, the caller, but the logged service center and
                // time zone come from the employee record being saved.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine +
                        "licenseType:" + licenseType + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // The token must belong to EmployeeNo, the caller; the employee being saved may be
                // a different person.
                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The manager is called with employee, company, LMS parameters, service center and
                // license type, in that order. Note that the serviceCenter argument, not
                // employee.ServiceCenter, is the one passed here.
                EmployeeManager.Save(employee, company, lmsParameters, serviceCenter, licenseType);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                // Success is always reported as true; any failure reaches the caller as the
                // rethrown exception, never as false.
                return true;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    // The catch builds the parameter text from the record's EmployeeNo, where the
                    // start entry used the caller's number.
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                            "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                            "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                            "companyName:" + company + Environment.NewLine +
                            "licenseType:" + licenseType + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Save the Employee details objects
        /// </summary>
        /// <param name="employee">Passing employee as parameter</param>
        /// <param name="shift">Passing shift as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <returns>bool</returns>
        public bool SaveEmployeeInExtend(string accesstoken, Employee employee, string shift, string company, string servicecenter, Dictionary<string, string> lmsParameters, string EmployeeNo)
        {
            const string methodName = className + ".SaveEmployeeInExtend";
            string parametersLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    // Logs the caller, the servicecenter argument and company. The shift and the
                    // record's own fields are not written.
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + servicecenter + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Forwards the record with the shift string, company, service center and LMS
                // parameters. As with Save, the method's answer is true or an exception.
                EmployeeManager.SaveEmployeeInExtend(employee, shift, company, servicecenter, lmsParameters);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return true;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                }

                throw;
            }
        }

        /// <summary>
        /// Method to Get the TechnicianStatus details objects
        /// </summary>
        /// <param name="company">Passing company as parameter</param>
        /// <returns>TechnicianStatus</returns>
        public TechnicianStatus[] GetTechnicianStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage)
        {
            const string methodName = className + ".GetTechnicianStatus";
            string parametersLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // TimeZone is logged as received; it is the same string stored in
                    // CurrentContext below.
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "TimeZone:" + TimeZone + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Stores the caller-supplied TimeZone in CurrentContext for this employee, company
                // and service center. This happens before TaskManager is called, so the context
                // already holds this zone while the status query runs. Moving the line after the
                // query would change what the context holds during it.
                CurrentContext.SetEmployeeTimeZone(employeeNo, company, servicecenter, TimeZone);
                TechnicianStatus[] returnObj;
                // The status array comes back from TaskManager and is returned as-is, with no null
                // check or sorting here.
                returnObj = TaskManager.GetTechnicianStatus(company, servicecenter, employeeNo, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "TimeZone:" + TimeZone + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Get the employee details objects
        /// </summary>
        /// <param name="employee">Passing employee as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="serviceCenter">Passing serviceCenter as parameter</param>
        /// <returns>employee</returns>
        public Employee GetEmployeeDetailsFromExtend(string accesstoken, Employee employee, string company, string serviceCenter)
        {
            const string methodName = className + ".GetEmployeeDetailsFromExtend";
            // Reads employee.EmployeeNo and the other fields before the try. A null employee
            // therefore throws NullReferenceException straight to the caller, with no log entry.
            string parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                "companyName:" + employee.Company + Environment.NewLine;
            // The empty Employee is replaced by the manager's result. When an exception occurs
            // nothing is returned, because the catch rethrows.
            Employee tempEmployee = new Employee();
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + employee.Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // The token is validated against the number on the passed employee record, so that
                // record also serves as the caller's identity.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The company and serviceCenter arguments go to the manager. The record's own
                // Company and ServiceCenter fields appear only in the log text.
                tempEmployee = EmployeeManager.GetEmployeeDetailsFromExtend(employee, company, serviceCenter);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + employee.Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
            finally
            {
                // Runs on every exit, after success and after an exception, without the EnableLog
                // or trace-list test. On a traced success it follows the end entry written inside
                // the try.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
            }

            return tempEmployee;
        }

        /// <summary>
        /// Method used to get the employees list based on their Roles in the Login Employee
        /// </summary>
        /// <param name="employee">Passing employee as parameter</param>
        /// <returns>employee</returns>
        public Employee[] GetTechniciansBasedOnRole(string accesstoken, Employee employee)
        {
            const string methodName = className + ".GetTechniciansBasedOnRole";
            string parametersLog = string.Empty;

            try
            {
                Employee[] returnEmployee = null;


                // The caller's identity, tracing key and query scope all come from the employee
                // record passed in, not from separate arguments.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + employee.Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                // As in GetEmployeeDetailsFromExtend, the token must belong to the employee whose
                // record is supplied.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Administrator is tested first, so an employee flagged as both administrator and
                // foreman receives the full list.
                if (employee.IsAdministrator)
                {
                    // Fetches all employees for the record's company and service center, using an
                    // empty filter string and the record's ERPDataLang, then keeps only those that
                    // are both active and imported. If the manager returned null, Where would
                    // throw ArgumentNullException, which the catch logs.
                    returnEmployee = EmployeeManager.GetEmployees(employee.Company, employee.ServiceCenter, employee.EmployeeNo, "", employee.ERPDataLang).Where(item => item.IsActive && item.IsImported).ToArray();
                }
                else if (employee.IsForeMan)
                {
                    // Same query, further narrowed to employees whose EmployeeForeman equals this
                    // foreman's EmployeeNo. The comparison uses string ==, which is ordinal and
                    // case-sensitive, so "F01" does not match "f01".
                    returnEmployee = EmployeeManager.GetEmployees(employee.Company, employee.ServiceCenter, employee.EmployeeNo, "", employee.ERPDataLang).Where(item => item.IsActive && item.IsImported && item.EmployeeForeman == employee.EmployeeNo).ToArray();
                }
                else
                {
                    // An employee who is neither administrator nor foreman gets a one-element
                    // array holding their own record. This early return skips the end log entry
                    // below.
                    return new[] { employee };
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return returnEmployee;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + employee.Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Get the AccessRights details objects
        /// </summary>
        /// <param name="role">Passing role as parameter</param>
        /// <returns>List of AccessRights</returns>
        public List<AccessRights> GetAccessRightsByRole(string accesstoken, string role, string employeeNo)
        {
            // Token-checked but not logged. The catch only rethrows, so exceptions reach the
            // caller unchanged.
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The role string alone selects the rights; employeeNo is used only for the token
                // check.
                return EmployeeManager.GetAccessRightsByRole(role);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Save the AccessRights details objects
        /// </summary>
        /// <param name="accessRights">Passing accessRights as parameter</param>
        /// <param name="role">Passing role as parameter</param>
        /// <param name="employee">Passing employee as parameter</param>
        /// <returns>int</returns>
        public int SaveAccessRights(string accesstoken, AccessRights[] accessRights, string role, string roledesc, Employee employee)
        {
            const string methodName = className + ".SaveAccessRights";
            string parametersLog = string.Empty;


            try
            {
                // Tracing, token check and log entries are all keyed by the number on the passed
                // employee record.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + employee.Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Passes the rights array, the role code and its description, and the employee
                // doing the save. The manager's integer result is returned unchanged.
                var returnObj = EmployeeManager.SaveAccessRights(accessRights, role, roledesc, employee);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                        "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                        "companyName:" + employee.Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to check the role of the employee
        /// </summary>
        /// <param name="role">Passing role as parameter</param>
        /// <param name="employeeNo">Passing employeeNo as parameter</param>
        /// <returns>int</returns>
        public int CheckRoleofEmployee(string accesstoken, string role, string employeeNo)
        {
            const string methodName = className + ".CheckRoleofEmployee";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // Unlike most entries here, the role is logged on the same text block as the
                    // caller.
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                    "role: " + role;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Only the role is sent to the manager; employeeNo serves tracing and the token
                // check.
                var returnObj = EmployeeManager.CheckRoleofEmployee(role);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                "role: " + role;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get Employee with Role technician and AutoMealBreak enabled
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public Employee[] GetEmployeesForAutoMealBreak(string accesstoken, string company, string employeeNo, string DataLanguage)
        {
            const string methodName = className + ".GetEmployeesForAutoMealBreak";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // company, employeeNo and DataLanguage are forwarded with no service-center
                // argument. The manager's array is returned as-is, with no null check or sorting.
                var returnObj = EmployeeManager.GetEmployeesForAutoMealBreak(company, employeeNo, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get default Service Center For Employee From Extend
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="EmployeeNo"></param>
        /// <returns></returns>
        public string GetDefaultServiceCenterForEmployeeFromExtend(string accesstoken, string company, string EmployeeNo, string ADCheck, string DataLanguage)
        {
            const string methodName = className + ".GetDefaultServiceCenterForEmployeeFromExtend";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    // Logs only the employee and company; ADCheck and DataLanguage are not
                    // written.
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                                   "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }
                
                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                string result = string.Empty;
                
                // ADCheck is forwarded untouched, along with company, employee and data language.
                // The returned string is handed back exactly as received.
                var returnObj = EmployeeManager.GetDefaultServiceCenterForEmployeeFromExtend(company, EmployeeNo, ADCheck, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                                   "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to save employee geo location
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="EmployeeCode"></param>
        /// <param name="Company"></param>
        /// <param name="Latitude"></param>
        /// <param name="Longitude"></param>
        public void SaveEmployeeLocation(string accesstoken, string EmployeeCode, string Company, string Latitude, string Longitude)
        {
            const string methodName = className + ".SaveEmployeeLocation";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeCode))
                {
                    // Latitude and Longitude arrive as strings and appear in the log exactly as
                    // sent.
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeCode + Environment.NewLine +
                                   "Latitude:" + Latitude + Environment.NewLine +
                                   "Longitude:" + Longitude + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeCode, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                // EmployeeCode is both the employee whose location is saved and the identity used
                // for the token check.
                if (!Security.ValidateAccessToken(EmployeeCode, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Coordinates are forwarded as strings, without parsing or range checks in this
                // method. The method returns nothing, so failures show only as exceptions.
                EmployeeManager.SaveEmployeeLocation(EmployeeCode, Company, Latitude, Longitude);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeCode))
                {
                    LogUtility.AddLogDetails(EmployeeCode, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeCode + Environment.NewLine +
                                   "Latitude:" + Latitude + Environment.NewLine +
                                   "Longitude:" + Longitude + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(EmployeeCode, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to  Get the Employees details for Employee AutoComplete
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="SearchText"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public Employee[] GetEmployeesForAutoComplete(string accesstoken, string Company, string SearchText, string employeeNo)
        {
            const string methodName = className + ".GetEmployeesForAutoComplete";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // SearchText is not part of the logged parameters for this method.
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Company, the raw SearchText and the caller's number go to the manager, and its
                // array is returned without post-processing.
                var returnObj = EmployeeManager.GetEmployeesForAutoComplete(Company, SearchText, employeeNo);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to  Get the Employees details for Employee AutoComplete
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="SearchText"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public Employee[] GetEmployeesForAutoSuggest(string accesstoken, string Company, string employeeNo, string SearchText, int noOfRecords, string dataLanguage)
        {
            const string methodName = className + ".GetEmployeesForAutoSuggest";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Argument order is company, caller, search text, record limit, language. This
                // differs from GetEmployeesForAutoComplete, where the search text comes before the
                // employee number.
                var returnObj = EmployeeManager.GetEmployeesForAutoSuggest(Company, employeeNo, SearchText, noOfRecords, dataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Get the Employees details for Employee AutoComplete
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="SearchText"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public Employee[] GetAllEmployeesFromServiceTech(string accesstoken, string Company, string SearchText, string employeeNo)
        {
            const string methodName = className + ".GetAllEmployeesFromServiceTech";
            string parameterLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Only company and search text reach the manager; employeeNo serves only for
                // logging and the token check.
                var returnObj = EmployeeManager.GetAllEmployeesFromServiceTech(Company, SearchText);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Forwards the two access flags and the license type for EmployeeNo in Company, and
        /// returns the manager's bool. MobileView is logged as "True" or "False", while
        /// Technicianaccrosscmpny does not appear in either log entry.
        /// </summary>
        public bool UpdateAccessMode(string accesstoken, string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView, string licenseType)
        {
            const string methodName = className + ".UpdateAccessMode";
            // Built before the try, so the exception entry below always has parameter text.
            string parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                                   "MobileView:" + MobileView.ToString() + Environment.NewLine +
                                   "licenseType:" + licenseType + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                                   "MobileView:" + MobileView.ToString() + Environment.NewLine +
                                   "licenseType:" + licenseType + Environment.NewLine +
                                   "companyName:" + Company + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                if (!Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The token is validated for EmployeeNo, the same employee whose access mode is
                // updated.
                var returnObj = EmployeeManager.UpdateAccessMode(EmployeeNo, Company, Technicianaccrosscmpny, MobileView, licenseType);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeNo + Environment.NewLine +
                                    "MobileView:" + MobileView.ToString() + Environment.NewLine +
                                    "licenseType:" + licenseType + Environment.NewLine +
                                    "companyName:" + Company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="EmployeeId">Passing Employee Id as parameter</param>
        /// <returns>Employee rights</returns>
        public Dictionary<string, string> GetRightsForEmployee(string accesstoken, int EmployeeId)
        {
            const string methodName = className + ".GetRightsForEmployee";
            string parametersLog = string.Empty;

            try
            {
                // The numeric id is converted to text, so 42 becomes "42". That text is used as
                // the trace key, as the log key and as the identity passed to ValidateAccessToken.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(Convert.ToString(EmployeeId)))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeId.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(Convert.ToString(EmployeeId), methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(Convert.ToString(EmployeeId), accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // The rights dictionary from EmployeeManager is returned exactly as received.
                Dictionary<string, string> returnObj = EmployeeManager.GetRightsForEmployee(EmployeeId);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(Convert.ToString(EmployeeId)))
                {
                    LogUtility.AddLogDetails(Convert.ToString(EmployeeId), methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + EmployeeId.ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(Convert.ToString(EmployeeId), methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Looks up by directory user name within a company and service center and returns the
        /// manager's string. employeeNo is only the caller's identity for tracing and the token
        /// check, and ADCheck is passed through untouched.
        /// </summary>
        public string GetEmployeeForADUser(string accesstoken, string company, string serviceCenter, string ADUserName, string employeeNo, string ADCheck)
        {
            const string methodName = className + ".GetEmployeeForADUser";
            string parametersLog = string.Empty;
            // Starts empty and is replaced by the manager's answer. If an exception is thrown,
            // nothing is returned because the catch rethrows.
            string returnObj = string.Empty;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                    "ServiceCenter:" + serviceCenter + Environment.NewLine +
                    "ADUserName:" + ADUserName + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                returnObj = EmployeeManager.GetEmployeeForADUser(company, serviceCenter, ADUserName, ADCheck);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                    "ServiceCenter:" + serviceCenter + Environment.NewLine +
                    "ADUserName:" + ADUserName + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to get the Employee details For Api metods
        /// </summary>
        /// <param name="searchText">Passing searchText as parameter</param>
        /// <param name="company">Passing company as parameter</param>
        /// <param name="employeeNo"></param>
        /// <returns> employee</returns>
        public EmployeeDetails[] GetEmployeeDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage)
        {
            const string methodName = className + ".GetEmployeeDetails";
            string parametersLog = string.Empty;
            EmployeeDetails[] returnObj;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "searchText:" + searchText + Environment.NewLine +
                        "NoofRecords:" + NoofRecords + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // NoofRecords stays a string and is passed as such, together with company, search
                // text and data language. The caller's employeeNo is not forwarded.
                returnObj = EmployeeManager.getAllEmployeeFromeXtend(company, searchText, NoofRecords, DataLanguage);
                if (returnObj != null)
                {
                    // Sorting by EmployeeId happens here after the fetch. A null result skips the
                    // sort and is returned as null.
                    returnObj = returnObj.OrderBy(records => records.EmployeeId).ToArray();
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "searchText:" + searchText + Environment.NewLine +
                        "NoofRecords:" + NoofRecords + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }

            return returnObj;
        }

        /// <summary>
        /// Method to check the license is available when importing a technician
        /// </summary>
        /// <param name="licenseType">Passing the license type</param>
        /// <param name="isImport">Passing the isImport flag</param>
        /// <returns> availability</returns>
        public bool CheckLicenseAvailability(string accesstoken, int licenseType, bool isImport, string employeeNo)
        {
            const string methodName = className + ".CheckLicenseAvailability";
            string parametersLog = string.Empty;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // licenseType and isImport are logged through ToString, so an int 2 and true
                    // appear as "2" and "True".
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                    "licenseType:" + licenseType.ToString() + Environment.NewLine +
                                    "isImport:" + isImport.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // Unlike other methods, licenseType is an int here. The caller's employeeNo is
                // forwarded to the manager as well as used for the token check.
                var returnObj = EmployeeManager.CheckLicenseAvailability(licenseType, isImport, employeeNo);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                                       "licenseType:" + licenseType.ToString() + Environment.NewLine +
                                       "isImport:" + isImport.ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Get List Of Employees for Login
        /// </summary>
        /// <param name="company">Passing the company</param>
        /// <param name="serviceCenter">Passing the service center</param>
        /// <returns> employees</returns>
        public LoginEmployee[] GetEmployeesForLogin(string company, string serviceCenter, string ADCheck, string DataLanguage)
        {
            try
            {
                // Takes no access token and writes no log. A new EmployeeManager instance serves
                // this single call, and the bare rethrow passes exceptions up unchanged.
                return new EmployeeManager().GetEmployeesForLogin(company, serviceCenter, ADCheck, DataLanguage);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to Get All Tech Time Zone
        /// </summary>
        /// <param name="company">Passing the company</param>
        /// <returns> employees</returns>
        public Dictionary<string, string> GetAllTechicianTimeZone(string company)
        {
            // Starts as an empty dictionary and is replaced by the result of the static
            // GetTechAllTimeZone for the company. The instance created just below plays no part in
            // that call.
            Dictionary<string, string> DKeyValue = new Dictionary<string, string>();
            try
            {
                var employeeManager = new EmployeeManager();
                DKeyValue = EmployeeManager.GetTechAllTimeZone(company);
            }
            catch (Exception)
            {
                throw;
            }
            return DKeyValue;
        }

        /// <summary>
        /// Get Nlog data UI 
        /// </summary>
        /// <returns></returns>
        public List<ManageViewNlog> LoadNlogData(string logType, DateTime fromDate, DateTime toDate, string technician,
                                             int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType)
        {
            List<ManageViewNlog> ds = new List<ManageViewNlog>();
            try
            {
                var employeeManager = new EmployeeManager();
                // All thirteen filter, paging and sort arguments are forwarded in the order
                // received. This method does no checks on pageSize, pageIndex, sortCol or the date
                // range.
                ds = EmployeeManager.LoadNlogData(logType, fromDate, toDate, technician, pageSize, pageIndex, searchText, sortCol, sortOrder, timeZone, colFilterTrace, colFilterException, tranType);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Fetches one log record by its id string. The default ManageViewNlog created first is
        /// replaced by the manager's result.
        /// </summary>
        public ManageViewNlog LoadNlogDataByID(string logID)
        {
            ManageViewNlog ds = new ManageViewNlog();
            try
            {
                var employeeManager = new EmployeeManager();
                ds = EmployeeManager.LoadNlogDataByID(logID);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Compares inputKey with the configured APIKeyWeb after lower-casing both. It returns 1 on
        /// a match and 0 otherwise, so keys that differ only in letter case still match. A null
        /// inputKey throws at ToLower.
        /// </summary>
        public int CheckSecretKey(string inputKey)
        {
            int secretKeyFlag = 0;

            try
            {
                // Convert.ToString turns the configured value into text before lower-casing, and
                // the comparison is an exact match of the whole string.
                if (Convert.ToString(ApplicationParameters.Instance.AppConfigs.APIKeyWeb).ToLower() == inputKey.ToLower())
                {
                    secretKeyFlag = 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return secretKeyFlag;
        }

        /// <summary>
        /// Returns the list from GetAutoClockOutEmployees on a new manager, with no token check,
        /// logging or exception handling in this method.
        /// </summary>
        public List<AutoClockOutEmployee> GetAutoClockOutEmpList()
        {
            EmployeeManager manager = new EmployeeManager();
            return manager.GetAutoClockOutEmployees();
        }

        /// <summary>
        /// Hands the input dictionary to a new EmployeeManager and returns its dictionary. The
        /// catch rethrows unchanged.
        /// </summary>
        public Dictionary<string,string> GetLMSDetails(Dictionary<string, string> inputParameters)
        {
            try
            {
                var employeeManager = new EmployeeManager();
                return employeeManager.GetLMSDetails(inputParameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the DataSet from EmployeeManager for the given license type string without
        /// modification.
        /// </summary>
        public DataSet GetLicenseTypes(string licenseType)
        {
            try
            {
                var employeeManager = new EmployeeManager();
                var dsResult = employeeManager.GetLicenseTypes(licenseType);

                return dsResult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The token is checked against loggedInEmployeeNo, but the end and exception entries are
        /// keyed by empNo, the employee whose license types are fetched.
        /// </summary>
        public DataSet GetLicenseTypeForEmp(string accesstoken, string empNo, string loggedInEmployeeNo)
        {
            const string methodName = className + ".GetLicenseTypeForEmp";
            string parametersLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + empNo + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                EmployeeManager employeeManager = new EmployeeManager();
                DataSet dsResult = new DataSet();
                // The DataSet from the manager replaces the empty one created on the line above
                // and is returned as received.
                dsResult = employeeManager.GetLicenseTypeForEmp(empNo);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo))
                {
                    LogUtility.AddLogDetails(empNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return dsResult;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + empNo + Environment.NewLine;
                }

                
                LogUtility.AddLogDetails(empNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);

                LogUtility.AddLogDetails(empNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the array from the static EmployeeManager.GetCompanyDetails, with no token check
        /// or logging.
        /// </summary>
        public CompanyConfig[] GetCompanyDetails()
        {
            try
            {
                CompanyConfig[] returnresult;
                returnresult = EmployeeManager.GetCompanyDetails();

                return returnresult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards tranType, the old and new company names, OTCalType and OTCalHrs to
        /// SaveCompanyDetails and returns its integer result. Which values of tranType are accepted
        /// is decided by the manager.
        /// </summary>
        public int SaveCompanyConfig(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs)
        {
            try
            {
                int VInt = 0;

                VInt = EmployeeManager.SaveCompanyDetails(tranType, OldCompany, NewCompany, OTCalType, OTCalHrs);
                return VInt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to get the Employee details objects
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="servicecenter"></param>
        /// <param name="TimeZone"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <param name="employeeId"></param>
        /// <param name="employeeForemen"></param>
        /// <param name="serviceorder"></param>
        /// <param name="empStatusfilter"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public TechnicianStatus[] GetTechnicianFilterStatus(string accesstoken, string company, string servicecenter, string TimeZone, string employeeNo, string DataLanguage,
             string employeeId, string employeeForemen, string serviceorder, string empStatusfilter, int pageIndex, int pageSize, string orderBy)
        {
            const string methodName = className + ".GetTechnicianFilterStatus";
            string parametersLog = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "TimeZone:" + TimeZone + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parametersLog);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    { throw new UnauthorizedAccessException("AUTHORIZATIONFAILED"); }
                }

                // As in GetTechnicianStatus, the supplied TimeZone is stored in CurrentContext
                // before TaskManager runs, so the context holds it during the filtered query.
                CurrentContext.SetEmployeeTimeZone(employeeNo, company, servicecenter, TimeZone);
                TechnicianStatus[] returnObj;
                // Arguments are reordered for the manager: orderBy moves ahead of pageIndex and
                // pageSize, which are passed as index then size. The filter strings employeeId,
                // employeeForemen, serviceorder and empStatusfilter pass through unchanged.
                returnObj = TaskManager.GetTechnicianFilterStatus(company, servicecenter, employeeNo, DataLanguage, employeeId, employeeForemen, serviceorder, empStatusfilter,
                    orderBy, pageIndex, pageSize);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return returnObj;
            }
            catch (Exception exception)
            {
                if (parametersLog == string.Empty)
                {
                    parametersLog = Constants.STR_PARAMETERS + "employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "TimeZone:" + TimeZone + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parametersLog, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Takes no access token. The EmployeeManager instance and the parameter text are created
        /// before the try, so the trace branch only rebuilds the same text.
        /// </summary>
        public Employee[] GetAllForeman(string company, string employeeNo, string DataLanguage)
        {
            const string methodName = className + ".GetAllForeman";
            string parameterLog = Constants.STR_PARAMETERS + "companyName:" + company + Environment.NewLine +
                                "employeeNo: " + employeeNo + Environment.NewLine;
            EmployeeManager employeeManager = new EmployeeManager();
            Employee[] returnObj = null;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parameterLog = Constants.STR_PARAMETERS + "companyName:" + company + Environment.NewLine +
                    "employeeNo: " + employeeNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog);
                }

                // Caller number, company and data language go to the instance method. Its array,
                // or null, becomes the return value, and exceptions are logged and rethrown by the
                // catch below.
                returnObj = employeeManager.GetAllForeman(company, employeeNo, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parameterLog == string.Empty)
                {
                    parameterLog = Constants.STR_PARAMETERS + "companyName:" + company + Environment.NewLine +
                                "employeeNo: " + employeeNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Reached only when no exception occurred; the value is whatever GetAllForeman
            // returned.
            return returnObj;
        }
    }
}
