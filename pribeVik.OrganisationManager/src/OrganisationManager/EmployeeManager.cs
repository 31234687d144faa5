/*
 * Combines employee data from two sources, the local store reached through EmployeeDAL's plain
 * calls and the eXtend source reached through its eXtend-named calls, and adds lookups for shifts,
 * clock-in tasks, access rights, licenses, users and log rows. Several list methods fetch both
 * sources, match entries by trimmed, lower-cased EmployeeNo, copy local values onto the matching
 * eXtend object and return the eXtend list in eXtend order. No DAL object is kept between calls:
 * each method builds its own EmployeeDAL. The only shared state is the static
 * EmployeeDAL.strTechnician and strEmployee strings, which are read under employeeListLock. Most
 * methods write start and end log entries only when logging is on and the key employee is traced,
 * and log any exception before rethrowing it.
 */
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManagerDAL;
using pribeVik.SettingsDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data;
using System.Text;
using pribeVik.Settings;
using pribeVik.Common.Core;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Common;

namespace pribeVik.OrganisationManager
{
    /// <summary>
    /// Has no instance fields, so instance and static members behave the same way. ImportEmployee
    /// creates a throwaway instance only to reach the instance method GetEmployee.
    /// </summary>
    public class EmployeeManager
    {
        #region "Private Variables"

        /// <summary>
        /// Prefix joined to each method name to form the method text written to the log, for
        /// example "EmployeeManager.GetEmployee".
        /// </summary>
        private static string className = "EmployeeManager";

        /// <summary>
        /// Serialises use of the static EmployeeDAL employee and technician lists.
        /// </summary>
        private static readonly object employeeListLock = new object();

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Fetches the eXtend employee list for a company and service center, filtered by
        /// activeEmpFilterType and DataLanguage. Like the other private wrappers, it writes a start
        /// entry only when LoggingConstants.EnableLog is on and GetEmpForTraceLog selects
        /// employeeNo, and a matching end entry after the DAL call. On failure it logs the
        /// exception and rethrows with a bare throw, which keeps the original stack trace. The DAL
        /// result is returned as it is, null included, and callers such as GetEmployees handle the
        /// null case.
        /// </summary>
        private static Employee[] getEmployeeListFromeXtend(string company, string servicecenter, string activeEmpFilterType, string employeeNo, string DataLanguage)
        {
            string inputString = string.Empty;
            string methodName = className + ".getEmployeeListFromeXtend";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                // A new DAL object per call. Nothing is cached between calls, so two calls always
                // query the source again.
                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetEmployeesFromeXtend(company, servicecenter, activeEmpFilterType, employeeNo, DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                // inputString is still empty only when the start branch was skipped, because
                // logging was off or the employee not traced, or when the branch failed before
                // assigning. The parameter text is built here so the exception entry carries the
                // inputs either way.
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }


        /// <summary>
        /// Same logging wrapper around the eXtend technician search. searchText reaches the DAL but
        /// is not part of the logged parameter text. GetTechnician calls this inside
        /// employeeListLock, just before it reads the static EmployeeDAL.strTechnician.
        /// </summary>
        private static Employee[] getTechnicianListFromeXtend(string company, string servicecenter, string employeeNo, string searchText)
        {
            string inputString = string.Empty;
            string methodName = className + ".getTechnicianListFromeXtend";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetTechnicianFromeXtend(company, servicecenter, employeeNo, searchText);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Wrapper for the eXtend lookup by a list of employees. strEmployee serves as both the
        /// lookup argument and the trace key given to GetEmpForTraceLog and AddLogDetails. When
        /// GetAllTechnician passes the comma-joined EmployeeDAL.strEmployee, the trace check and
        /// the log entries are keyed by that whole list, not by a single employee.
        /// </summary>
        private static Employee[] getSearchedEmployeeFromeXtend(string company, string servicecenter, string strEmployee, string DataLanguage)
        {
            string inputString = string.Empty;
            string methodName = className + ".getSearchedEmployeeFromeXtend";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmployee))
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(strEmployee, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetSearchedEmployeeFromeXtend(company, servicecenter, strEmployee, DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmployee))
                {
                    LogUtility.AddLogDetails(strEmployee, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails(strEmployee, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Wrapper for the local employee list that GetEmployees lays over the eXtend list. Its log
        /// text names only company, service center and filter type, not employeeNo itself, which
        /// serves as the trace key.
        /// </summary>
        private static Employee[] getEmployeeList(string company, string servicecenter, string employeeNo, string activeEmpFilterType)
        {
            string inputString = string.Empty;
            string methodName = className + ".getEmployeeList";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " activeEmpFilterType:" + activeEmpFilterType;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetEmployees(company, servicecenter, employeeNo, activeEmpFilterType);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " activeEmpFilterType:" + activeEmpFilterType;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Wrapper for the local list with technician status, narrowed by employeeId,
        /// empStatusfilter and serviceorder. GetEmployeesFilter uses it on both of its paths. Only
        /// company, service center and filter type appear in the logged parameters, so the status
        /// and order filters do not show in the trace.
        /// </summary>
        private static Employee[] getEmployeeListTechStatus(string company, string servicecenter, string employeeNo, string activeEmpFilterType, string employeeId, string empStatusfilter, string serviceorder)
        {
            string inputString = string.Empty;
            string methodName = className + ".getEmployeeListTechStatus";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " activeEmpFilterType:" + activeEmpFilterType;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetEmployeesTechStatus(company, servicecenter, employeeNo, activeEmpFilterType, employeeId, empStatusfilter, serviceorder);
                
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " activeEmpFilterType:" + activeEmpFilterType;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Wrapper that reads active local employees restricted by the employeelist string.
        /// GetTechnician passes the comma-trimmed EmployeeDAL.strTechnician here while it still
        /// holds employeeListLock.
        /// </summary>
        private static Employee[] getActiveEmployeeList(string company, string serviceCenter, string employeelist, string employeeNo)
        {
            string inputString = string.Empty;
            string methodName = className + ".getActiveEmployeeList";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter + " employeelist:" + employeelist;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetActiveEmployees(company, serviceCenter, employeelist, employeeNo);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter + " employeelist:" + employeelist;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Wrapper for the local search by searchKey. GetAllTechnician calls it first, inside
        /// employeeListLock, and then reads EmployeeDAL.strEmployee under the same lock.
        /// </summary>
        private static Employee[] getActiveSearchEmployees(string company, string serviceCenter, string searchKey, string employeeNo)
        {
            string inputString = string.Empty;
            string methodName = className + ".getActiveSearchEmployees";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter + " searchKey:" + searchKey;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetActiveSearchEmployees(company, serviceCenter, searchKey, employeeNo);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter + " searchKey:" + searchKey;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Returns the DAL's company-wide dictionary of time zones unchanged. There is no logging,
        /// and the catch simply rethrows, so exceptions pass through as the DAL raised them.
        /// </summary>
        private static Dictionary<string, string> getAllTimeZoneTech(string company)
        {
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.GetAllEmployeesTimeZone(company);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns the numeric sort column into a column name and fetches one page of log rows
        /// through GetNlogData. technician serves as both a filter for the rows and the trace key.
        /// The list starts empty but is replaced by whatever the DAL returns.
        /// </summary>
        private static List<ManageViewNlog> getNlogDetails(string logType, DateTime fromDate, DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType)
        {
            string methodname = "getNlogDetails";
            string inputstring = string.Empty;
            List<ManageViewNlog> logData = new List<ManageViewNlog>();

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(technician))
                {
                    inputstring = "Parameters" + " - logType:" + logType + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine + "technician:" + technician + Environment.NewLine + "pageSize:" + pageSize.ToString() + Environment.NewLine + "pageIndex:" + pageIndex.ToString() + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "sortCol:" + sortCol.ToString() + Environment.NewLine + "sortOrder:" + sortOrder + Environment.NewLine + "timeZone:" + timeZone + Environment.NewLine + "colFilterTrace:" + colFilterTrace + Environment.NewLine + "colFilterException:" + colFilterException + Environment.NewLine + "tranType:" + tranType + Environment.NewLine;
                    LogUtility.AddLogDetails(technician, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                // Maps sortCol to a column name: 1 NLogID, 2 UserID, 3 MethodEntryTime, 4
                // Callsite, 5 ExceptionMessage, 6 ExceptionDetails. Any other value, such as 0 or
                // 7, leaves orderBy as an empty string, and that empty string is passed on to
                // GetNlogData.
                string orderBy = "";
                if (sortCol == 1)
                {
                    orderBy = "NLogID";
                }
                else if (sortCol == 2)
                {
                    orderBy = "UserID";
                }
                else if (sortCol == 3)
                {
                    orderBy = "MethodEntryTime";
                }
                else if (sortCol == 4)
                {
                    orderBy = "Callsite";
                }
                else if (sortCol == 5)
                {
                    orderBy = "ExceptionMessage";
                }
                else if (sortCol == 6)
                {
                    orderBy = "ExceptionDetails";
                }


                EmployeeDAL employee = new EmployeeDAL();
                // Every filter and paging value goes to the DAL unchanged apart from the sort
                // column. Date and time-zone handling for fromDate, toDate and timeZone happen
                // there.
                logData = employee.GetNlogData(logType, fromDate, toDate, technician, pageSize, pageIndex, searchText, orderBy, sortOrder, timeZone, colFilterTrace, colFilterException, tranType);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(technician))
                {
                    LogUtility.AddLogDetails(technician, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    // The exception text uses a one-line, comma-separated layout instead of the
                    // start entry's one-line-per-parameter layout. Both carry the same thirteen
                    // parameters.
                    inputstring = "Parameters logType: " + logType + ", fromDate: " + fromDate.ToString() + ", toDate: " + toDate.ToString() + ", technician: " + technician + ", pageSize: " + pageSize.ToString() + ",pageIndex: " + pageIndex.ToString() + "searchText " + searchText + ", sortCol: " + sortCol.ToString() + ", sortOrder: " + sortOrder + ", timeZone: " + timeZone + ", colFilterTrace: " + colFilterTrace + ", colFilterException:" + colFilterException + ", tranType: " + tranType;
                }
                LogUtility.AddLogDetails(technician, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return logData;
        }

        /// <summary>
        /// Loads a single log row by its id. There is no logging, and exceptions pass through
        /// unchanged.
        /// </summary>
        private static ManageViewNlog getNlogDetailsById(string logId)
        {
            string inputstring = string.Empty;
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.GetNlogDataByID(logId);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Loads one employee from the local store by ID and then enriches it in a fixed order:
        /// clock-in time, cached time zone, eXtend details and a shift for today.
        /// GetCurrentClockInTime runs before any eXtend call, so it sees only the
        /// MappedCompaniesServiceCenters left on emp by the local load. An employee without mapped
        /// pairs gets the fixed fallback date.
        /// </summary>
        public Employee GetEmployee(int employeeid, string company, string servicecenter, string employeeNo)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployee";
            Employee emp = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " - employeeid:" + Convert.ToString(employeeid) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                // employeeid selects the row, and company is used only by the later steps. The
                // result is dereferenced at once, so the DAL must return an object. When that
                // object's EmployeeID is -1, the first eXtend detail call below is skipped.
                emp = employee.GetEmployeeDetails(employeeid, servicecenter, employeeNo);

                // DateTime.Now is the estimated start given to the in-memory clock-in order. The
                // returned time is the start of the matching task, or the fallback date.
                emp.ClockInTime = GetCurrentClockInTime(company, emp, servicecenter, DateTime.Now);
                // Stores the employee's time zone in CurrentContext under number, company and
                // service center, using the values from the local load rather than the method
                // arguments.
                CurrentContext.SetEmployeeTimeZone(emp.EmployeeNo, emp.Company, emp.ServiceCenter, emp.EmployeeTimeZone);

                if (emp.EmployeeID != -1)
                {
                    employee.GetEmployeeDetailsFromeXtend(emp, company, servicecenter);
                }

                // Runs only when the record came without a shift. It asks for the shift at the
                // last second of today: today 00:00 plus one day minus one second gives 23:59:59
                // today. GetEmployeeShift then anchors the shift on today's date.
                if (emp.CurrentShift == null)
                {
                    DateTime endWorkDate = DateTime.Today;
                    endWorkDate = endWorkDate.AddDays(1);
                    emp.CurrentShift = GetEmployeeShift(endWorkDate.AddSeconds(-1), emp, servicecenter, company);
                }
                // GetEmployeeShift returns null when no shift row exists, so the shift ID is set
                // only when a shift was found.
                if (emp.CurrentShift != null)
                {
                    emp.EmployeeShiftID = emp.CurrentShift.ShiftID;
                }

                // With MaintainExtendShift on, the eXtend detail call runs again after the shift
                // was set. With it off, eXtend details come only from the earlier call, which is
                // itself skipped when EmployeeID is -1.
                if(Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                    employee.GetEmployeeDetailsFromeXtend(emp, company, servicecenter);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - employeeid:" + Convert.ToString(employeeid) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emp;
        }

        /// <summary>
        /// Resolves the technician ID for an employee number within a company and service center,
        /// wrapped in the standard logging. The DAL's integer is returned unchanged.
        /// </summary>
        public int GetTechnicianID(string EmpNo, string company, string servicecenter)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetTechnicianID";
            int techID;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo))
                {
                    inputstring = "Parameters" + " - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(EmpNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                techID = employee.GetTechnicianID(EmpNo, company, servicecenter);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo))
                {
                    LogUtility.AddLogDetails(EmpNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters Company: " + company + ", ServiceCenter: " + servicecenter + ", EmpNo: " + Convert.ToString(EmpNo);
                }
                LogUtility.AddLogDetails(EmpNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return techID;
        }

        /// <summary>
        /// Deletes the access token for EmpNo and returns the DAL's status value. The trace check
        /// and all log entries are keyed by loggedInEmp, the caller, not by the employee whose
        /// token is removed.
        /// </summary>
        public int DeleteAccessToken(string EmpNo, string loggedInEmp)
        {
            string inputstring = string.Empty;
            string methodname = className + ".DeleteAccessToken";
            int status;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmp))
                {
                    inputstring = "Parameters" + " - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine;
                    LogUtility.AddLogDetails(loggedInEmp, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                status = employee.DeleteAccessToken(EmpNo, loggedInEmp);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmp))
                {
                    LogUtility.AddLogDetails(loggedInEmp, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters - EmpNo:" + Convert.ToString(EmpNo) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(loggedInEmp, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return status;
        }

        /// <summary>
        /// Passes the given employee object to the DAL's eXtend detail call and returns that same
        /// reference, so callers can use the return or the argument. employee must not be null,
        /// because its EmployeeNo is read for the trace check before anything else.
        /// </summary>
        public static Employee GetEmployeeDetailsFromExtend(Employee employee, string company, string servicecenter)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployeeDetailsFromExtend";
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - EmployeeNo:" + Convert.ToString(employee.EmployeeNo) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employeeDal = new EmployeeDAL();
                employeeDal.GetEmployeeDetailsFromeXtend(employee, company, servicecenter);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - EmployeeNo:" + Convert.ToString(employee.EmployeeNo) + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return employee;
        }

        /// <summary>
        /// Builds the employee list from eXtend and overlays local data. Both sources are queried
        /// before the null check. If eXtend returns null the result is null. If the local list is
        /// null, the eXtend list is returned without merging. The returned array follows eXtend
        /// order and includes eXtend employees that have no local record, whose fields stay as
        /// eXtend set them.
        /// </summary>
        public static Employee[] GetEmployees(string company, string servicecenter, string employeeNo, string activeEmpFilterType, string DataLanguage)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployees";
            Employee[] emparrExtend;
            Employee[] emparrServiceTech;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " activeEmpFilterType:" + activeEmpFilterType + " DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                emparrExtend = getEmployeeListFromeXtend(company, servicecenter, activeEmpFilterType, employeeNo, DataLanguage);
                List<Employee> empListExtend = null;

                if (emparrExtend != null)
                {
                    empListExtend = emparrExtend.ToList();
                }

                emparrServiceTech = getEmployeeList(company, servicecenter, employeeNo, activeEmpFilterType);

                if (empListExtend == null)
                {
                    return null;
                }

                if (emparrServiceTech != null)
                {
                    foreach (Employee emp in emparrServiceTech)
                    {
                        // Counts eXtend entries whose trimmed, lower-cased EmployeeNo equals this
                        // local one; for example " E12" and "e12 " both become "e12". The query
                        // selects the local emp, so the element taken next is emp itself. Only a
                        // count of exactly one merges: a local employee missing from eXtend, or
                        // listed there twice, is skipped. Both sides need a non-null EmployeeNo,
                        // because Trim is called on each.
                        var empineXtend = (from employee in empListExtend where employee.EmployeeNo.Trim().ToLower() == emp.EmployeeNo.Trim().ToLower() select emp);
                        if (empineXtend.Count() == 1)
                        {
                            // FindIndex looks up the same key in empListExtend, so employee is the
                            // eXtend object. The assignments below change it in place inside the
                            // list that is returned.
                            Employee employee = empListExtend[empListExtend.FindIndex(s => s.EmployeeNo.Trim().ToLower() == empineXtend.ElementAt(0).EmployeeNo.Trim().ToLower())];
                            // Assign if Extend does not have maintain Shift.
                            if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                                employee.EmployeeShift = emp.EmployeeShift;
                            // CurrentShift, the flags, company, service center, ID and audit
                            // fields take the local values unconditionally, even when those are
                            // null or default.
                            employee.CurrentShift = emp.CurrentShift;
                            employee.IsForeMan = emp.IsForeMan;
                            employee.Company = emp.Company;
                            employee.IsActive = emp.IsActive;
                            employee.IsAdministrator = emp.IsAdministrator;
                            employee.MobileView = emp.MobileView;
                            employee.ServiceCenter = emp.ServiceCenter;
                            employee.EmployeeID = emp.EmployeeID;
                            employee.CreatedBy = emp.CreatedBy;
                            employee.CreatedDate = emp.CreatedDate;
                            // Image, theme, time zone and AD user replace the eXtend values only
                            // when the local side has one, so eXtend values survive where local
                            // ones are missing. An ADUser that trims to "undefined" counts as
                            // missing.
                            if (emp.EmployeeImage != null)
                            {
                                employee.EmployeeImage = emp.EmployeeImage;
                            }
                            if (emp.SelectedTheme != null)
                            {
                                employee.SelectedTheme = emp.SelectedTheme;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.EmployeeTimeZone = emp.EmployeeTimeZone;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.RoleName = emp.RoleName;
                            }
                            if (emp.ADUser != null && emp.ADUser.Trim() != "undefined")
                            {
                                employee.ADUser = emp.ADUser;
                            }
                            // The mapped company and service-center pairs, culture and license
                            // type are copied unconditionally.
                            employee.MappedCompaniesServiceCenters = emp.MappedCompaniesServiceCenters;
                            employee.CultureID = emp.CultureID;
                            employee.LicenseType = emp.LicenseType;
                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                // ToArray returns a new array, but it holds the same Employee objects that were
                // changed above.
                return empListExtend.ToArray();
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " activeEmpFilterType:" + activeEmpFilterType + " DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Technician list: an eXtend search first, then the local active records for the
        /// technicians named in EmployeeDAL.strTechnician, then the same overlay as GetEmployees
        /// plus work for each employee on shift, time zone and clock-in. It returns null when
        /// eXtend returns null, and the eXtend list without merging when the local side returns
        /// null.
        /// </summary>
        public static Employee[] GetTechnician(string company, string servicecenter, string employeeNo, string searchText)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetTechnician";
            Employee[] emparrExtend;
            Employee[] emparrServiceTech;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " searchText:" + searchText;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                List<Employee> empListExtend = null;
                // Both the eXtend fetch and the read of the static strTechnician happen under one
                // lock, so no other locked section of this class can change that value between
                // them. GetAllTechnician takes the same lock for strEmployee.
                lock (employeeListLock)
                {
                    emparrExtend = getTechnicianListFromeXtend(company, servicecenter, employeeNo, searchText);

                    if (emparrExtend != null)
                    {
                        empListExtend = emparrExtend.ToList();
                    }

                    // Drops trailing commas and stores the result back in the static field; for
                    // example "T1,T2," becomes "T1,T2". A value with no trailing comma is
                    // unchanged, so trimming twice gives the same result.
                    EmployeeDAL.strTechnician = EmployeeDAL.strTechnician.TrimEnd(',');
                    emparrServiceTech = getActiveEmployeeList(company, servicecenter, EmployeeDAL.strTechnician, employeeNo);
                }
                
                // Checked after the lock is released. By this point the local call has already
                // run.
                if (empListExtend == null)
                {
                    return null;
                }

                if (emparrServiceTech != null)
                {
                    foreach (Employee emp in emparrServiceTech)
                    {
                        var empineXtend = (from employee in empListExtend where employee.EmployeeNo.Trim().ToLower() == emp.EmployeeNo.Trim().ToLower() select emp);
                        if (empineXtend.Count() == 1)
                        {
                            Employee employee = empListExtend[empListExtend.FindIndex(s => s.EmployeeNo.Trim().ToLower() == empineXtend.ElementAt(0).EmployeeNo.Trim().ToLower())];
                            // Unlike GetEmployees, the name is taken from the local record.
                            employee.EmployeeName = emp.EmployeeName;
                            if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                                employee.EmployeeShift = emp.EmployeeShift;
                            employee.CurrentShift = emp.CurrentShift;
                            // When the local record has no current shift, today's shift is looked
                            // up as in GetEmployee. GetEmployeeShift reads employee.EmployeeID,
                            // and the local ID is only copied onto employee further down, so
                            // moving these steps changes which ID it sees.
                            if (employee.CurrentShift == null)
                            {
                                DateTime endWorkDate = DateTime.Today;
                                endWorkDate = endWorkDate.AddDays(1);
                                employee.CurrentShift = GetEmployeeShift(endWorkDate.AddSeconds(-1), employee, servicecenter, company);
                            }
                            if (employee.CurrentShift != null)
                            {
                                employee.EmployeeShiftID = employee.CurrentShift.ShiftID;
                            }
                            employee.IsForeMan = emp.IsForeMan;
                            employee.Company = emp.Company;
                            employee.IsActive = emp.IsActive;
                            employee.IsAdministrator = emp.IsAdministrator;
                            employee.MobileView = emp.MobileView;
                            employee.ServiceCenter = emp.ServiceCenter;
                            employee.EmployeeID = emp.EmployeeID;
                            employee.CreatedBy = emp.CreatedBy;
                            employee.CreatedDate = emp.CreatedDate;
                            if (emp.EmployeeImage != null)
                            {
                                employee.EmployeeImage = emp.EmployeeImage;
                            }
                            if (emp.SelectedTheme != null)
                            {
                                employee.SelectedTheme = emp.SelectedTheme;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.EmployeeTimeZone = emp.EmployeeTimeZone;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.RoleName = emp.RoleName;
                            }
                            if (emp.ADUser != null && emp.ADUser.Trim() != "undefined")
                            {
                                employee.ADUser = emp.ADUser;
                            }
                            employee.MappedCompaniesServiceCenters = emp.MappedCompaniesServiceCenters;
                            employee.CultureID = emp.CultureID;
                            // The time zone is cached and the clock-in time resolved only after
                            // the fields are copied, because GetCurrentClockInTime reads the
                            // merged mapped pairs and time zone from this object.
                            CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                            employee.ClockInTime = GetCurrentClockInTime(company, employee, servicecenter, DateTime.Now);
                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return empListExtend.ToArray();
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Thin pass-through to getAllTimeZoneTech, with no logging of its own. Exceptions pass
        /// through unchanged.
        /// </summary>
        public static Dictionary<string, string> GetTechAllTimeZone(string company)
        {
            try
            {
                string inputstring = "company: " + company;
                Dictionary<string, string> employeeTimeZoneDic = getAllTimeZoneTech(company);
                return employeeTimeZoneDic;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Public entry for the paged log view. It logs its own start and end around
        /// getNlogDetails, which logs again under its own name, so one call can write two start and
        /// end pairs when tracing is on for technician.
        /// </summary>
        public static List<ManageViewNlog> LoadNlogData(string logType, DateTime fromDate, DateTime toDate, string technician, int pageSize, int pageIndex, string searchText, int sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType)
        {
            string methodname = className + ".LoadNlogData";
            string inputstring = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(technician))
                {
                    inputstring = "Parameters - logType:" + logType + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine + "technician:" + technician + Environment.NewLine + "pageSize:" + pageSize.ToString() + Environment.NewLine + "pageIndex:" + pageIndex.ToString() + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "sortCol:" + sortCol.ToString() + Environment.NewLine + "sortOrder:" + sortOrder + Environment.NewLine + "timeZone:" + timeZone + Environment.NewLine + "colFilterTrace:" + colFilterTrace + Environment.NewLine + "colFilterException:" + colFilterException + Environment.NewLine + "tranType:" + tranType + Environment.NewLine;
                    LogUtility.AddLogDetails(technician, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                List<ManageViewNlog> nlogData = getNlogDetails(logType, fromDate, toDate, technician, pageSize, pageIndex, searchText, sortCol, sortOrder, timeZone, colFilterTrace, colFilterException, tranType);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(technician))
                {
                    LogUtility.AddLogDetails(technician, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return nlogData;
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters logType: " + logType + ", fromDate: " + fromDate.ToString() + ", toDate: " + toDate.ToString() + ", technician: " + technician + ", pageSize: " + pageSize.ToString() + ",pageIndex: " + pageIndex.ToString() + "searchText " + searchText + ", sortCol: " + sortCol.ToString() + ", sortOrder: " + sortOrder + ", timeZone: " + timeZone + ", colFilterTrace: " + colFilterTrace + ", colFilterException:" + colFilterException + ", tranType: " + tranType;
                }
                LogUtility.AddLogDetails(technician, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Public pass-through that returns a single log row by id, with no logging.
        /// </summary>
        public static ManageViewNlog LoadNlogDataByID(string logId)
        {
            try
            {
                string inputstring = "logId: " + logId;
                ManageViewNlog logDetails = getNlogDetailsById(logId);
                return logDetails;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Technician search in the reverse order of GetTechnician: the local search runs first,
        /// and eXtend is queried only when that search returned an array, using the trimmed static
        /// EmployeeDAL.strEmployee. If the local search returns null, eXtend is not queried and the
        /// method returns null.
        /// </summary>
        public static Employee[] GetAllTechnician(string company, string servicecenter, string searchText, string employeeNo, string DataLanguage)
        {
            string methodname = className + ".GetAllTechnician";
            string inputstring = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + "searchText:" + searchText + "employeeNo:" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                Employee[] employees;
                List<Employee> empListExtend = null;
                // The local search and the read of EmployeeDAL.strEmployee share one lock, as in
                // GetTechnician, so both static strings are handled the same way.
                lock (employeeListLock)
                {
                    employees = getActiveSearchEmployees(company, servicecenter, searchText, employeeNo);
                    if (employees != null)
                    {
                        // Trailing commas are trimmed and stored back; for example "E1,E2,"
                        // becomes "E1,E2". This string is both the eXtend filter and the log key
                        // inside getSearchedEmployeeFromeXtend.
                        EmployeeDAL.strEmployee = EmployeeDAL.strEmployee.TrimEnd(',');
                        Employee[] empExtend = getSearchedEmployeeFromeXtend(company, servicecenter, EmployeeDAL.strEmployee, DataLanguage);
                        if (empExtend != null)
                        {
                            empListExtend = empExtend.ToList();
                        }
                    }
                }

                if (empListExtend == null)
                {
                    return null;
                }

                if (employees != null)
                {
                    foreach (Employee emp in employees)
                    {
                        // Same matching rule as GetEmployees: exactly one trimmed,
                        // case-insensitive EmployeeNo match is required, and the query yields the
                        // local emp.
                        var empineXtend = (from employee in empListExtend where employee.EmployeeNo.Trim().ToLower() == emp.EmployeeNo.Trim().ToLower() select emp);
                        if (empineXtend.Count() == 1)
                        {
                            Employee employee = empListExtend[empListExtend.FindIndex(s => s.EmployeeNo.Trim().ToLower() == empineXtend.ElementAt(0).EmployeeNo.Trim().ToLower())];
                            if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                                employee.EmployeeShift = emp.EmployeeShift;
                            employee.CurrentShift = emp.CurrentShift;
                            if (employee.CurrentShift == null)
                            {
                                DateTime endWorkDate = DateTime.Today;
                                endWorkDate = endWorkDate.AddDays(1);
                                // Today's shift at 23:59:59 is fetched before the local EmployeeID
                                // is copied below, so GetEmployeeShift sees the ID the eXtend
                                // object carried.
                                employee.CurrentShift = GetEmployeeShift(endWorkDate.AddSeconds(-1), employee, servicecenter, company);
                            }
                            if (employee.CurrentShift != null)
                            {
                                employee.EmployeeShiftID = employee.CurrentShift.ShiftID;
                            }
                            employee.IsForeMan = emp.IsForeMan;
                            employee.Company = emp.Company;
                            employee.IsActive = emp.IsActive;
                            employee.IsAdministrator = emp.IsAdministrator;
                            employee.MobileView = emp.MobileView;
                            employee.ServiceCenter = emp.ServiceCenter;
                            employee.EmployeeID = emp.EmployeeID;
                            employee.CreatedBy = emp.CreatedBy;
                            employee.CreatedDate = emp.CreatedDate;
                            if (emp.EmployeeImage != null)
                            {
                                employee.EmployeeImage = emp.EmployeeImage;
                            }
                            if (emp.SelectedTheme != null)
                            {
                                employee.SelectedTheme = emp.SelectedTheme;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.EmployeeTimeZone = emp.EmployeeTimeZone;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.RoleName = emp.RoleName;
                            }
                            if (emp.ADUser != null && emp.ADUser.Trim() != "undefined")
                            {
                                employee.ADUser = emp.ADUser;
                            }
                            employee.MappedCompaniesServiceCenters = emp.MappedCompaniesServiceCenters;
                            employee.CultureID = emp.CultureID;
                            // Unlike GetTechnician, the time zone is cached under the company
                            // argument rather than employee.Company, and the clock-in lookup gets
                            // the employee's own service center instead of the servicecenter
                            // argument.
                            CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, company, employee.ServiceCenter, employee.EmployeeTimeZone);
                            employee.ClockInTime = GetCurrentClockInTime(company, employee, employee.ServiceCenter, DateTime.Now);
                            // ERPDataLang is copied from the local record; GetEmployees and
                            // GetTechnician leave the eXtend value.
                            employee.ERPDataLang = emp.ERPDataLang;
                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return empListExtend.ToArray();
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + "  Company: " + company + ", ServiceCenter: " + servicecenter + "searchText: " + searchText + "employeeNo: " + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Creates a local record for an employee taken from eXtend. It checks license capacity
        /// first, then saves the password and returns the freshly loaded employee. It returns null
        /// when the DAL reports -1, and then no password is saved. It throws when the number, name
        /// or shift is missing, or when no license is free.
        /// </summary>
        public static Employee ImportEmployee(Employee importemployee, string password, string company, string servicecenter, Dictionary<string, string> lmsParameters ,string licenseType)
        {
            string inputstring = string.Empty;
            string methodname = className + ".ImportEmployee";
            bool licenseAvailability;
            int employeeid;
            Employee employee;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(importemployee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - Employee: " + importemployee.EmployeeNo + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + " licenseType:" + licenseType;
                    LogUtility.AddLogDetails(importemployee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                // An empty EmployeeNo or EmployeeName, or a shift ID of -1, rejects the import
                // before any write. CurrentShift itself must not be null, because its ShiftID is
                // read.
                if (importemployee.EmployeeNo == "" || importemployee.EmployeeName == "" || importemployee.CurrentShift.ShiftID == -1)
                {
                    throw new ArgumentNullException("Cannot Find Employee");
                }

                // License rule, compared in lower case: "quicklms" asks CheckLicenseAvailability
                // for the requested type with isImport true. "lms" keeps the type and skips the
                // check. Any other value, for example "none", forces the Inactive type and goes
                // ahead. licenseType must not be null.
                licenseAvailability = true;
                if (licenseType.ToLower() == "quicklms")
                {
                    licenseAvailability = CheckLicenseAvailability((int)importemployee.LicenseType, true, importemployee.EmployeeNo);
                }
                else if (licenseType.ToLower() != "lms")
                {
                    importemployee.LicenseType = Employee.licenseType.Inactive;
                }
                if (licenseAvailability)
                {
                    EmployeeDAL employeeDal = new EmployeeDAL();
                    // Both servicecenter and importemployee.ServiceCenter are passed, along with
                    // the whole lmsParameters dictionary. EmployeeTimeZone.ToString() is called,
                    // so the time zone must be set. The DAL returns the new employee ID, or -1.
                    employeeid = employeeDal.ImportEmployee(importemployee.EmployeeNo, importemployee.EmployeeName, importemployee.IsForeMan, importemployee.IsAdministrator, importemployee.CurrentShift.ShiftID, password, importemployee.IsActive, importemployee.CreatedBy, importemployee.ServiceCenter, importemployee.EmployeeImage, importemployee.SelectedTheme, company, servicecenter, importemployee.EmployeeTimeZone.ToString(), importemployee.CultureID, importemployee.MobileView, importemployee.RoleName, importemployee.ADUser, importemployee.IxberiaDistributerid, (int)importemployee.LicenseType, lmsParameters, importemployee.ERPDataLang,importemployee.AzureADUser);
                    if (employeeid == -1)
                    {
                        return null;
                    }

                    if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(importemployee.EmployeeNo))
                    {
                        LogUtility.AddLogDetails(importemployee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                    // The password is saved only after the record exists. GetEmployee then reloads
                    // by the new ID so the return carries clock-in time, shift and eXtend details.
                    // The END log entry is written before these two calls, so their failures still
                    // reach the exception log.
                    AuthenticationManager.SavePassword(importemployee.EmployeeNo, password, company, servicecenter);
                    employee = new EmployeeManager().GetEmployee(employeeid, company, servicecenter , importemployee.EmployeeNo );
                }
                else
                {
                    // Reached only on the "quicklms" path when CheckLicenseAvailability returns
                    // false. The message names the license type through its enum text.
                    throw new Exception("You have reached the Maximum Licenses for the "+ importemployee.LicenseType + " license type.");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + "  Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + importemployee.EmployeeNo + " licenseType:" + licenseType;
                }
                LogUtility.AddLogDetails(importemployee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return employee;
        }

        /// <summary>
        /// Updates an existing local employee after the same license rule as ImportEmployee, but
        /// passes isImport false to the license check. Unlike ImportEmployee, it returns nothing
        /// and does not touch the password.
        /// </summary>
        public static void Save(Employee employee, string company, Dictionary<string, string> lmsParameters, string serviceCenter, string licenseType)
        {
            string inputstring = string.Empty;
            string methodname = className + ".Save";
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - Employee: " + employee.EmployeeNo + Environment.NewLine + "company:" + company + " licenseType:" + licenseType;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                // A null employee or an EmployeeID of -1 rejects the save. CurrentShift and
                // EmployeeTimeZone must be set for the DAL call below, since ShiftID and ToString
                // are read from them.
                if (employee == null || employee.EmployeeID == -1)
                {
                    throw new ArgumentNullException("Cannot Find Employee");
                }
                bool licenseAvailability = true;
                if (licenseType.ToLower() == "quicklms")
                {
                    licenseAvailability = CheckLicenseAvailability((int)employee.LicenseType, false, employee.EmployeeNo);
                }
                else if (licenseType.ToLower() != "lms")
                {
                    employee.LicenseType = Employee.licenseType.Inactive;
                }
                if (licenseAvailability)
                {
                    EmployeeDAL employeeDal = new EmployeeDAL();
                    // Both EmployeeID and EmployeeNo are passed, together with the company,
                    // service center and lmsParameters, in one DAL call.
                    employeeDal.SaveEmployee(employee.EmployeeID, employee.EmployeeName, employee.IsAdministrator, employee.IsForeMan, employee.CurrentShift.ShiftID, employee.IsActive, employee.CreatedBy, employee.EmployeeImage, employee.SelectedTheme, company, employee.EmployeeTimeZone.ToString(), employee.CultureID, employee.IxberiaDistributerid, employee.IxberiaUserId, employee.MobileView, employee.RoleName, employee.ADUser, (int)employee.LicenseType, employee.LicenseActiveStatus, lmsParameters, serviceCenter, employee.EmployeeNo, employee.ERPDataLang,employee.AzureADUser);
                }
                else
                {
                    throw new System.Exception("No more licenses available for the selected license type.");
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Company: " + company + ", EmployeeNo: " + employee.EmployeeNo + " licenseType:" + licenseType;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Writes the employee's shift text to eXtend for the given company and service center,
        /// after rejecting a null employee or an EmployeeID of -1. Only the employee number, the
        /// shift string, the company, the service center and lmsParameters reach the DAL.
        /// </summary>
        public static void SaveEmployeeInExtend(Employee employee, string shift, string company, string servicecenter, Dictionary<string, string> lmsParameters)
        {
            string inputstring = string.Empty;
            string methodname = className + ".SaveEmployeeInExtend";
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - Employee: " + employee.EmployeeNo + Environment.NewLine + "company:" + company + Environment.NewLine + "shift" + shift + Environment.NewLine + "servicecenter" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                if (employee == null || employee.EmployeeID == -1)
                {
                    throw new ArgumentNullException("Cannot Find Employee");
                }

                EmployeeDAL employeeDal = new EmployeeDAL();
                employeeDal.SaveEmployeeInExtend(employee.EmployeeNo.ToString(), shift, company, servicecenter,lmsParameters);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - Employee: " + employee.EmployeeNo + Environment.NewLine + "company:" + company + Environment.NewLine + "shift" + shift + Environment.NewLine + "servicecenter" + servicecenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Finds the employee's shift for the day of workdate. The MaintainExtendShift setting
        /// picks the source: eXtend, by number, service center, company and date only, or the local
        /// store, by ID and the full workdate. Returns null when no dataset, table or row comes
        /// back. An IndexOutOfRangeException from a missing table is replaced by a plain database
        /// error.
        /// </summary>
        public static Shift GetEmployeeShift(DateTime workdate, Employee employee, string servicecenter, string company)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployeeShift";
            DataSet dsShift=null;
            Shift shift = null;
            Shift[] shiftList = null;
            string empshiftStartTime = string.Empty;
            string empshiftEndTime = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - workdate:" + workdate.ToString() + Environment.NewLine + "Employee: " + employee.EmployeeNo + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employeeDal = new EmployeeDAL();
                if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                {
                    dsShift = employeeDal.GetEmployeeShiftFromExtend(servicecenter, company, employee.EmployeeNo, workdate.Date);
                }
                else
                {
                    dsShift = employeeDal.GetEmployeeShift(employee.EmployeeID, workdate, employee.EmployeeNo);
                }
                if (dsShift != null && dsShift.Tables.Count > 0)
                {
                    if (dsShift.Tables[0].Rows.Count > 0)
                    {
                        if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                        {
                            // Local path: the first column of the first row holds the shift ID,
                            // and ShiftManager.GetShift loads the full Shift for it.
                            shift = ShiftManager.GetShift(Convert.ToInt32(dsShift.Tables[0].Rows[0].ItemArray[0]), servicecenter, employee);
                        }
                        else
                        {
                            if (dsShift != null && dsShift.Tables.Count > 0 && dsShift.Tables[0].Rows.Count > 0)
                            {
                                // eXtend path: every row becomes a Shift with ID, name, times and
                                // service center, but only the first is used below.
                                shiftList = new Shift[dsShift.Tables[0].Rows.Count];
                                var i = 0;
                                foreach (DataRow dr in dsShift.Tables[0].Rows)
                                {
                                    shiftList[i] = new Shift(servicecenter);
                                    shiftList[i].ShiftID = Convert.ToInt32(dr["ShiftId"]);
                                    shiftList[i].ShiftName = dr["ShiftName"].ToString();
                                    // Times come as HHMM numbers, and PadLeft(4,'0') restores
                                    // leading zeros; for example 930 becomes "0930" and then
                                    // "09:30:00". An end hour of 24 or more, as in 2400, is capped
                                    // at "23:59:00", because Convert.ToDateTime cannot parse hour
                                    // 24.
                                    empshiftStartTime = dr["StartTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                    empshiftStartTime = empshiftStartTime + dr["StartTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                    empshiftEndTime = dr["EndTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                    empshiftEndTime = empshiftEndTime + dr["EndTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                    if (Convert.ToInt32(dr["EndTime"].ToString().PadLeft(4, '0').Substring(0, 2)) >= 24)
                                        empshiftEndTime = "23:59:00";
                                    // Convert.ToDateTime on a time-only string places it on the
                                    // current date. An end earlier than the start, such as 22:00
                                    // to 06:00, is moved to the next day.
                                    shiftList[i].ShiftStart = Convert.ToDateTime(empshiftStartTime);
                                    shiftList[i].ShiftEnd = Convert.ToDateTime(empshiftEndTime);

                                    if (shiftList[i].ShiftEnd < shiftList[i].ShiftStart)
                                        shiftList[i].ShiftEnd = shiftList[i].ShiftEnd.AddDays(1);
                                    shiftList[i].ServiceCentername = dr["ServiceCenter"].ToString();
                                    i++;
                                }
                            }
                            shift = shiftList[0];
                        }
                        if (shift != null)
                        {
                            // Re-anchors both ends on workdate's date using the shift's
                            // ShiftStartTime and ShiftEndTime. It goes through ToShortDateString,
                            // so the parse follows the current culture's date format. An end
                            // before the start rolls to the next day again, e.g. 22:00 on day D
                            // and 06:00 on D+1.
                            shift.ShiftEnd = Convert.ToDateTime(workdate.ToShortDateString() + " " + shift.ShiftEndTime.ToString());
                            shift.ShiftStart = Convert.ToDateTime(workdate.ToShortDateString() + " " + shift.ShiftStartTime.ToString());
                            if (shift.ShiftEnd < shift.ShiftStart)
                                shift.ShiftEnd = shift.ShiftEnd.AddDays(1);
                        }

                        if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                        {
                            LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                        }
                        return shift;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters WorkDate: " + workdate.ToString() + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employee.EmployeeNo + " + Company " + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                // Only an index error raised inside DataTableCollection's indexer, that is a
                // missing table, is replaced by the generic database error. Other index errors are
                // rethrown unchanged after logging.
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters WorkDate: " + workdate.ToString() + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employee.EmployeeNo + " + Company " + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Reached when the dataset is null or has no tables.
            return null;
        }

        /// <summary>
        /// Lists menu access rights for a role, one AccessRights per row. An empty result gives an
        /// empty list, not null. Logging ignores the trace filter for each employee and uses the
        /// fixed key "employee". Exceptions are not logged here.
        /// </summary>
        public static List<AccessRights> GetAccessRightsByRole(string role)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetAccessRightsByRole";
            List<AccessRights> rights = new List<AccessRights>();
            try
            {
                if (LoggingConstants.EnableLog)
                {
                    inputstring = "Parameters" + " - role:" + role.ToString();
                    LogUtility.AddLogDetails("employee", methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                EmployeeDAL employee = new EmployeeDAL();
                DataSet ds = employee.GetAccessRightsByRole(role);
                // Tables[0] is read before its existence is known, so a missing table surfaces as
                // the generic database error below. Each flag column goes through
                // Convert.ToBoolean, so a DBNull in one of them throws.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        AccessRights accessRights = new AccessRights();
                        accessRights.Menu = dr["Menu"].ToString();
                        accessRights.MenuCode = dr["MenuCode"].ToString();
                        accessRights.GroupCode = dr["GroupCode"].ToString();
                        accessRights.SortOrder = Convert.ToInt32(dr["SortOrder"]);
                        accessRights.IsHeader = Convert.ToBoolean(dr["IsHeader"]);
                        accessRights.View = Convert.ToBoolean(dr["View"]);
                        accessRights.New = Convert.ToBoolean(dr["New"]);
                        accessRights.Edit = Convert.ToBoolean(dr["Edit"]);
                        accessRights.Delete = Convert.ToBoolean(dr["Delete"]);
                        accessRights.Authorize = Convert.ToBoolean(dr["Authorize"]);

                        rights.Add(accessRights);
                    }
                }
                if (LoggingConstants.EnableLog)
                {
                    LogUtility.AddLogDetails("employee", methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                inputstring = "Role: " + role;
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return rights;
        }

        /// <summary>
        /// Saves a role and its rights in one TransactionScope: the role is written first, and its
        /// rights only when that write returns more than zero. An exception leaves the scope
        /// without Complete, so writes enlisted in the ambient transaction roll back. A result of
        /// zero from the role write still completes the scope, with no rights saved.
        /// </summary>
        public static int SaveAccessRights(AccessRights[] rights, string role, string RoleDesc, Employee emp)
        {
            int status = 0;
            string inputstring = string.Empty;
            string methodname = className + ".SaveAccessRights";

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(emp.EmployeeNo))
                {
                    inputstring = inputstring = "Parameters" + " role" + role + Environment.NewLine + "RoleDesc:" + RoleDesc;
                    LogUtility.AddLogDetails(emp.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                using (TransactionScope transaction = new TransactionScope())
                {
                    SettingsDALClass settings = new SettingsDALClass();

                    if (settings.SaveFeaturesWithRole(role, RoleDesc) > 0)
                    {
                        foreach (AccessRights accessRights in rights)
                        {
                            // Null entries in rights are skipped, but rights itself must not be
                            // null. A new DAL object is created for each entry.
                            if (accessRights != null)
                            {
                                EmployeeDAL employee = new EmployeeDAL();
                                employee.SaveAccessRights(accessRights, role, emp);
                            }
                        }
                    }
                    transaction.Complete();
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(emp.EmployeeNo))
                {
                    LogUtility.AddLogDetails(emp.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = inputstring = "Parameters" + " role" + role + Environment.NewLine + "RoleDesc:" + RoleDesc;
                }
                LogUtility.AddLogDetails(emp.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return status;
        }

        /// <summary>
        /// Returns the DAL's status for the role unchanged, with no logging.
        /// </summary>
        public static int CheckRoleofEmployee(string Role)
        {
            int status = 0;
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                status = employee.CheckRoleofEmployee(Role);
            }
            catch (Exception)
            {
                throw;
            }
            return status;
        }

        /// <summary>
        /// Builds the list of clocked-in employees for automatic meal breaks. eXtend supplies the
        /// shift and meal-break rows for each employee. Their numbers are joined into one string
        /// for the local query on the clock-in segment, and each local row becomes an Employee
        /// enriched from its matching eXtend row. Returns null when either source has no rows.
        /// </summary>
        public static Employee[] GetEmployeesForAutoMealBreak(string company, string employeeNo, string DataLanguage)
        {
            string inputString = string.Empty;
            string methodName = className + ".GetEmployeesForAutoMealBreak";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - company " + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employeeData = null;
                employeeData = new EmployeeDAL();
                DataSet tmpData = employeeData.GetEmployeesForAutoMealBreakFromExtend(company, employeeNo, DataLanguage);
                string empJoinString = string.Empty;
                if (tmpData != null && tmpData.Tables[0] != null && tmpData.Tables[0].Rows.Count > 0)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    foreach (DataRow dr in tmpData.Tables[0].Rows)
                    {
                        // For example, rows E1 and E2 give "E1,E2,", and the Substring below drops
                        // the last comma to leave "E1,E2".
                        strBuilder.Append(dr["EmployeeNo"].ToString() + ",");
                    }
                    if (strBuilder.Length > 0)
                    {
                        empJoinString = strBuilder.ToString().Substring(0, strBuilder.Length - 1);
                    }
                    // The local query is limited to the clock-in segment ID from ServiceSettings
                    // and to the joined list of numbers.
                    DataSet ds = employeeData.GetEmployeesForAutoMealFrompribeVik(company, Settings.ServiceSettings.ClockInOutSegmentID, empJoinString);
                    if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        emplist = new Employee[ds.Tables[0].Rows.Count];
                        var i = 0;
                        Employee employee = null;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            employee = new Employee();

                            employee.EmployeeID = Convert.ToInt32(dr["EmployeeID"]);
                            employee.EmployeeNo = dr["EmployeeNo"].ToString();
                            employee.EmployeeName = dr["EmployeeName"].ToString();
                            employee.IsForeMan = Convert.ToBoolean(dr["IsForeman"]);
                            employee.IsAdministrator = Convert.ToBoolean(dr["IsAdministrator"]);
                            employee.IsActive = Convert.ToBoolean(dr["Isactive"]);
                            employee.Company = dr["Company"].ToString();
                            employee.ServiceCenter = dr["ServiceCenter"].ToString();
                            // The display name of the service center comes from
                            // ServiceSettingsManager, keyed by the trimmed company and service
                            // center of the row.
                            employee.ServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(dr["Company"].ToString().Trim(), dr["ServiceCenter"].ToString().Trim()).ServiceCenterName;

                            if (dr["EmployeeTimeZone"] != DBNull.Value)
                            {
                                employee.EmployeeTimeZone = dr["EmployeeTimeZone"].ToString();
                            }
                            // Created and clock-in times are treated as UTC and shifted into the
                            // employee's zone by GetLocaltime. When the row has no time zone, that
                            // call returns default(DateTime).
                            employee.CreatedDate = GetLocaltime(Convert.ToDateTime(dr["CreatedDate"]), employee.EmployeeTimeZone);
                            if (dr["Createdby"] != null)
                            {
                                employee.CreatedBy = Convert.ToString(dr["Createdby"]);
                            }
                            employee.ClockInTime = GetLocaltime(Convert.ToDateTime(dr["StartTime"]), employee.EmployeeTimeZone);
                            employee.ClockInCompany = dr["StartedCompany"].ToString();
                            employee.ClockInServiceCenter = dr["StartedServiceCenter"].ToString();
                            if (employee.MappedCompaniesServiceCenters == null)
                            {
                                employee.MappedCompaniesServiceCenters = new List<CompanyServiceCenterPair>();
                            }
                            // Finds the eXtend row for this employee and shift service center with
                            // a DataTable filter. Single quotes are doubled so a value like A'B
                            // becomes A''B and stays one literal. Only the first match is used.
                            var empextendData = tmpData.Tables[0].Select("EmployeeNo='" + employee.EmployeeNo.Replace("'", "''") + "' AND ShiftServiceCenter='" + employee.ServiceCenter.Replace("'", "''") + "'");
                            if (empextendData != null && empextendData.Length > 0)
                            {
                                employee.EmployeeForeman = empextendData[0]["Foreman"].ToString();
                                employee.EmployeeForemanName = empextendData[0]["ForemanName"].ToString();
                                employee.ExtendServiceCenter = (empextendData[0]["ExtendServiceCenter"].ToString()).Trim();
                                employee.ExtendServiceCenterName = ServiceSettingsManager.GetServiceCenterParameteres(company.Trim(), Convert.ToString(empextendData[0]["ExtendServiceCenter"]).Trim()).ServiceCenterName;
                                employee.ExtendStatus =Convert.ToBoolean(empextendData[0]["ExtendStatus"].ToString().Trim());
                                // Only matched employees get a mapped pair, built from the
                                // clock-in company and service center and the eXtend service
                                // center.
                                employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(employee. ClockInCompany, employee.ClockInServiceCenter, employee.ExtendServiceCenter));
                            }
                            // AutoMealBreakEnabled is set on every employee built here, matched or
                            // not.
                            employee.AutoMealBreakEnabled = true;
                            if (empextendData != null && empextendData.Length > 0)
                            {
                                string amStartTime = string.Empty;
                                string amEndTime = string.Empty;
                                // Meal-break times use the same HHMM padding as shifts; for
                                // example 1230 becomes "12:30:00". An empty or DBNull value leaves
                                // that time unset. An end before the start moves to the next day.
                                if (empextendData[0]["AutoMealBreakStartTime"] != DBNull.Value && (empextendData[0]["AutoMealBreakStartTime"].ToString() != string.Empty))
                                {
                                    amStartTime = empextendData[0]["AutoMealBreakStartTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                    amStartTime = amStartTime + empextendData[0]["AutoMealBreakStartTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                    employee.AutoMealBreakStartTime = Convert.ToDateTime(amStartTime);
                                }
                                if (empextendData[0]["AutoMealBreakEndTime"] != DBNull.Value && (empextendData[0]["AutoMealBreakEndTime"].ToString() != string.Empty))
                                {
                                    amEndTime = empextendData[0]["AutoMealBreakEndTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                    amEndTime = amEndTime + empextendData[0]["AutoMealBreakEndTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                    employee.AutoMealBreakEndTime = Convert.ToDateTime(amEndTime);

                                    if (employee.AutoMealBreakEndTime < employee.AutoMealBreakStartTime)
                                        employee.AutoMealBreakEndTime = employee.AutoMealBreakEndTime.AddDays(1);
                                }
                            }
                            // The shift source follows MaintainExtendShift. When it is on, the
                            // shift comes from the matched row's t_sttm and t_entm columns with
                            // the same cap at hour 24 and the same overnight roll. When it is off,
                            // the local ShiftName is used, and CurrentShift is a new Shift for the
                            // row's service center.
                            if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                            {
                                //Set Shift Start and End time from Extend for maintain extend shift.
                                if (empextendData != null && empextendData.Length > 0)
                                {
                                    Shift employeeShift = new Shift(employee.ServiceCenter);
                                    string endstarttime = string.Empty;
                                    string endendtime = string.Empty;
                                    endstarttime = empextendData[0]["t_sttm"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                    endstarttime = endstarttime + empextendData[0]["t_sttm"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                    employeeShift.ShiftStart = Convert.ToDateTime(endstarttime);

                                    endendtime = empextendData[0]["t_entm"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                    endendtime = endendtime + empextendData[0]["t_entm"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                    if (Convert.ToInt32(empextendData[0]["t_entm"].ToString().PadLeft(4, '0').Substring(0, 2)) >= 24)
                                        endendtime = "23:59:00";
                                    employeeShift.ShiftEnd = Convert.ToDateTime(endendtime);

                                    if (employeeShift.ShiftEnd < employeeShift.ShiftStart)
                                        employeeShift.ShiftEnd = employeeShift.ShiftEnd.AddDays(1);
                                    employee.CurrentShift = employeeShift;
                                }
                            }
                            else
                            {
                                if (dr["Shift"] != null)
                                {
                                    employee.EmployeeShift = dr["ShiftName"].ToString();
                                    employee.CurrentShift = new Shift(dr["ServiceCenter"].ToString());
                                }
                            }
                            if (dr["Image"] != DBNull.Value)
                            {
                                // The image column is cast directly to byte[]. DBNull leaves
                                // EmployeeImage unset.
                                employee.EmployeeImage = (byte[])dr["Image"];
                            }
                            if (dr["SelectedTheme"] != DBNull.Value)
                            {
                                employee.SelectedTheme = dr["SelectedTheme"].ToString();
                            }
                            if (dr["CultureID"] != DBNull.Value)
                            {
                                employee.CultureID = Convert.ToInt32(dr["CultureID"]);
                            }
                            // emplist was sized to the local row count and i advances once per
                            // row, so every slot is filled.
                            emplist[i] = employee;
                            i++;
                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " Company: " + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " Company: " + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Converts a wall-clock time in the named system time zone to UTC. The value is rebuilt
        /// with Unspecified kind so ConvertTimeToUtc accepts it whatever its original Kind, and
        /// milliseconds are dropped. For example, 10:00 in a zone at UTC+2 gives 08:00. A null or
        /// empty zone returns default(DateTime), and an unknown ID throws
        /// TimeZoneNotFoundException.
        /// </summary>
        public static DateTime GetUtctime(DateTime dateTime, string timeZone)
        {
            DateTime LocalTime = new DateTime();
            try
            {

                if (timeZone != null && timeZone != string.Empty)
                {
                    DateTime dTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour,
                       dateTime.Minute, dateTime.Second, DateTimeKind.Unspecified);

                    LocalTime = TimeZoneInfo.ConvertTimeToUtc(dTime, TimeZoneInfo.FindSystemTimeZoneById(timeZone));
                }
            }
            catch (TimeZoneNotFoundException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return LocalTime;
        }

        /// <summary>
        /// this method is used to convert utc time to local time according to give timeZone.
        /// </summary>
        public static DateTime GetLocaltime(DateTime dateTime, string timeZone)
        {
            // The mirror of GetUtctime: the input is rebuilt with Utc kind and without
            // milliseconds, then converted into the named zone, e.g. 08:00 UTC becomes 10:00 in a
            // UTC+2 zone. A null or empty zone returns default(DateTime) rather than the input.
            DateTime utcTime = new DateTime();
            try
            {

                if (timeZone != null && timeZone != string.Empty)
                {
                    DateTime dTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour,
                       dateTime.Minute, dateTime.Second, DateTimeKind.Utc);

                    utcTime = TimeZoneInfo.ConvertTimeFromUtc(dTime, TimeZoneInfo.FindSystemTimeZoneById(timeZone));
                }
            }
            catch (TimeZoneNotFoundException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return utcTime;
        }

        /// <summary>
        /// Stores a latitude and longitude for an employee through the DAL. The coordinates travel
        /// as strings and are not checked here.
        /// </summary>
        public static void SaveEmployeeLocation(string EmployeeCode, string Company, string Latitude, string Longitude)
        {
            string inputstring = string.Empty;
            string methodname = className + ".SaveEmployeeLocation";
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeCode))
                {
                    inputstring = "Parameters" + " -EmployeeCode" + EmployeeCode + "Company:" + Company;
                    LogUtility.AddLogDetails(EmployeeCode, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                EmployeeDAL employeeDal = new EmployeeDAL();
                employeeDal.SaveEmployeeLocation(EmployeeCode, Company, Latitude, Longitude);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeCode))
                {
                    LogUtility.AddLogDetails(EmployeeCode, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " -EmployeeCode" + EmployeeCode + "Company:" + Company;
                }
                LogUtility.AddLogDetails(EmployeeCode, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Returns the employee's default service center from eXtend. For an ADCheck of "ad" or
        /// "azuread", matched exactly and with case, the incoming value is first resolved from a
        /// directory user name to an employee number, with "default" as the service center. The
        /// lookup, the end log and the exception log then use the resolved number.
        /// </summary>
        public static string GetDefaultServiceCenterForEmployeeFromExtend(string Company, string EmployeeNo, string ADCheck,string DataLanguage)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetDefaultServiceCenterForEmployeeFromExtend";
            string servicecenter = string.Empty;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    inputstring = "Parameters" + " - employeeno:" + EmployeeNo + Environment.NewLine + "company: " + Company;
                    LogUtility.AddLogDetails(EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                EmployeeDAL employeedData = new EmployeeDAL();
                if (ADCheck == "ad" || ADCheck == "azuread")
                {
                    EmployeeNo = employeedData.GetEmployeeforADUser(Company, "default", EmployeeNo, ADCheck);
                }
                servicecenter = employeedData.GetDefaultServiceCenterForEmployeeFromExtend(Company, EmployeeNo,DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return servicecenter;
            }
            catch (Exception e)
            {
                if (inputstring == string.Empty)
                {
                    methodname = className + ".GetDefaultServiceCenterForEmployeeFromExtend";
                }
                LogUtility.AddLogDetails(EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns only number and name, for an autocomplete list. It returns null when nothing
        /// matches, not an empty array. A missing Tables[0] becomes the generic database error.
        /// </summary>
        public static Employee[] GetEmployeesForAutoComplete(string Company, string SearchText, string employeeNo)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployeesForAutoComplete";
            Employee[] employeeArr = null;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " -Company" + Company + Environment.NewLine + "SearchText" + SearchText;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                DataSet dsEmployee = null;
                EmployeeDAL employee = new EmployeeDAL();
                dsEmployee = employee.GetEmployeesForAutoComplete(Company, SearchText, employeeNo);
                if (dsEmployee != null && dsEmployee.Tables[0].Rows.Count > 0)
                {
                    employeeArr = new Employee[dsEmployee.Tables[0].Rows.Count];
                    var i = 0;
                    foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                    {
                        employeeArr[i] = new Employee();
                        employeeArr[i].EmployeeNo = dr["EmployeeNo"].ToString();
                        employeeArr[i].EmployeeName = dr["EmployeeName"].ToString();
                        i++;
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + "  Company: " + Company + ", SearchText: " + SearchText;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + "  Company: " + Company + ", SearchText: " + SearchText;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return employeeArr;
        }
        /// <summary>
        /// Maps feature code to feature name for an employee's rights. Returns null when there are
        /// no rows. A duplicate FeatureCode makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetRightsForEmployee(int EmployeeId)
        {
            Dictionary<string, string> empRights = null;
            try
            {
                DataSet dsRights = null;
                EmployeeDAL employee = new EmployeeDAL();
                dsRights = employee.GetEmployeeRights(EmployeeId);
                if (dsRights != null && dsRights.Tables[0].Rows.Count > 0)
                {
                    empRights = new Dictionary<string, string>();
                    foreach (DataRow dr in dsRights.Tables[0].Rows)
                    {
                        empRights.Add(dr["FeatureCode"].ToString(), dr["FeatureName"].ToString());
                    }
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                string inputstring = "Employee: " + Convert.ToString(EmployeeId);
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return empRights;
        }

        /// <summary>
        /// Same shape as GetEmployeesForAutoComplete, over all local employees, with no logging.
        /// </summary>
        public static Employee[] GetAllEmployeesFromServiceTech(string Company, string SearchText)
        {
            Employee[] employeeArr = null;
            try
            {
                DataSet dsEmployee = null;
                EmployeeDAL employee = new EmployeeDAL();
                dsEmployee = employee.GetAllEmployeesFromServiceTech(Company, SearchText);
                if (dsEmployee != null && dsEmployee.Tables[0].Rows.Count > 0)
                {
                    employeeArr = new Employee[dsEmployee.Tables[0].Rows.Count];
                    var i = 0;
                    foreach (DataRow dr in dsEmployee.Tables[0].Rows)
                    {
                        employeeArr[i] = new Employee();
                        employeeArr[i].EmployeeNo = dr["EmployeeNo"].ToString();
                        employeeArr[i].EmployeeName = dr["EmployeeName"].ToString();
                        i++;
                    }
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                string inputstring = "Company: " + Company + ", SearchText: " + SearchText;
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return employeeArr;
        }
        /// <summary>
        /// Updates the cross-company technician flag, mobile view and license type for an employee
        /// and returns the DAL's success flag. The flag stays false if the DAL throws, because the
        /// exception is rethrown.
        /// </summary>
        public static bool UpdateAccessMode(string EmployeeNo, string Company, bool Technicianaccrosscmpny, bool MobileView,string licenseType)
        {
            string inputstring = string.Empty;
            string methodname = className + ".UpdateAccessMode";
            bool Status = false;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    inputstring = "Parameters" + " -Company" + Company + Environment.NewLine + "licenseType" + licenseType;
                    LogUtility.AddLogDetails(EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                EmployeeDAL emp = new EmployeeDAL();
                Status = emp.UpdateAccessMode(EmployeeNo, Company, Technicianaccrosscmpny, MobileView, licenseType);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo))
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " -Company" + Company + Environment.NewLine + "licenseType" + licenseType;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw exception;
            }
            return Status;
        }


        /// <summary>
        /// Resolves a directory user name to an employee number for a company and service center.
        /// ADCheck is passed through to the DAL unchanged. Logging is keyed by the user name,
        /// because no employee number is known yet.
        /// </summary>
        public static string GetEmployeeForADUser(string company, string serviceCenter, string ADUser,string ADCheck)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployeeForADUser";
            string EmployeeNo= string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ADUser))
                {
                    inputstring = "Parameters" + " - ADUser:" + ADUser + "Company:" + company + "ServiceCenter:" + serviceCenter;
                    LogUtility.AddLogDetails(ADUser, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                EmployeeDAL emp = new EmployeeDAL();
                EmployeeNo = emp.GetEmployeeforADUser(company, serviceCenter, ADUser,ADCheck);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ADUser))
                {
                    LogUtility.AddLogDetails(ADUser, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch(Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - ADUser:" + ADUser + "Company:" + company + "ServiceCenter:" + serviceCenter;
                }
                LogUtility.AddLogDetails(ADUser, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return EmployeeNo;
        }

        /// <summary>
        /// Searches eXtend employee details, passing NoofRecords and DataLanguage as strings to the
        /// DAL. Any exception is caught and discarded, and the method returns null, the same result
        /// as when the DAL returns null. Nothing is logged.
        /// </summary>
        public static EmployeeDetails[] getAllEmployeeFromeXtend(string companyName, string searchText, string NoofRecords, string DataLanguage)
        {
            try
            {
                List<EmployeeDetails> empextendList = null;
                EmployeeDAL employee = new EmployeeDAL();
                EmployeeDetails[] empextend = employee.Searchdemployee(companyName, searchText, NoofRecords, DataLanguage);
                
                if (empextend != null)
                {
                    empextendList = empextend.ToList();
                }
                if (empextendList == null)
                {
                    return null;
                }
                if (empextend != null)
                {
                    foreach (EmployeeDetails empextend1 in empextend)
                    {
                        var empineXtend = (from Emp in empextendList where Emp.EmployeeId.Trim().ToLower() == empextend1.EmployeeId.Trim().ToLower() select empextend1);
                        if (empineXtend.Count() == 1)
                        {
                            EmployeeDetails Emp = empextendList[empextendList.FindIndex(s => s.EmployeeId.Trim().ToLower() == empineXtend.ElementAt(0).EmployeeId.Trim().ToLower())];
                            Emp.EmployeeId = empextend1.EmployeeId;
                            Emp.EmployeeId = empextend1.EmployeeId;
                            Emp.EmployeeName = empextend1.EmployeeName;
                            Emp.Telephone = empextend1.Telephone;
                            Emp.Email = empextend1.Email;
                        }
                    }
                }

                return empextendList.ToArray();
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// this method is used to get current task start time
        /// </summary>
        public static DateTime GetCurrentClockInTime(string companyName, Employee employee, string applicationServiceCenter, DateTime startTime)
        {
            string methodname = className + ".GetCurrentClockInTime";
            string inputstring = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - companyName:" + companyName + Environment.NewLine + "employeeno:" + employee.EmployeeNo +
                        Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter +
                        Environment.NewLine + "startTime:" + Convert.ToString(startTime) +
                        Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                Task genericTask = null;
                string methodCompany = string.Empty;

                if (employee.MappedCompaniesServiceCenters != null && employee.MappedCompaniesServiceCenters.Count > 0)
                {
                    // Distinct on the anonymous type compares company and eXtend service center by
                    // value. Mappings that differ only in another field are tried once; for
                    // example (C1, X1, S1) and (C1, X1, S2) collapse to (C1, X1).
                    foreach (var mCompanies in (from mCompanies in employee.MappedCompaniesServiceCenters
                                                select new
                                                {
                                                    company = mCompanies.Company,
                                                    appln = mCompanies.ExtendServiceCenter
                                                }).Distinct())
                    {
                        // Builds an in-memory clock-in order only to get the order and segment
                        // numbers for the task lookup. Nothing is saved, and startTime only sets
                        // the order's estimated window.
                        ServiceOrder serviceOrder = CreateClockInOutOrder(mCompanies.appln, mCompanies.company, startTime, employee.IsNonService, employee.EmployeeNo);
                        genericTask = GetGenericTask(employee, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo, ServiceSettings.ClockInOutSegmentID, mCompanies.company, mCompanies.appln);
                        if (genericTask != null)
                        {
                            methodCompany = mCompanies.company;
                            employee.ClockInServiceCenter = genericTask.TaskStartedServiceCenter;
                            employee.ClockInCompany = methodCompany;
                            if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                            {
                                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                            }
                            // Returning from inside the loop stops at the first match, so the
                            // order of the pairs in MappedCompaniesServiceCenters decides which
                            // company wins.
                            return genericTask.TaskStart;
                        }
                    }

                    if (genericTask == null)
                    {
                        if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                        {
                            LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                        }
                        return Convert.ToDateTime("1/1/1900");
                    }
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Company: " + companyName + ", ServiceCenter: " + applicationServiceCenter + ", EmployeeNo: " + employee.EmployeeNo + ", StartTime: " + Convert.ToString(startTime);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }

            // Fallback when the employee has no mapped pairs. Callers get the same fixed date as
            // when no task is found.
            return Convert.ToDateTime("1/1/1900");
        }
        /// <summary>
        /// this method is used to create clock in clock out order
        /// </summary>
        public static ServiceOrder CreateClockInOutOrder(string servicecenter, string companyName, DateTime estimatedStartTime, bool IsNonService, string employeeNo)
        {
            string methodname = className + ".CreateClockInOutOrder";
            string inputstring = string.Empty;
            ServiceOrder serviceOrder = new ServiceOrder();
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " - companyName:" + companyName + Environment.NewLine + "ServiceCenter:" + servicecenter + Environment.NewLine + "estimatedStartTime:" + Convert.ToString(estimatedStartTime);
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                // An empty ClockinServiceOrderNo sends even a non-service employee to the
                // company-wide branch, which needs CompanySettings to hold an entry for
                // companyName.
                if (IsNonService && (!string.IsNullOrEmpty(ServiceSettingsManager.GetServiceCenterParameteres(companyName, servicecenter).ClockinServiceOrderNo)))
                {
                    serviceOrder.ServiceOrderNo = ServiceSettingsManager.GetServiceCenterParameteres(companyName, servicecenter).ClockinServiceOrderNo;
                    serviceOrder.ServiceOrderSegmentNo = ServiceSettingsManager.GetServiceCenterParameteres(companyName, servicecenter).ClockinSegmentNo;
                    serviceOrder.estimatedstarttime = estimatedStartTime;
                    serviceOrder.estimatedendtime = estimatedStartTime.AddMinutes(30);
                    serviceOrder.ServiceCenter = servicecenter;
                    serviceOrder.TaskStartedServiceCenter = servicecenter;
                    serviceOrder.Company = companyName;
                }
                else
                {
                    serviceOrder.ServiceOrderNo = ApplicationParameters.Instance.CompanySettings[companyName].ClockInOutServiceOrderNo;
                    serviceOrder.ServiceOrderSegmentNo = ApplicationParameters.Instance.CompanySettings[companyName].ClockInOutServiceOrderSegmentNo;
                    serviceOrder.estimatedstarttime = estimatedStartTime;
                    serviceOrder.estimatedendtime = estimatedStartTime.AddMinutes(30);
                    serviceOrder.ServiceCenter = servicecenter;
                    serviceOrder.TaskStartedServiceCenter = servicecenter;
                    serviceOrder.Company = companyName;
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + "  Company: " + companyName + ", ServiceCenter: " + servicecenter + ", EstimatedStartTime: " + Convert.ToString(estimatedStartTime);
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return serviceOrder;
        }

        /// <summary>
        /// Retrives Generic Task Information
        /// </summary>
        public static Task GetGenericTask(Employee employee, string SONumber, string SOSegmentNo, string segmentid, string companyName, string applicationServiceCenter)
        {
            string methodname = className + ".GetGenericTask";
            string inputstring = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    inputstring = "Parameters" + " - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONumber:" + SONumber + Environment.NewLine + "SOSegmentNo:" + SOSegmentNo + Environment.NewLine + "segmentid:" + segmentid + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employeedData = new EmployeeDAL();
                DataSet dsgetGenericTask = employeedData.GetGenericTask(employee.EmployeeNo, SONumber, SOSegmentNo, segmentid, companyName);
                if (dsgetGenericTask != null && dsgetGenericTask.Tables[0].Rows.Count > 0)
                {
                    Task task = null;
                    var i = 0;
                    foreach (DataRow dr in dsgetGenericTask.Tables[0].Rows)
                    {
                        task = new Task(applicationServiceCenter);
                        task.travelinfo = new Travelinfo();

                        task.TimeLogID = Convert.ToInt32(dr["TimeLogID"]);
                        task.SONumber = dr["ServiceOrder"].ToString();
                        task.SOSNumber = dr["SoSegment"].ToString();
                        task.SegmentID = dr["task"].ToString();
                        task.TaskShift = dr["shift"].ToString();
                        // Stored times are shifted to the employee's local time through
                        // CurrentContext.GetLocaltime, using the employee's number, company,
                        // service center and zone.
                        task.TaskStart = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["starttime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        task.EstimatedStartTime = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["EstimatedStartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        task.EstimatedEndTime = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["EstimatedEndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        task.TaskStartedServiceCenter = dr["StartedServiceCenter"].ToString();
                        task.travelinfo.TravelSONumber = dr["SOtravel"].ToString();
                        task.travelinfo.TravelSOSNumber = dr["SOStravel"].ToString();

                        // Optional travel times and coordinates are set only when present: not
                        // null, not DBNull and not empty text.
                        if (dr["TravelEstStartTime"] != null && dr["TravelEstStartTime"] != DBNull.Value && dr["TravelEstStartTime"].ToString() != "")
                        {
                            task.travelinfo.TravelEstimatedStartTime = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["TravelEstStartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        }
                        if (dr["TravelEstEndTime"] != null && dr["TravelEstEndTime"] != DBNull.Value && dr["TravelEstEndTime"].ToString() != "")
                        {
                            task.travelinfo.TravelEstimatedEndTime = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["TravelEstEndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        }
                        if (dr["DestinationLatitude"] != null && dr["DestinationLatitude"] != DBNull.Value && dr["DestinationLatitude"].ToString() != "")
                        {
                            task.travelinfo.DestinationLatitude = Convert.ToDouble(dr["DestinationLatitude"]);
                        }
                        if (dr["DestinationLongitude"] != null && dr["DestinationLongitude"] != DBNull.Value && dr["DestinationLongitude"].ToString() != "")
                        {
                            task.travelinfo.DestinationLongitude = Convert.ToDouble(dr["DestinationLongitude"]);
                        }

                        // Two separate checks follow. The first sets code and description for
                        // general or lunch segments; the second handles travel, clock-in and idle.
                        // A segment ID that matches none leaves TaskCode and Description unset.
                        if (segmentid == ServiceSettings.GeneralSegmentID)
                        {
                            task.TaskCode = ApplicationParameters.Instance.CompanySettings[companyName].GeneralTaskCode;
                            task.Description = "GeneralTask";
                        }
                        else if (segmentid == ServiceSettings.LunchSegmentID)
                        {
                            task.TaskCode = ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).LunchTaskCode;
                            task.Description = "Breaks";
                        }

                        if (segmentid == ServiceSettings.TravelSegmentID)
                        {
                            task.Description = "Travel Task";
                            if (dr["EstimatedMiles"] != null && dr["EstimatedMiles"] != DBNull.Value && dr["EstimatedMiles"].ToString() != "")
                            {
                                task.EstimatedMiles = Convert.ToDecimal(dr["EstimatedMiles"]);
                            }
                            if (dr["OtherLineNo"] != null && dr["OtherLineNo"] != DBNull.Value && dr["OtherLineNo"].ToString() != "")
                            {
                                task.OtherLineNO = Convert.ToInt32(dr["OtherLineNo"]);
                            }
                        }
                        else if (segmentid == ServiceSettings.ClockInOutSegmentID)
                        {
                            // Mirrors CreateClockInOutOrder. A non-service employee uses the
                            // service center's clock-in task code when the center is registered
                            // under the key company plus service center, e.g. "C1" and "S2" give
                            // "C1S2", and has a clock-in order. Otherwise the company's clock-in
                            // code is used.
                            if (employee.IsNonService && ServiceSettingsManager.GetAllServiceCenterParameteres().ContainsKey(companyName + applicationServiceCenter) && !string.IsNullOrEmpty(ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).ClockinServiceOrderNo))
                            {
                                task.TaskCode = ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).ClockinTaskCode;
                            }
                            else
                            {
                                task.TaskCode = ApplicationParameters.Instance.CompanySettings[companyName].ClockInOutTaskCode;
                            }
                            task.Description = "Clock In";
                        }
                        else if (segmentid == ServiceSettings.IdleSegmentID)
                        {
                            task.TaskCode = ServiceSettingsManager.GetServiceCenterParameteres(companyName, applicationServiceCenter).IdleTaskCode;
                            task.Description = "Idle";
                        }
                        // The end time is set only when present, so an open task keeps TaskEnd
                        // unset.
                        if (dr["endtime"] != DBNull.Value)
                        {
                            task.TaskEnd = pribeVik.Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["endtime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                        }
                        task.EditedReason = dr["Reason"].ToString();
                        // Approval is a case-insensitive match on "APPROVED". Any other status,
                        // including empty, gives false.
                        if (dr["taskstatus"].ToString().ToUpper() == "APPROVED")
                        {
                            task.IsApproved = true;
                        }
                        else
                        {
                            task.IsApproved = false;
                        }
                        // Estimate and labor fields are set to zero or empty strings for these
                        // generic tasks rather than read from the row.
                        task.EstimatedHours = 0;
                        task.TaskComponentCode = "";
                        task.TaskComponentDescription = "";
                        task.LaborType = "";
                        task.LaborRate = "";
                        task.RateDescription = "";
                        i++;
                    }
                    if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                    {
                        LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                    return task;
                }
                else
                {
                    if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                    {
                        LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                    return null;
                }
            }
            catch (IndexOutOfRangeException exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = " Company: " + companyName + ", ServiceCenter: " + applicationServiceCenter + ",EmployeeNo: " + employee.EmployeeNo + ", SONumber: " + SONumber + ", SOSNumber: " + SOSegmentNo + ", SegmentID: " + segmentid;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                if (exception.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = " Company: " + companyName + ", ServiceCenter: " + applicationServiceCenter + ",EmployeeNo: " + employee.EmployeeNo + ", SONumber: " + SONumber + ", SOSNumber: " + SOSegmentNo + ", SegmentID: " + segmentid;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Asks the DAL whether a license of the given type is still free. ImportEmployee passes
        /// true for isImport and Save passes false, both only for the "quicklms" case. Returns
        /// false if the DAL call never completes, since the exception is rethrown.
        /// </summary>
        public static bool CheckLicenseAvailability(int licenseType, bool isImport, string employeeNo)
        {
            string inputstring = string.Empty;
            bool licenseAvailability=false;
            string methodname = className + ".CheckLicenseAvailability";
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " - licenseType:" + licenseType.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }
                EmployeeDAL employee = new EmployeeDAL();
                 licenseAvailability =  employee.CheckLicenseAvailability(licenseType, isImport, employeeNo);

                 
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - licenseType:" + licenseType.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return licenseAvailability;
        }
        #endregion

        #region "OTL Methods"

        /// <summary>
        /// Returns the login list from the DAL unchanged, with no logging.
        /// </summary>
        public LoginEmployee[] GetEmployeesForLogin(string company, string servicecenter, string ADCheck, string DataLanguage)
        {
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.GetEmployeesForLogin(company, servicecenter, ADCheck, DataLanguage);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the input dictionary to the DAL with an empty second argument and returns its
        /// dictionary unchanged.
        /// </summary>
        public Dictionary<string,string> GetLMSDetails(Dictionary<string, string> inputParameters)
        {
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.GetLMSDetails(inputParameters, "");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns license types as a raw DataSet from the DAL, with no logging.
        /// </summary>
        public DataSet GetLicenseTypes(string licenseType)
        {
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.GetLicenseTypes(licenseType);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the license-type rows for one employee as a raw DataSet, wrapped in the standard
        /// logging.
        /// </summary>
        public DataSet GetLicenseTypeForEmp(string empNo)
        {
            string methodname = className + ".GetLicenseTypeForEmp";
            string inputstring = string.Empty;
            DataSet licenseType=null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(empNo))
                {
                    inputstring = "Parameters" + " - employeeNo:" + empNo + Environment.NewLine;
                    LogUtility.AddLogDetails(empNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();

                 licenseType = employee.GetLicenseTypeForEmp(empNo);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(empNo))
                {
                    LogUtility.AddLogDetails(empNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - employeeNo:" + empNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(empNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return licenseType;
        }

        /// <summary>
        /// Builds the auto clock-out list from the DAL's rows, one entry per row. For each row it
        /// reads the company's service-center parameters and config settings, so every employee
        /// costs two settings queries. An empty result gives an empty list.
        /// </summary>
        public List<AutoClockOutEmployee> GetAutoClockOutEmployees()
        {
            List<AutoClockOutEmployee> listAutoClockOutEmp = new List<AutoClockOutEmployee>();

            try
            {
                EmployeeDAL emp = new EmployeeDAL();
                DataSet ds = emp.GetAutoClockOutEmployee();

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        AutoClockOutEmployee obj = new AutoClockOutEmployee();
                        obj.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[i]["TechnicianID"].ToString());
                        obj.EmployeeNo = ds.Tables[0].Rows[i]["Technician"].ToString();
                        obj.Company = ds.Tables[0].Rows[i]["StartedCompany"].ToString();
                        obj.ServiceCenter = ds.Tables[0].Rows[i]["StartedServiceCenter"].ToString();
                        // StartTime is parsed from the row's text form through Convert.ToDateTime,
                        // with no time-zone conversion.
                        obj.StartTime = Convert.ToDateTime(ds.Tables[0].Rows[i]["StartTime"].ToString());

                        SettingsDALClass settings = new SettingsDALClass();
                        DataSet dsServicecenterParam = settings.GetServiceCenterParameters(obj.Company);
                        if (dsServicecenterParam != null && dsServicecenterParam.Tables[0].Rows.Count > 0)
                        {
                            // Filters the company's service-center rows to this employee's center,
                            // doubling quotes for the filter syntax, and takes the EndTime of the
                            // first match. No match leaves SCEndTime unset.
                            string filter = "ServiceCenter= '" + obj.ServiceCenter.Replace("'", "''") + "'";

                            DataView dv = dsServicecenterParam.Tables[0].DefaultView;
                            dv.RowFilter = filter;
                            DataTable dtFilteredData = dv.ToTable();
                            if (dtFilteredData != null && dtFilteredData.Rows.Count > 0)
                            {
                                obj.SCEndTime = dtFilteredData.Rows[0]["EndTime"].ToString();
                            }
                        }

                        DataSet dsConfg = settings.GetConfigSettings(obj.Company, string.Empty);

                        if (dsConfg != null && dsConfg.Tables[0].Rows.Count > 0)
                        {
                            // MealIdleServiceCenter comes from the first config row for the
                            // company, which is fetched with an empty second argument.
                            obj.MealIdleSC = dsConfg.Tables[0].Rows[0]["MealIdleServiceCenter"].ToString();
                        }

                        listAutoClockOutEmp.Add(obj);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return listAutoClockOutEmp;
        }

        /// <summary>
        /// Returns all company configurations from the DAL unchanged.
        /// </summary>
        public static CompanyConfig[] GetCompanyDetails()
        {
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.GetCompanyDetails();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes tranType, the old and new company names and the overtime settings to the DAL and
        /// returns its integer status.
        /// </summary>
        public static int SaveCompanyDetails(string tranType, string OldCompany, string NewCompany, string OTCalType, string OTCalHrs)
        {
            try
            {
                EmployeeDAL employee = new EmployeeDAL();
                return employee.SaveCompanyDetails(tranType, OldCompany, NewCompany, OTCalType, OTCalHrs);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the user list for a company, wrapped in the standard logging keyed by the
        /// caller's number.
        /// </summary>
        public static User[] GetUserList(string companyName,string employeeNo)
        {
            string methodname = className + ".GetUserList";
            string inputstring = string.Empty;
            User[] userList = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " -Company" + companyName;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                userList = employee.GetUserList(companyName,employeeNo);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " -Company" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return userList;
        }

        /// <summary>
        /// Calls the static DAL method directly, wrapped in the standard logging, and returns its
        /// array unchanged.
        /// </summary>
        public static Employee[] GetEmployeesForImportManage(string company, string servicecenter, string employeeNo, string activeEmpFilterType, bool isForImport, string DataLanguage)
        {
            string methodname = className + ".GetEmployeesForImportManage";
            string inputstring = string.Empty;
            Employee[] employeeList = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employeeNo + ", activeEmpFilterType:" + activeEmpFilterType + ",isForImport:" + isForImport.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                employeeList = EmployeeDAL.GetEmployeesForImportManage(company, servicecenter, employeeNo, activeEmpFilterType, isForImport,DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Company: " + company + ", ServiceCenter: " + servicecenter + ", EmployeeNo: " + employeeNo + ", activeEmpFilterType:" + activeEmpFilterType + ",isForImport:" + isForImport.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
            return employeeList;
        }

        /// <summary>
        /// Calls the static autosuggest method of the DAL with searchText and noOfRecords and
        /// returns its array unchanged. searchText is not in the logged parameters.
        /// </summary>
        public static Employee[] GetEmployeesForAutoSuggest(string company, string employeeNo, string searchText, int noOfRecords, string DataLanguage)
        {
            string methodname = className + ".GetEmployeesForAutoSuggest";
            string inputstring = string.Empty;
            Employee[] employeeList = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Company: " + company + ", EmployeeNo: " + employeeNo + ", DataLanguage:" + DataLanguage + ",noOfRecords:" + noOfRecords.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                employeeList = EmployeeDAL.GetEmployeesForAutoSuggest(company, employeeNo, searchText, noOfRecords, DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Company: " + company + ", EmployeeNo: " + employeeNo + ", DataLanguage:" + DataLanguage + ",noOfRecords:" + noOfRecords.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }

            return employeeList;
        }

        /// <summary>
        /// Wrapper for the filtered eXtend list. empList defaults to an empty string so the foreman
        /// path of GetEmployeesFilter can omit it, while the paged path passes a quoted list of
        /// employee numbers.
        /// </summary>
        private static Employee[] getEmployeeListFromeXtendFilter(string company, string servicecenter, string activeEmpFilterType
            , string employeeNo, string DataLanguage, string employeeId, string employeeForemen, string orderBy, string empList = "")
        {
            string inputString = string.Empty;
            string methodName = className + ".getEmployeeListFromeXtendFilter";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetEmployeesFromeXtendFilter(company, servicecenter, activeEmpFilterType, employeeNo, DataLanguage, employeeId, employeeForemen, orderBy, empList);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "activeEmpFilterType" + activeEmpFilterType;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        /// <summary>
        /// Paged, filtered employee list that merges local and eXtend data like GetEmployees and
        /// sets TotalRecords on merged entries. With a foreman filter, eXtend drives the result.
        /// Without one, the local list is paged first and eXtend is asked only for that page.
        /// </summary>
        public static Employee[] GetEmployeesFilter(string company, string servicecenter, string employeeNo, string activeEmpFilterType
            , string DataLanguage, string employeeId, string employeeForemen, string orderBy, int pageIndex, int pageSize, string empStatusfilter, string serviceorder)
        {
            string inputstring = string.Empty;
            string methodname = className + ".GetEmployeesFilter";
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputstring = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, inputstring, "", "", "");
                }

                Employee[] emparrExtend = null;
                Employee[] emparrServiceTech = null;
                List<Employee> empListExtend = null;
                int total = 0;

                // Foreman path: eXtend filtered by foreman, then the local list with status
                // filters. No paging is applied here.
                if (!string.IsNullOrEmpty(employeeForemen))
                {
                    emparrExtend = getEmployeeListFromeXtendFilter(company, servicecenter, activeEmpFilterType, employeeNo, DataLanguage, employeeId, employeeForemen, orderBy);

                    if (emparrExtend != null)
                    {
                        empListExtend = emparrExtend.ToList();
                    }

                    // An empty eXtend array returns an empty array at once, without querying the
                    // local side.
                    if (emparrExtend != null && emparrExtend.Count() == 0)
                    {
                        return empListExtend.ToArray();
                    }

                    // With the foreman filter, a null local or ERP list returns null before its
                    // Length is read.
                    emparrServiceTech = getEmployeeListTechStatus(company, servicecenter, employeeNo, activeEmpFilterType, employeeId, empStatusfilter, serviceorder);
                    if (emparrServiceTech == null || empListExtend == null)
                    {
                        return null;
                    }

                    total = emparrServiceTech.Length;

                    // total is the smaller of the two counts; for example 5 local and 8 eXtend
                    // employees give 5.
                    if (emparrServiceTech.Length <= empListExtend.Count())
                    {
                        total = emparrServiceTech.Length;
                    }
                    else
                    {
                        total = empListExtend.Count();
                    }
                }
                else
                {
                    // No foreman: the local list decides membership, and total counts it before
                    // paging.
                    emparrServiceTech = getEmployeeListTechStatus(company, servicecenter, employeeNo, activeEmpFilterType, employeeId, empStatusfilter, serviceorder);
                    if (emparrServiceTech != null && emparrServiceTech.Length > 0)
                    {
                        total = emparrServiceTech.Length;
                        // pageIndex is zero-based: pageSize 20 and pageIndex 2 skip 40, while
                        // pageIndex 0 takes the first 20. When the skip is not below total, e.g.
                        // skip 40 of 30, the array is left unpaged.
                        int pageSkip = 0;
                        if (total > 0 && pageIndex > 0)
                        {
                            pageSkip = pageSize * pageIndex;
                        }

                        if (pageSkip < total)
                        {
                            emparrServiceTech = (from x in emparrServiceTech.AsEnumerable() select x).Skip(pageSkip).Take(pageSize).ToArray();
                        }

                        // Quotes each lower-cased number for the eXtend filter; for example "A1"
                        // and "b2" give 'a1','b2'.
                        string inputParam = @"'" + string.Join(@"','", (from a in emparrServiceTech.AsEnumerable() select a.EmployeeNo.ToString().ToLower()).ToArray()) + @"'";
                        emparrExtend = getEmployeeListFromeXtendFilter(company, servicecenter, activeEmpFilterType, employeeNo, DataLanguage, employeeId, employeeForemen, orderBy, inputParam);

                        if (emparrExtend != null)
                        {
                            empListExtend = emparrExtend.ToList();
                        }

                        // An empty eXtend answer for this page returns an empty array and skips
                        // the merge.
                        if (emparrExtend != null && emparrExtend.Count() == 0)
                        {
                            return empListExtend.ToArray();
                        }
                    }
                    else
                    {
                        // A null or empty local list returns null, not an empty array.
                        return null;
                    }
                }

                if (empListExtend == null)
                {
                    return null;
                }
                if (emparrServiceTech != null)
                {
                    foreach (Employee emp in emparrServiceTech)
                    {
                        // Same matching as GetEmployees. The overlay below copies IsNonService but
                        // not CurrentShift.
                        var empineXtend = (from employee in empListExtend where employee.EmployeeNo.Trim().ToLower() == emp.EmployeeNo.Trim().ToLower() select emp);
                        if (empineXtend.Count() == 1)
                        {
                            Employee employee = empListExtend[empListExtend.FindIndex(s => s.EmployeeNo.Trim().ToLower() == empineXtend.ElementAt(0).EmployeeNo.Trim().ToLower())];
                            // Assign if Extend does not have maintain Shift.
                            if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                                employee.EmployeeShift = emp.EmployeeShift;
                            employee.IsForeMan = emp.IsForeMan;
                            employee.Company = emp.Company;
                            employee.IsActive = emp.IsActive;
                            employee.IsAdministrator = emp.IsAdministrator;
                            employee.MobileView = emp.MobileView;
                            employee.IsNonService = emp.IsNonService;
                            employee.ServiceCenter = emp.ServiceCenter;
                            employee.EmployeeID = emp.EmployeeID;
                            employee.CreatedBy = emp.CreatedBy;
                            employee.CreatedDate = emp.CreatedDate;
                            if (emp.EmployeeImage != null)
                            {
                                employee.EmployeeImage = emp.EmployeeImage;
                            }
                            if (emp.SelectedTheme != null)
                            {
                                employee.SelectedTheme = emp.SelectedTheme;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.EmployeeTimeZone = emp.EmployeeTimeZone;
                            }
                            if (emp.EmployeeTimeZone != null)
                            {
                                employee.RoleName = emp.RoleName;
                            }
                            if (emp.ADUser != null && emp.ADUser.Trim() != "undefined")
                            {
                                employee.ADUser = emp.ADUser;
                            }
                            employee.MappedCompaniesServiceCenters = emp.MappedCompaniesServiceCenters;
                            employee.CultureID = emp.CultureID;
                            employee.LicenseType = emp.LicenseType;

                            // TotalRecords is set only on merged entries. eXtend entries without a
                            // local match keep whatever value they had.
                            employee.TotalRecords = total;
                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return empListExtend.ToArray();
            }
            catch (Exception exception)
            {
                if (inputstring == string.Empty)
                {
                    inputstring = "Parameters" + " - company:" + company + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputstring, "", exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Lists foremen for a company from the DAL, wrapped in the standard logging keyed by
        /// employeeNo.
        /// </summary>
        public Employee[] GetAllForeman(string company, string employeeNo, string DataLanguage)
        {
            string inputString = string.Empty;
            string methodName = className + ".getEmployeeListFromeXtendFilter";
            Employee[] emplist = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    inputString = "Parameters" + " - company:" + company + Environment.NewLine + "employeeNo:" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString, "", "", "");
                }

                EmployeeDAL employee = new EmployeeDAL();
                emplist = employee.GetAllForeman(company, employeeNo, DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters" + " - company:" + company + Environment.NewLine + "employeeNo:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", exception.Message, exception.StackTrace);
                throw;
            }
            return emplist;
        }

        #endregion
    }
}
