/*
 * These methods expose ShiftDAL's shift reads and writes, creating a new ShiftDAL for each call.
 * Methods that take an Employee write start and end log entries only when tracing is enabled for
 * that employee, and they always log an exception before rethrowing it. The ERP, master and save
 * methods log only exceptions, under the fixed name "employee", and the Delete methods log
 * nothing. The id-based and name-based GetShift overloads both go through GetShiftDetails. The ERP
 * overload calls the DAL directly.
 */
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManagerDAL;
using System;

namespace pribeVik.OrganisationManager
{
    /// <summary>
    /// ShiftManager is the business layer over the shift methods of ShiftDAL, for the local store
    /// and for the ERP (eXtend). Every method follows the start/end/exception trace-log pattern.
    /// </summary>
    public class ShiftManager
    {
        /// <summary>
        /// className prefixes each methodName in the log, for example "ShiftManager.GetShifts".
        /// </summary>
        private static string className = "ShiftManager";

        /// <summary>
        /// All shifts of a service centre, in the employee's local time; null when there are none.
        /// </summary>
        public static Shift[] GetShifts(string servicecenter, Employee employee)
        {
            string methodName = className + ".GetShifts";
            // inputString is filled only when trace logging is on. The catch block builds it if it
            // is still empty, so every exception entry carries the parameters.
            string inputString = string.Empty;
            try
            {
                // GetEmpForTraceLog is called only when EnableLog is true, because &&
                // short-circuits.
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    inputString = "Parameters - servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString);
                }
                // The DAL result, null included, is passed back unchanged.
                Shift[] shifts = new ShiftDAL().GetAllShifts(servicecenter, employee);
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return shifts;
            }
            catch (Exception ex)
            {
                // If trace logging already built the string, it is reused here rather than
                // rebuilt.
                if (inputString == string.Empty)
                {
                    inputString = "Parameters - servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// All shifts of a service centre and company from the ERP; null when there are none.
        /// </summary>
        public static Shift[] GetShiftsFromExtend(string servicecenter, string company)
        {
            string methodName = className + ".GetShiftsFromExtend";
            try
            {
                return new ShiftDAL().GetAllShiftsFromExtend(servicecenter, company);
            }
            catch (Exception ex)
            {
                // There is no Employee parameter here, so the entry is logged under the literal
                // "employee".
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, "Parameters - servicecenter:" + servicecenter + ", company:" + company, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The shift with this id (no name given), or null.
        /// </summary>
        public static Shift GetShift(int shiftid, string servicecenter, Employee employee)
        {
            // This overload passes the id with an empty name.
            return GetShiftDetails(shiftid, string.Empty, servicecenter, employee);
        }

        /// <summary>
        /// The shift with this name (id 0), or null.
        /// </summary>
        public static Shift GetShift(string shiftname, string servicecenter, Employee employee)
        {
            // This overload passes the name with an id of 0.
            return GetShiftDetails(0, shiftname, servicecenter, employee);
        }

        private static Shift GetShiftDetails(int shiftid, string shiftname, string servicecenter, Employee employee)
        {
            // All GetShift overloads log under the same methodName. Only the logged parameters
            // show whether the lookup went by id or by name.
            string methodName = className + ".GetShift";
            string inputString = string.Empty;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    // Each parameter goes on its own line. For example, id 5, no name and centre
                    // SC1 give "Parameters - shiftid:5", "shiftname:" and "servicecenter:SC1" on
                    // three lines.
                    inputString = "Parameters - shiftid:" + shiftid.ToString() + Environment.NewLine + "shiftname:" + shiftname + Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString);
                }
                Shift[] shifts = new ShiftDAL().GetShiftDetails(shiftid, shiftname, servicecenter, employee);
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                // Only the first shift is returned; any further matches from the DAL are dropped.
                // A null array becomes null.
                return shifts == null ? null : shifts[0];
            }
            catch (Exception ex)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters - shiftid:" + shiftid.ToString() + Environment.NewLine + "shiftname:" + shiftname + Environment.NewLine + "servicecenter:" + servicecenter;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The shift with this name from the ERP, or null.
        /// </summary>
        public static Shift GetShift(string shiftname, string servicecenter, string company, Employee employee)
        {
            // This ERP lookup shares the "ShiftManager.GetShift" log name with the local
            // overloads.
            string methodName = className + ".GetShift";
            string inputString = string.Empty;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    inputString = "Parameters - shiftname:" + shiftname + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "company:" + company;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString);
                }
                // The id is always 0 here, so the lookup goes by name, service centre and company.
                Shift[] shifts = new ShiftDAL().GetShiftDetails(0, shiftname, servicecenter, company, employee);
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return shifts == null ? null : shifts[0];
            }
            catch (Exception ex)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters - shiftname:" + shiftname + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "company:" + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The shift names of the shift master.
        /// </summary>
        public static string[] GetMasterDetails()
        {
            string methodName = className + ".GetMasterDetails";
            try
            {
                // The string array comes back from the DAL unchanged.
                return new ShiftDAL().GetMasterShifts();
            }
            catch (Exception ex)
            {
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, "Parameters - NA", "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the shift (times of day, in the time the caller has converted them to) and sets
        /// its ShiftID to the id the store gives back.
        /// </summary>
        public static void SaveShift(Shift shift)
        {
            string methodName = className + ".SaveShift";
            try
            {
                // TimeOfDay drops the date part, so a ShiftStart at 08:30 on any day is stored as
                // 08:30:00. The caller's object gets whatever id InsertShift returns.
                shift.ShiftID = new ShiftDAL().InsertShift(shift.ShiftID, shift.ShiftName, shift.ShiftStart.TimeOfDay, shift.ShiftEnd.TimeOfDay, shift.ServiceCentername);
            }
            catch (Exception ex)
            {
                // If the DAL throws, the assignment never happens, so the logged ShiftID is the
                // value from before the call.
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, "Parameters - ShiftID:" + shift.ShiftID.ToString() + ", ShiftName:" + shift.ShiftName, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the shift in the ERP.
        /// </summary>
        public static void SaveShiftInExtend(Shift shift, string servicecenter, string company)
        {
            string methodName = className + ".SaveShiftInExtend";
            try
            {
                // No id comes back and the shift object is left unchanged. The service centre
                // comes from the parameter, not from shift.ServiceCentername.
                new ShiftDAL().UpdateShiftInExtend(shift.ShiftName, shift.ShiftStart.TimeOfDay, shift.ShiftEnd.TimeOfDay, servicecenter, company);
            }
            catch (Exception ex)
            {
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, "Parameters - ShiftName:" + shift.ShiftName + ", servicecenter:" + servicecenter + ", company:" + company, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Deletes the shift with this id.
        /// </summary>
        public static void Delete(int shiftid)
        {
            // There is no logging and no catch here; any exception goes straight to the caller.
            new ShiftDAL().DeleteShift(shiftid);
        }

        /// <summary>
        /// Deletes the shift with this name from the ERP.
        /// </summary>
        public static void Delete(string shiftname, string servicecenter, string companyname)
        {
            // The ERP delete has no logging either; its failures reach the caller unlogged.
            new ShiftDAL().DeleteShift(shiftname, servicecenter, companyname);
        }
    }
}
