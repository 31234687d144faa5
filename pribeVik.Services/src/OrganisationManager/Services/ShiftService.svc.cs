/*
 * Exposes shift lookup, deletion and saving as a WCF service, handing the actual work to the
 * static ShiftManager. Most methods follow one sequence: decide whether this employee is traced,
 * write a start log entry, check the access token, set the employee's time zone on CurrentContext,
 * call ShiftManager, then write an end log entry. When anything in that sequence throws, the
 * exception is logged with its parameters and rethrown to the caller. The two delete methods
 * differ: they skip logging and the time zone step, and they turn any failure into a false result.
 * GetMasterShifts checks the token and rethrows failures without logging.
 */
using pribeVik.Common;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManager.ServiceContract;
using pribeVik.Settings;
using System;
using System.ServiceModel;

namespace pribeVik.OrganisationManager.Services
{
    /// <summary>
    /// PerCall instancing creates a new ShiftService object for every incoming call, so nothing is
    /// kept between calls on the instance; the static className is the only field and it never
    /// changes.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class ShiftService : IShift
    {
        /// <summary>
        /// Used as the prefix for each method's log name, so log entries read like
        /// "ShiftService.GetShifts".
        /// </summary>
        private static string className = "ShiftService";

        #region ShiftScreen

        /// <summary>
        /// Returns the shifts that ShiftManager finds for the given service center and employee.
        /// Tracing, token check and time zone setup happen before the lookup, in that order.
        /// </summary>
        public Shift[] GetShifts(string accesstoken, string servicecenter, Employee employee)
        {
            string methodName = className + ".GetShifts";
            // paraString stays empty unless the start log was written. The catch block relies on
            // that empty value to know whether it still has to build the parameter text.
            string paraString = string.Empty;
            Shift[] objShiftList = null;
            try
            {
                // Tracing needs both the global switch and the per-employee check to be true.
                // Because && short-circuits, GetEmpForTraceLog is not called at all when
                // LoggingConstants.EnableLog is false.
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                // The token check comes after the start log, so a traced employee gets a start
                // entry even when authorization fails. The UnauthorizedAccessException then goes
                // through the catch below, where it is logged and rethrown.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The employee's own company, service center and time zone are registered before
                // the ShiftManager call, so the context is already in place when the lookup runs.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The servicecenter argument goes to the manager separately from
                // employee.ServiceCenter, which was only used for the time zone setup above. The
                // two values can differ.
                objShiftList = ShiftManager.GetShifts(servicecenter, employee);
                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exception logging does not depend on isEmployeeTrace. When tracing was off, the
                // parameter text is built here so the exception entry still records what was
                // requested.
                if (paraString == string.Empty)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see the manager's or the token check's error unchanged.
                throw;
            }
            // Whatever ShiftManager returned is passed back as it is, null included.
            return objShiftList;
        }

        /// <summary>
        /// Looks up shifts by an explicit service center and company. The employee is used only for
        /// tracing, the token check and the time zone context.
        /// </summary>
        public Shift[] GetShiftsFromExtend(string accesstoken, string servicecenter, Employee employee, string company)
        {
            string methodName = className + ".GetShiftsFromExtend";
            string paraString = string.Empty;
            Shift[] objShiftList = null;
            try
            {
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    // The two parameters go on separate lines of the log text, joined by
                    // Environment.NewLine.
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "company:" + company;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // Only servicecenter and company reach the manager here, unlike GetShifts, which
                // also passes the employee.
                objShiftList = ShiftManager.GetShiftsFromExtend(servicecenter, company);
                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paraString == string.Empty)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "company:" + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return objShiftList;
        }

        /// <summary>
        /// Deletes a shift by its numeric id. There is no tracing, no logging and no time zone
        /// step. A rejected token and any exception from ShiftManager.Delete both end in the catch
        /// and return false, so the caller cannot tell an authorization failure from a failed
        /// delete.
        /// </summary>
        public bool DeleteShift(string accesstoken, string employeeNo, int shiftid)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                ShiftManager.Delete(shiftid);
                // True means only that Delete returned without throwing.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes a shift identified by name, service center and company instead of by id. The
        /// method signature takes servicecenter before shiftname, but the manager call receives
        /// shiftname first. Failures are swallowed into false, the same way as in DeleteShift.
        /// </summary>
        public bool DeleteShiftFromeXtend(string accesstoken, string employeeNo, string servicecenter,string shiftname,string companyname)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                ShiftManager.Delete(shiftname,servicecenter,companyname);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Fetches one shift by id within a service center. The id is written into the log text
        /// with ToString so it appears next to the service center.
        /// </summary>
        public Shift GetShiftByID(string accesstoken, int shiftid,string servicecenter,Employee employee)
        {
            string methodName = className + ".GetShiftByID";
            string paraString = string.Empty;
            Shift objShift = null;
            try
            {
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "shiftid:" + shiftid.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // This overload of ShiftManager.GetShift takes the id, the service center and the
                // whole employee object.
                objShift = ShiftManager.GetShift(shiftid, servicecenter,employee);
                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paraString == string.Empty)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "shiftid:" + shiftid.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return objShift;
        }

        /// <summary>
        /// Fetches one shift by name within a service center. The flow is the same as GetShiftByID,
        /// but it calls the name-based overload of ShiftManager.GetShift.
        /// </summary>
        public Shift GetShiftByName(string accesstoken, string shftname,string servicecenter, Employee employee)
        {
            string methodName = className + ".GetShiftByName";
            string paraString = string.Empty;
            Shift objShift = null;
            try
            {
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter +Environment.NewLine+
                        "shftname:" + shftname;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The name is passed as received; no trimming or case handling happens before the
                // lookup.
                objShift = ShiftManager.GetShift(shftname,servicecenter, employee);

                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paraString == string.Empty)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "shftname:" + shftname;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return objShift;
        }
        /// <summary>
        /// Fetches a shift by name, service center and an explicit company. The company reaches
        /// ShiftManager, but it is not part of the logged parameter text, which records only the
        /// service center and the shift name.
        /// </summary>
        public Shift GetShiftByNameFromeXtend(string accesstoken, string shftname, string servicecenter, Employee employee,string company)
        {
            string methodName = className + ".GetShiftByNameFromeXtend";
            string paraString = string.Empty;
            Shift objShift = null;
            try
            {
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "shftname:" + shftname;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // This overload receives the company between the service center and the employee.
                objShift = ShiftManager.GetShift(shftname, servicecenter,company,employee);

                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paraString == string.Empty)
                {
                    paraString = "Parameters - servicecenter:" + servicecenter + Environment.NewLine +
                        "shftname:" + shftname;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return objShift;
        }
        /// <summary>
        /// Returns the master shift entries as strings after a token check. There is no tracing or
        /// time zone step. The catch rethrows every exception untouched, so an authorization
        /// failure reaches the caller as UnauthorizedAccessException instead of becoming false as
        /// in the delete methods.
        /// </summary>
        public string[] GetMasterShifts(string accesstoken, string employeeNo)
        {
            try
            {
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                return ShiftManager.GetMasterDetails();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion ShiftScreen
        #region CRUD
        /// <summary>
        /// Saves a shift and returns its ShiftID as it stands after ShiftManager.SaveShift has run.
        /// Before saving, ShiftStart and ShiftEnd on the caller's shift object are replaced with
        /// the values from CurrentContext.GetUtctime, so the object passed in is changed in place.
        /// </summary>
        public int SaveShift(string accesstoken, Shift shift, Employee employee)
        {
            string methodName = className + ".SaveShift";
            string paraString = string.Empty;
            int intShiftID;
            try
            {
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    // Only the incoming ShiftID is logged. The shift's times and other fields are
                    // not recorded.
                    paraString = "Parameters -ShiftID:" + shift.ShiftID.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // The conversion runs after SetEmployeeTimeZone and uses the same employee number,
                // company, service center and time zone for both start and end.
                shift.ShiftStart = CurrentContext.GetUtctime(shift.ShiftStart, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                shift.ShiftEnd = CurrentContext.GetUtctime(shift.ShiftEnd, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                ShiftManager.SaveShift(shift);
                // The id is read after the save, so it reflects any value ShiftManager wrote back
                // into the shift object.
                intShiftID = shift.ShiftID;
                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paraString == string.Empty)
                {
                    paraString = "Parameters -ShiftID:" + shift.ShiftID.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return intShiftID;
        }
        /// <summary>
        /// Saves a shift for an explicit service center and company. Unlike SaveShift, it passes
        /// ShiftStart and ShiftEnd to the manager without the GetUtctime conversion. The employee
        /// still drives tracing, the token check and the time zone context.
        /// </summary>
        public int SaveShiftInExtend(string accesstoken, Shift shift, Employee employee,string servicecenter,string company)
        {
            string methodName = className + ".SaveShiftInExtend";
            string paraString = string.Empty;
            int intShiftID;
            try
            {
                bool isEmployeeTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmployeeTrace)
                {
                    paraString = "Parameters -ShiftID:" + shift.ShiftID.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraString, string.Empty, string.Empty, string.Empty);
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                shift.ShiftStart = shift.ShiftStart;
                shift.ShiftEnd = shift.ShiftEnd;

                // The servicecenter and company arguments are passed to the manager, not the
                // employee's own values.
                ShiftManager.SaveShiftInExtend(shift, servicecenter,company);
                // As in SaveShift, the returned id is whatever the shift holds after the manager
                // call.
                intShiftID = shift.ShiftID;
                if (isEmployeeTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (paraString == string.Empty)
                {
                    paraString = "Parameters -ShiftID:" + shift.ShiftID.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return intShiftID;
        }
        #endregion
    }
}
