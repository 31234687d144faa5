using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManagerDAL;
using System;
using Break = pribeVik.OrganisationManager.DataContracts.Break;

namespace pribeVik.OrganisationManager
{
    /// <summary>
    /// BreakManager is the business layer over the break methods of ShiftDAL, for the local store
    /// and for the ERP (eXtend). Every method follows the start/end/exception trace-log pattern.
    /// </summary>
    public class BreakManager
    {
        private static string className = "BreakManager";

        /// <summary>
        /// The breaks of a shift, in the employee's local time; null when there are none.
        /// </summary>
        public static Break[] GetAllBreaks(int shiftid, Employee employee)
        {
            string methodName = className + ".GetAllBreaks";
            string inputString = string.Empty;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    inputString = "Parameters - shiftid:" + shiftid.ToString();
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString);
                }
                Break[] breaks = new ShiftDAL().GetAllBreaks(shiftid, employee);
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return breaks;
            }
            catch (Exception ex)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters - shiftid:" + shiftid.ToString();
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The breaks of the shift with this name in the employee's service centre; null when
        /// there are none.
        /// </summary>
        public static Break[] GetAllBreaksbyshift(string shiftname, Employee employee)
        {
            string methodName = className + ".GetAllBreaksbyshift";
            string inputString = string.Empty;
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceLog)
                {
                    inputString = "Parameters - shiftname:" + shiftname;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputString);
                }
                Break[] breaks = new ShiftDAL().GetAllBreaksByShift(shiftname, employee);
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return breaks;
            }
            catch (Exception ex)
            {
                if (inputString == string.Empty)
                {
                    inputString = "Parameters - shiftname:" + shiftname;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputString, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The breaks of a shift from the ERP; null when there are none.
        /// </summary>
        public static Break[] GetAllBreaks(int shiftid, string servicecenter, string companyname)
        {
            return new ShiftDAL().GetAllBreaks(shiftid, servicecenter, companyname);
        }

        /// <summary>
        /// Saves the break and sets its BreakID to the id the store gives back.
        /// </summary>
        public static void Save(Break newbreak)
        {
            newbreak.BreakID = new ShiftDAL().InsertBreak(newbreak.BreakID, newbreak.ShiftID, newbreak.BreakName, newbreak.BreakStart.TimeOfDay,
                newbreak.BreakEnd.TimeOfDay, newbreak.BreakTyp, newbreak.BreakDuration);
        }

        /// <summary>
        /// Saves the break in the ERP and sets its BreakID to the id the ERP gives back.
        /// </summary>
        public static void Save(Break newbreak, string servicecenter, string companyname)
        {
            newbreak.BreakID = new ShiftDAL().InsertBreakIneXtend(newbreak.BreakID, newbreak.ShiftID, newbreak.BreakName, newbreak.BreakStart.TimeOfDay,
                newbreak.BreakEnd.TimeOfDay, servicecenter, companyname, newbreak.BreakTyp, newbreak.BreakDuration);
        }

        /// <summary>
        /// Deletes a break of a shift.
        /// </summary>
        public static void Delete(int shiftid, int breakid)
        {
            new ShiftDAL().DeleteBreak(shiftid, breakid);
        }

        /// <summary>
        /// Deletes a break from the ERP.
        /// </summary>
        public static void Delete(int breakid, string companyname)
        {
            new ShiftDAL().DeleteBreak(breakid, companyname);
        }
    }
}
