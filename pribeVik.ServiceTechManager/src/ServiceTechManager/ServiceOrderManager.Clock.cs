/*
 * Records employee clock-in and clock-out as a generic task on a clock service order that is built
 * by CreateClockInOutOrder and looked up by ServiceSettings.ClockInOutSegmentID. ClockIn creates
 * and starts that task, and ClockOut finds the open task again, ends it and, for service
 * employees, saves idle records. The two lookup methods search every mapped company and service
 * center pair for an open clock task, and the manual path validates an interval and then creates,
 * starts and ends a task in one call. The Employee fields ClockInTime, ClockInServiceCenter and
 * ClockInCompany are written here and read by later calls. Each method logs start and end only
 * when tracing is on, and always logs exceptions before rethrowing.
 */
#region Namespaces
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using System.Collections;
using System.Net.Mail;
#endregion

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        #region Public Methods

        #region Clock Management
        /// <summary>
        /// Builds the clock order for the given service center and company at startTime, creates
        /// its task through a fresh instance and starts it. The employee's clock-in fields are
        /// assigned only after StartTask returns, so a failure in StartTask leaves the employee
        /// unmarked.
        /// </summary>
        public static void ClockIn(Employee currentuser, string company, string appServicecenter, DateTime startTime)
        {
            string methodName = className + ".ClockIn";
            string inputParam = string.Empty;
            try
            {
                // Tracing needs both the global log switch and a per-employee selection; the &&
                // skips the per-employee lookup when logging is off.
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);

                if (trace)
                {
                    inputParam = "Parameters - employeeno:" + currentuser.EmployeeNo + Environment.NewLine +
                                 "companyName:" + company + Environment.NewLine +
                                 "applicationCenterName:" + appServicecenter + Environment.NewLine +
                                 "startTime:" + startTime.ToString() + Environment.NewLine +
                                 "employeeTimezone:" + currentuser.EmployeeTimeZone;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                //Execution Flow
                int createDuplStatus = 0;
                // ClockOut and both lookup methods rebuild this order through the same helper and
                // search by its ServiceOrderNo and ServiceOrderSegmentNo. The service center and
                // company passed here therefore decide where the open task can be found later.
                ServiceOrder objInOutOrder = CreateClockInOutOrder(appServicecenter, company, startTime, currentuser.IsNonService, currentuser.EmployeeNo);
                ServiceOrderManager manager = new ServiceOrderManager();
               
                Task objClockInOutTask = manager.CreateClockInTask(appServicecenter, objInOutOrder, company, currentuser.IsNonService, currentuser.EmployeeNo);
                // A live clock-in has no end yet, so the fixed 1970 DateTime fills the end-time
                // slot that the manual path fills with a real end time.
                manager.StartTask(currentuser, objClockInOutTask, startTime, new DateTime(1970, 1, 1), objInOutOrder, company, createDuplStatus, false, false);
                // Read back from the task instead of copying startTime, so the employee holds
                // whatever start value the task carries after StartTask.
                currentuser.ClockInTime = objClockInOutTask.TaskStart;
                currentuser.ClockInServiceCenter = appServicecenter;
                currentuser.ClockInCompany = company;

                if (trace)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // inputParam is still empty when tracing was off. It is built here so that every
                // exception log carries the call's parameters.
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - employeeno:" + currentuser.EmployeeNo + Environment.NewLine +
                                 "companyName:" + company + Environment.NewLine +
                                 "applicationCenterName:" + appServicecenter + Environment.NewLine +
                                 "startTime:" + startTime.ToString() + Environment.NewLine +
                                 "employeeTimezone:" + currentuser.EmployeeTimeZone;
                }

                // Every exception is logged whatever the trace setting, and the bare throw keeps
                // the original stack trace for the caller.
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Rebuilds the clock order at endTime and looks up the employee's open clock task. If one
        /// is found, it is ended, ClockInTime is reset, and for service employees the idle records
        /// covering the shift are saved. If no open task exists, nothing is ended and no error is
        /// raised.
        /// </summary>
        public static void ClockOut(string outfrom, Employee currentuser, string company, string appServicecenter, string computername,
            DateTime endTime, string MealIdleServiceCenter, string createdBy)
        {
            string methodName = className + ".ClockOut";
            string inputParam = string.Empty;
            try
            {
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentuser.EmployeeNo);
                if (trace)
                {
                    inputParam = "Parameters - outfrom:" + outfrom + Environment.NewLine +
                                 "currentuser:" + currentuser.EmployeeNo + Environment.NewLine +
                                 "company:" + company + Environment.NewLine +
                                 "appServicecenter:" + appServicecenter + Environment.NewLine +
                                 "computername:" + computername + Environment.NewLine +
                                 "endTime:" + endTime.ToString() + Environment.NewLine +
                                 "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine +
                                 "employeeTimezone:" + currentuser.EmployeeTimeZone;
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                ServiceOrder objInOutOrder = CreateClockInOutOrder(appServicecenter, company, endTime, currentuser.IsNonService, currentuser.EmployeeNo);
                // Finds the open clock task by order number, segment number and the clock segment
                // ID, scoped to this company and service center.
                Task objClockInOutTask = TaskManager.GetGenericTask(currentuser, objInOutOrder.ServiceOrderNo, objInOutOrder.ServiceOrderSegmentNo, ServiceSettings.ClockInOutSegmentID, company, appServicecenter);
                ServiceOrderManager manager = new ServiceOrderManager();
                // A null result means the employee has no open clock task for this company and
                // service center. The method then only writes its end log.
                if (objClockInOutTask != null)
                {
                    // Passes the service center where the employee clocked in, set earlier by
                    // ClockIn or a lookup method, alongside the current appServicecenter. outfrom
                    // is forwarded as the final argument.
                    manager.EndTask(currentuser, objClockInOutTask, endTime, objInOutOrder, company, appServicecenter, computername, currentuser.ClockInServiceCenter, createdBy, null, -1, "0", outfrom);
                    // Captured before the reset below because SaveIdleTaskList needs the start of
                    // the shift being closed.
                    DateTime currentClockInTime = currentuser.ClockInTime;
                    // Resets ClockInTime to the same placeholder date that GetCurrentClockInTime
                    // returns when the employee is not clocked in. Convert.ToDateTime parses this
                    // string according to the current culture.
                    currentuser.ClockInTime = Convert.ToDateTime("1/1/1900");
                    //Updating the IDL task if any
                    if (!currentuser.IsNonService)
                    {
                        // Idle records are saved only for service employees, covering the period
                        // from the captured clock-in time.
                        SaveIdleTaskList(currentuser, outfrom, company, appServicecenter, computername, currentClockInTime, createdBy);
                    }
                }

                if (trace)
                {
                    LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - outfrom:" + outfrom + Environment.NewLine +
                                 "currentuser:" + currentuser.EmployeeNo + Environment.NewLine +
                                 "company:" + company + Environment.NewLine +
                                 "appServicecenter:" + appServicecenter + Environment.NewLine +
                                 "computername:" + computername + Environment.NewLine +
                                 "endTime:" + endTime.ToString() + Environment.NewLine +
                                 "MealIdleServiceCenter:" + MealIdleServiceCenter + Environment.NewLine +
                                 "employeeTimezone:" + currentuser.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(currentuser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Searches the employee's mapped company and service center pairs for an open clock task
        /// and returns the start of the first one found. It also records the task's service center
        /// and company on the employee. If nothing is found, it returns a 1900 placeholder date.
        /// </summary>
        public static DateTime GetCurrentClockInTime(string companyName, Employee employee, string applicationServiceCenter, DateTime startTime)
        {
            string methodName = className + ".GetCurrentClockInTime";
            string inputParam = string.Empty;
            try
            {
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                if (trace)
                {
                    inputParam = "Parameters - companyName:" + companyName + Environment.NewLine +
                                 "employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                 "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                                 "startTime:" + startTime.ToString() + Environment.NewLine +
                                 "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                //Execution Flow

                Task task = null;
                string activeCompany = string.Empty;

                // A null or empty mapping skips the search entirely, and control falls through to
                // the placeholder return after the try block.
                if (employee.MappedCompaniesServiceCenters != null && employee.MappedCompaniesServiceCenters.Count > 0)
                {
                    //launch using currently selected company
                    foreach (var companyServiceCenter in employee.MappedCompaniesServiceCenters.Select(mCompanies => new { Company = mCompanies.Company, ExtendServiceCenter = mCompanies.ExtendServiceCenter }).Distinct())
                    {
                        // Distinct compares the anonymous pairs by value. For example, a mapping
                        // of (A,X), (A,X), (B,Y) queries (A,X) once and then (B,Y), stopping at
                        // the first pair that has an open task, so mapping order decides which
                        // company wins.
                        ServiceOrder inOutOrder = CreateClockInOutOrder(companyServiceCenter.ExtendServiceCenter, companyServiceCenter.Company, startTime, employee.IsNonService, employee.EmployeeNo);
                        task = TaskManager.GetGenericTask(employee, inOutOrder.ServiceOrderNo, inOutOrder.ServiceOrderSegmentNo, ServiceSettings.ClockInOutSegmentID, companyServiceCenter.Company, companyServiceCenter.ExtendServiceCenter);
                        if (task != null)
                        {
                            activeCompany = companyServiceCenter.Company;
                            // The employee receives the service center where the task was actually
                            // started, which need not equal the ExtendServiceCenter used for the
                            // lookup.
                            employee.ClockInServiceCenter = task.TaskStartedServiceCenter;
                            employee.ClockInCompany = activeCompany;

                            if (trace)
                            {
                                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                            }
                            return task.TaskStart;
                        }
                    }
                    // The loop returns on any hit, so task here holds the last lookup's null
                    // result. This branch is therefore taken whenever the mapping is non-empty and
                    // no pair had an open task.
                    if (task == null)
                    {//not clocked in for any mapped company

                        if (trace)
                        {
                            LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                        }
                        return Convert.ToDateTime("1/1/1900");
                    }
                }
                if (trace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - companyName:" + companyName + Environment.NewLine +
                                 "employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                 "applicationServiceCenter:" + applicationServiceCenter  + Environment.NewLine +
                                 "startTime:" + startTime.ToString() + Environment.NewLine +
                                 "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw;
            }
            // Reached only when the employee has no mapped company and service center pairs.
            return Convert.ToDateTime("1/1/1900");
        }


        /// <summary>
        /// Loads one calendar day of clock-in and clock-out records for the employee in the given
        /// company. The stored start and end times are converted to the employee's local time.
        /// </summary>
        public static List<ClockInOut> GetEmployeeClockInOutTimes(Employee employee, DateTime date, string companyName)
        {
            string methodName = className + ".GetEmployeeClockInOutTimes";
            string inputParam = string.Empty;
            try
            {
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                if (trace)
                {
                    inputParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                 "date:" + date.ToString() + Environment.NewLine +
                                 "companyName:" + companyName + Environment.NewLine +
                                 "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                //Execution Flow

                ServiceOrderDAL soDAL = new ServiceOrderDAL();
                // The window runs from midnight to 23:59:59 of the given day. For example, a date
                // of 14:30 queries 00:00:00 through 23:59:59 of that same day, because the time
                // part is dropped first.
                DataSet ds = soDAL.GetEmployeeClockInOutTimes(employee, date.Date, date.Date.AddHours(23).AddMinutes(59).AddSeconds(59), companyName);
                ClockInOut clockInOut = new ClockInOut();
                List<ClockInOut> clockInOuts = new List<ClockInOut>();
                // Only the first result table is read. A null StartTime or EndTime in a row makes
                // Convert.ToDateTime throw, and that exception lands in the catch.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The conversion uses the employee's own company, service center and time
                    // zone, not the row's ServiceCenter column.
                    clockInOut.ClockIn = CurrentContext.GetLocaltime(Convert.ToDateTime(dr["StartTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                    clockInOut.ClockOut = CurrentContext.GetLocaltime(Convert.ToDateTime(dr["EndTime"]), employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                    clockInOut.IsApproved = Convert.ToBoolean(dr["IsApproved"]);
                    // Trim strips padding from the database value so that it compares equal to
                    // service center codes elsewhere.
                    clockInOut.ServiceCenter = dr["ServiceCenter"].ToString().Trim();
                    // Company is taken from the argument rather than from the row.
                    clockInOut.Company = companyName;
                    clockInOuts.Add(clockInOut);
                }

                if (trace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return clockInOuts;
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                 "date:" + date.ToString() + Environment.NewLine +
                                 "companyName:" + companyName + Environment.NewLine +
                                 "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Runs the same first-match search as GetCurrentClockInTime and updates the employee the
        /// same way. It returns the clock order paired with its open task, or null when no mapped
        /// pair has one.
        /// </summary>
        public static SegmentTask GetCurrentClockInDetails(Employee employee, string companyName, string applicationServiceCenter, DateTime startTime)
        {
            string methodName = className + ".GetCurrentClockInDetails";
            string inputParam = string.Empty;
            try
            {
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                if (trace)
                {
                    inputParam = "Parameters - employee:" + employee.EmployeeNo + Environment.NewLine +
                                 "company:" + companyName + Environment.NewLine +
                                 "appServicecenter:" + applicationServiceCenter + Environment.NewLine +
                                 "endTime:" + startTime.ToString() + Environment.NewLine +
                                 "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                //Execution Flow

                Task task = null;
                string activeCompany = string.Empty;

                // Unlike GetCurrentClockInTime, there is no guard around the mapping here, so an
                // empty mapping simply skips the loop and yields null.
                foreach (var companyServiceCenter in employee.MappedCompaniesServiceCenters.Select(mCompanies => new { Company = mCompanies.Company, ExtendServiceCenter = mCompanies.ExtendServiceCenter }).Distinct())
                {
                    ServiceOrder inOutOrder = CreateClockInOutOrder(companyServiceCenter.ExtendServiceCenter, companyServiceCenter.Company, startTime, employee.IsNonService, employee.EmployeeNo);
                    task = TaskManager.GetGenericTask(employee, inOutOrder.ServiceOrderNo, inOutOrder.ServiceOrderSegmentNo, ServiceSettings.ClockInOutSegmentID, companyServiceCenter.Company, companyServiceCenter.ExtendServiceCenter);

                    if (task != null)
                    {                       
                        // A SegmentTask is built only on a hit, so callers receive either a fully
                        // populated order and task pair or null.
                        SegmentTask segmentTask = new SegmentTask();

                        activeCompany = companyServiceCenter.Company;
                        employee.ClockInServiceCenter = task.TaskStartedServiceCenter;
                        employee.ClockInCompany = activeCompany;
                        segmentTask.ServiceOrder = inOutOrder;
                        segmentTask.Task = task;

                        if (trace)
                        {
                            LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                        }
                        return segmentTask;
                    }
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - employee:" + employee.EmployeeNo + Environment.NewLine +
                                 "company:" + companyName + Environment.NewLine +
                                 "appServicecenter:" + applicationServiceCenter + Environment.NewLine +
                                 "endTime:" + startTime.ToString() + Environment.NewLine +
                                 "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Reached when no mapped pair has an open clock task, so callers must handle a null
            // result.
            return null;
        }

        /// <summary>
        /// This function will create the clock in tasks manually
        /// </summary>
        public static void CreateClockInOutTaskManual(Employee objEmployee, DateTime startTime, DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy)
        {
            // Records a finished clock interval after the fact. It first rejects overlap with a
            // live clock-in, then picks the service center for idle records from a containing
            // shift, then rejects an existing labor record in the same time frame. It then
            // creates, starts and ends the task and saves idle records. Known failures from later
            // steps trigger a rollback delete in the catch.
            string methodName = className + ".CreateClockInOutTaskManual";
            string inputParam = string.Empty;
            // Holds the last stage reached, either Clock_Out or Save_Idle_Records. The catch
            // appends it to the BDEFailed_ reason, and it stays empty if the failure came before
            // EndTask.
            string outputParam = string.Empty;
            int createdDuplStatus = 0;

            // Declared outside the try so the catch can roll back whatever order and task were
            // created. Both are still null if the failure happened before creation.
            ServiceOrder objClockInOutOrder = null;
            Task objClockInOutTask = null;

            try
            {
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo);

                if (trace)
                {
                    inputParam = "Parameters - EmployeeNo:" + objEmployee.EmployeeNo + Environment.NewLine +
                                 "startTime:" + startTime.ToString() + Environment.NewLine +
                                 "endTime:" + endTime.ToString() + Environment.NewLine +
                                 "addedFrom:" + addedFrom + Environment.NewLine +
                                 "servicecenter:" + servicecenter + Environment.NewLine +
                                 "companyName:" + companyName + Environment.NewLine +
                                 "computerName:" + computerName + Environment.NewLine;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                //Execution Flow

                List<ClockInOut> clockInOuts = new List<ClockInOut>();
                // validate whether the clockedIn/clockedOut time is overlapping with an existing clocked time
                clockInOuts = GetEmployeeClockInOutTimes(objEmployee, startTime.Date, objEmployee.Company).ToList();
                // Stays empty unless an unapproved shift fully contains the interval, and is
                // passed to SaveIdleTaskList as the service center.
                string mealIdleServiceCenter = "";
                // While the employee is clocked in, an interval whose start or end falls between
                // ClockInTime and the current local time is rejected. For example, with a clock-in
                // at 08:00 and a local time of 12:00, a manual interval of 10:00 to 14:00 throws
                // because 10:00 lies in that range.
                if (objEmployee.IsClockedIn)
                {
                    DateTime currDate = CurrentContext.GetLocaltime(DateTime.UtcNow, objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone);
                    if ((startTime >= objEmployee.ClockInTime && startTime <= currDate) ||
                        (endTime >= objEmployee.ClockInTime && endTime <= currDate))
                    {
                        throw new Exception("CURRENTLYCLOCKEDIN");
                    }
                    // Adds the live shift to the list as an unapproved entry that ends at the
                    // current local time, alongside the day's stored records.
                    clockInOuts.Add(new ClockInOut
                    {
                        ClockIn = objEmployee.ClockInTime,
                        ClockOut = CurrentContext.GetLocaltime(DateTime.UtcNow, objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone),
                        IsApproved = false,
                        ServiceCenter = objEmployee.ClockInServiceCenter
                    });
                }

                // Keeps unapproved shifts that fully enclose the interval. For example, an
                // unapproved shift from 08:00 to 17:00 matches a 09:00 to 10:00 entry, while an
                // approved shift with the same times does not.
                IEnumerable<ClockInOut> currentClockInShiftTime = clockInOuts.Where(clock => clock.ClockIn <= startTime &&
                                                                    clock.ClockOut >= endTime && !clock.IsApproved);

                if (currentClockInShiftTime.Count() > 0)
                {
                    //Checking MealIdleServiceCenter setting
                    //if 1, then the idle records will have the clock in service center
                    //otherwise the idle records will have the employee's mapped service center
                    if (ApplicationParameters.Instance.CompanySettings[companyName].MealIdleServiceCenter.Trim() == "1")
                    {
                        // Takes the first enclosing shift in list order, where stored records come
                        // before the live-shift entry added above.
                        mealIdleServiceCenter = currentClockInShiftTime.ToList()[0].ServiceCenter;
                    }
                    else
                    {
                        // Filters the mapping by the employee's own Company rather than by the
                        // companyName argument, and keeps the first distinct ExtendServiceCenter.
                        var mappedCompanyList = objEmployee.MappedCompaniesServiceCenters.Where(extendSC => extendSC.Company == objEmployee.Company).Select(extendSC => new { ExtendServiceCenter = extendSC.ExtendServiceCenter }).Distinct();
                        // When the employee has no mapping for its company, the code falls back to
                        // the employee's own ExtendServiceCenter.
                        if (mappedCompanyList != null && mappedCompanyList.FirstOrDefault() != null)
                        {
                            mealIdleServiceCenter = mappedCompanyList.First().ExtendServiceCenter;
                        }
                        else
                        {
                            mealIdleServiceCenter = objEmployee.ExtendServiceCenter;
                        }
                    }
                }

                // Checks for existing labor time records of the clock segment in the same time
                // frame. Only a result of exactly 1 is treated as a clash, and any other value
                // lets creation proceed.
                int labortimerecordsMatch = LaborTimeRecordManager.GetMatchingLaborTimeRecords(startTime, endTime, -1, objEmployee,
                               ServiceSettings.ClockInOutSegmentID, objEmployee.Company, 0);
                if (labortimerecordsMatch == 1)
                {
                    throw new Exception("RECORDWITHTIMEFRAMEEXISTS");
                }

                // The order and task use the servicecenter argument, while the idle records below
                // use mealIdleServiceCenter.
                objClockInOutOrder = CreateClockInOutOrder(servicecenter, companyName, startTime, objEmployee.IsNonService, objEmployee.EmployeeNo);
                //Instantiating manager class to create service tasks
                ServiceOrderManager manager = new ServiceOrderManager() { Source = addedFrom };
                // Source is set on this instance before any task call, so each create, start and
                // end step runs with the caller's addedFrom value.
                objClockInOutTask = manager.CreateClockInTask(servicecenter, objClockInOutOrder, companyName, objEmployee.IsNonService, objEmployee.EmployeeNo);
                // Unlike ClockIn, the real endTime is passed to StartTask because the interval is
                // already complete.
                manager.StartTask(objEmployee, objClockInOutTask, startTime, endTime, objClockInOutOrder, companyName, createdDuplStatus, false, false);

                // The stage marker is set before each step so that a rollback reason names the
                // step that was reached when the failure occurred.
                outputParam = "Clock_Out";
                // The servicecenter argument fills both service center slots, and an empty string
                // is passed where ClockOut passes outfrom.
                manager.EndTask(objEmployee, objClockInOutTask, endTime, objClockInOutOrder, companyName, servicecenter, computerName, servicecenter, createdBy, null, -1, "0", "");

                //Updating the IDL task if any
                if (!objEmployee.IsNonService)
                {
                    outputParam = "Save_Idle_Records";
                    // Idle records start from the manual startTime and use the service center
                    // chosen from the enclosing shift, which may be empty.
                    SaveIdleTaskList(objEmployee, addedFrom, companyName, mealIdleServiceCenter, computerName, startTime, createdBy);
                }

                if (trace)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - EmployeeNo:" + objEmployee.EmployeeNo + Environment.NewLine +
                                 "startTime:" + startTime.ToString() + Environment.NewLine +
                                 "endTime:" + endTime.ToString() + Environment.NewLine +
                                 "addedFrom:" + addedFrom + Environment.NewLine +
                                 "servicecenter:" + servicecenter + Environment.NewLine +
                                 "companyName:" + companyName + Environment.NewLine +
                                 "computerName:" + computerName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                // On this error, ManageTask is called with the delete_bdefailed action and a
                // BDEFailed_ reason plus the stage reached. Parts not yet created are replaced by
                // empty strings, zeros or the fixed 1970 start.
                if (ex.Message == "GenericBDEError")
                {
                    ServiceOrderDAL sdal = new ServiceOrderDAL();

                    sdal.ManageTask(objEmployee, objClockInOutOrder != null ? objClockInOutOrder.ServiceOrderNo : "", objClockInOutOrder != null ? objClockInOutOrder.ServiceOrderSegmentNo : "",
                     objClockInOutTask != null ? objClockInOutTask.SegmentID : "", 1, objClockInOutTask != null ? objClockInOutTask.TaskStart : new DateTime(1970, 1, 1), endTime,
                     "delete_bdefailed", "BDEFailed_" + outputParam, objClockInOutOrder.EstimatedStartTime, objClockInOutOrder.EstimatedEndTime,
                     objClockInOutTask != null ? objClockInOutTask.TaskStartedServiceCenter : "", objClockInOutTask != null ? objClockInOutTask.TimeLogID : 0,
                     companyName, 0);
                }

                // The case-insensitive test also covers CancelledStatusError itself. Because
                // GenericBDEError does not contain that word, at most one of the two rollbacks
                // runs for a given exception.
                if (ex.Message == "CancelledStatusError" || ex.Message.ToLower().Contains("cancelled"))
                {
                    ServiceOrderDAL sdal1 = new ServiceOrderDAL();
                    sdal1.ManageTask(objEmployee, objClockInOutOrder != null ? objClockInOutOrder.ServiceOrderNo : "", objClockInOutOrder != null ? objClockInOutOrder.ServiceOrderSegmentNo : "",
                    objClockInOutTask != null ? objClockInOutTask.SegmentID : "",
                    1, objClockInOutTask != null ? objClockInOutTask.TaskStart : new DateTime(1970, 1, 1), endTime, "delete",
                    "CancelledStatusError", objClockInOutOrder.EstimatedStartTime,
                    objClockInOutOrder.EstimatedEndTime, objClockInOutTask != null ? objClockInOutTask.TaskStartedServiceCenter : "",
                    objClockInOutTask != null ? objClockInOutTask.TimeLogID : 0, companyName, 0);
                }
                // Rethrows after any rollback, so the caller still sees the original error.
                throw;
            }
        }
        #endregion
        #endregion

    }
}
