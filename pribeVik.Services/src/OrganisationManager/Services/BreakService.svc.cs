/*
 * Exposes break lookup, deletion and saving as a WCF service that implements IBreak. Most
 * operations follow one sequence: when trace logging applies, log a start entry; validate the
 * access token; set the employee's time zone on CurrentContext; delegate to BreakManager; then log
 * an end entry. Failures are logged with the call's parameter text and rethrown. DeleteBreak is
 * the exception: it writes no log entries and turns every failure into a false result. The class
 * holds no per-request state, and the static className prefixes every method name written to the
 * log.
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
    /// PerCall creates a new instance for each request. The class keeps only the static className,
    /// so no data carries over between calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class BreakService : IBreak
    {
        /// <summary>
        /// Joined with the operation name, such as "BreakService.GetAllBreaks", to label log
        /// entries.
        /// </summary>
        private static string className = "BreakService";
        #region IBreak Members

        /// <summary>
        /// Gets the breaks.
        /// </summary>
        /// <param name="accesstoken">The access token.</param>
        /// <param name="shiftid">The shift id.</param>
        /// <param name="employee">The employee.</param>
        /// <returns>Array of Break objects</returns>
        public Break[] GetAllBreaks(string accesstoken, int shiftid, Employee employee)
        {
            string methodName = className + ".GetAllBreaks";
            // Stays empty unless tracing is on. The catch block tests for empty so it can build
            // the parameter text itself, which means the exception entry has parameter text
            // whether or not tracing was enabled.
            string methodIn = string.Empty;
            Break[] lstBreaks = null;
            try
            {
                // Both the global switch and the per-employee check must be true. Because &&
                // short-circuits, GetEmpForTraceLog is not called when logging is disabled.
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    // No separator is added, so shiftid 42 gives "Parameters - ShiftID42" followed
                    // by a newline.
                    methodIn = "Parameters - ShiftID" + shiftid.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodIn, "", "", "");
                }

                // The token check runs after the start entry, so a rejected call still leaves a
                // start entry when tracing. The UnauthorizedAccessException is then logged by this
                // method's own catch and rethrown.
                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The employee's time zone is set on the shared context before the BreakManager
                // call.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                   employee.ServiceCenter, employee.EmployeeTimeZone);

                // Whatever BreakManager returns is passed straight back to the caller.
                lstBreaks = BreakManager.GetAllBreaks(shiftid, employee);

                // The end entry is written only on the success path, since any exception skips it.
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the same parameter text that tracing would have produced, so the
                // exception entry shows which shift was requested.
                if (methodIn == string.Empty)
                {
                    methodIn = "Parameters - ShiftID" + shiftid.ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodIn, "", ex.Message, ex.StackTrace);

                // A bare throw keeps the original exception and stack trace for the caller after
                // logging.
                throw;
            }
            return lstBreaks;
        }

        /// <summary>
        /// Gets the breaks.
        /// </summary>
        /// <param name="accesstoken">The access token.</param>
        /// <param name="shiftname">The shiftname.</param>
        /// <param name="employee">The employee.</param>
        /// <returns>Array of Break objects</returns>
        public Break[] GetAllBreaksbyShift(string accesstoken, string shiftname, Employee employee)
        {
            string methodName = className + ".GetAllBreaksbyShift";
            string methodIn = string.Empty;
            Break[] lstBreaks = null;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    // Concatenated directly, so shiftname "Night" gives "Parameters -
                    // shiftnameNight" plus a newline.
                    methodIn = "Parameters - shiftname" + shiftname + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodIn, "", "", "");
                }

                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                   employee.ServiceCenter, employee.EmployeeTimeZone);

                // Looks breaks up by shift name rather than by numeric shift id.
                lstBreaks = BreakManager.GetAllBreaksbyshift(shiftname, employee);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (methodIn == string.Empty)
                {
                    // Matches the text built at the start, so the exception entry records the
                    // requested shift name.
                    methodIn = "Parameters - shiftname" + shiftname + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodIn, "", ex.Message, ex.StackTrace);

                throw;
            }
            return lstBreaks;
        }

        /// <summary>
        /// The employee supplies the token check, time zone and log identity. The lookup itself
        /// uses the separately passed servicecenter and companyname, not the employee's own Company
        /// and ServiceCenter.
        /// </summary>
        public Break[] GetAllBreaksFromeXtend(string accesstoken, int shiftid, Employee employee, string servicecenter, string companyname)
        {
            string methodName = className + ".GetAllBreaksFromeXtend";
            string methodIn = string.Empty;
            Break[] lstBreaks = null;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    // The parameter text is built from the employee number; shiftid is not
                    // included.
                    methodIn = "Parameters - shiftname" + employee.EmployeeNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodIn, "", "", "");
                }

                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                   employee.ServiceCenter, employee.EmployeeTimeZone);
                // This BreakManager overload takes shiftid with the explicit service center and
                // company, not the Employee object.
                lstBreaks = BreakManager.GetAllBreaks(shiftid, servicecenter, companyname);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (methodIn == string.Empty)
                {
                    methodIn = "Parameters - shiftname" + employee.EmployeeNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodIn, "", ex.Message, ex.StackTrace);

                throw;
            }
            return lstBreaks;
        }

        /// <summary>
        /// Deletes the break.
        /// </summary>
        /// <param name="accesstoken">The access token.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <param name="shiftid">The shift id.</param>
        /// <param name="breakid">The break id.</param>
        /// <returns>True if break deleted</returns>
        public bool DeleteBreak(string accesstoken, string employeeNo, int shiftid, int breakid)
        {
            // No trace or exception logging here. Any exception, including a failed token check,
            // is caught below and reported only as false.
            try
            {
                if (!pribeVik.Common.Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Removes the break identified by both the shift id and the break id.
                BreakManager.Delete(shiftid, breakid);
                // True means only that Delete returned without throwing.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a break by break id and company name.
        ///</summary>
        /// <param name="accesstoken">The access token.</param>
        /// <param name="breakid">breakid.</param>
        /// <param name="companyname">The company name.</param>
        /// <param name="employeeNo">The employee no.</param>
        /// <returns>True if break deleted</returns>
        public bool DeleteBreakFromeXtend(string accesstoken, int breakid, string companyname, string employeeNo)
        {
            // Takes a plain employee number rather than an Employee, so no time zone is set before
            // deleting. Unlike DeleteBreak, failures are logged and rethrown instead of being
            // returned as false.
            string methodName = className + ".DeleteBreakFromeXtend";
            string methodIn = string.Empty;
            bool lstBreaks = false;
            try
            {

                // The trace check uses the employeeNo argument directly.
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLog)
                {
                    methodIn = "Parameters - shiftname" + employeeNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodIn, "", "", "");
                }

                if (!pribeVik.Common.Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Deletes by break id within the named company; no shift id is involved.
                BreakManager.Delete(breakid, companyname);

                // Set only after Delete returns, so the method returns true only on success.
                lstBreaks = true;

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (methodIn == string.Empty)
                {
                    methodIn = "Parameters - shiftname" + employeeNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodIn, "", ex.Message, ex.StackTrace);
                lstBreaks = false;
                throw;
            }
            return lstBreaks;
        }

        /// <summary>
        /// Converts the break's times to UTC before saving, then returns the break's id.
        /// </summary>
        public int SaveBreak(string accesstoken, Break newbreak, Employee employee)
        {
            string methodName = className + ".SaveBreak";
            string methodIn = string.Empty;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    // Like the other operations, the logged parameter text carries only the
                    // employee number, not the break's contents.
                    methodIn = "Parameters - shiftname" + employee.EmployeeNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodIn, "", "", "");
                }

                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The time zone is set first, and the UTC conversions below use the same employee
                // zone data.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                        employee.ServiceCenter, employee.EmployeeTimeZone);

                // Overwrites the caller's Break in place: both BreakStart and BreakEnd are
                // replaced with their UTC values before Save receives the object.
                newbreak.BreakStart = CurrentContext.GetUtctime(newbreak.BreakStart, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                newbreak.BreakEnd = CurrentContext.GetUtctime(newbreak.BreakEnd, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The same mutated object is passed to Save and read again for the return value.
                BreakManager.Save(newbreak);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                // Reads BreakID from the same object after Save, so the value reflects whatever
                // Save left on it.
                return newbreak.BreakID;
            }
            catch (Exception ex)
            {
                if (methodIn == string.Empty)
                {
                    methodIn = "Parameters - shiftname" + employee.EmployeeNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodIn, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Unlike SaveBreak, BreakStart and BreakEnd are passed to the save without conversion to
        /// UTC. The service center and company come from the explicit arguments.
        /// </summary>
        public int SaveBreakIneXtend(string accesstoken, Break newbreak, Employee employee, string servicecenter, string companyname)
        {
            string methodName = className + ".SaveBreakIneXtend";
            string methodIn = string.Empty;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    methodIn = "Parameters - shiftname" + employee.EmployeeNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodIn, "", "", "");
                }

                if (!pribeVik.Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company,
                                                        employee.ServiceCenter, employee.EmployeeTimeZone);

                newbreak.BreakStart = newbreak.BreakStart;
                newbreak.BreakEnd = newbreak.BreakEnd;

                // This Save overload is given the service center and company directly, not the
                // employee's own values.
                BreakManager.Save(newbreak, servicecenter, companyname);
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                // Returns BreakID as read from newbreak after the save completes.
                return newbreak.BreakID;
            }
            catch (Exception ex)
            {
                // As in the other operations, the parameter text is built here when tracing was
                // off, so the exception entry always names the employee.
                if (methodIn == string.Empty)
                {
                    methodIn = "Parameters - shiftname" + employee.EmployeeNo + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodIn, "", ex.Message, ex.StackTrace);
                // Rethrown after logging, so no id is returned on failure.
                throw;
            }
        }

        #endregion IBreak Members
    }
}
