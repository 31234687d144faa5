/*
 * Exposes labor time record operations as service calls: inserting, updating and deleting records,
 * rebuilding idle tasks after a delete, fetching records, listing and approving labor, labor
 * summary and detail reports, and reading and deleting time log entries. Every operation follows
 * the same path: an optional trace entry with the parameters, an access-token check, usually
 * setting the employee's time zone in the shared CurrentContext, and then one call to
 * LaborTimeRecordManager. The token is always checked before any context or data work runs. On
 * failure each method logs the exception with its parameters and rethrows it. Insert instead
 * throws a new exception with a fixed message.
 */
using System;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;
using System.ServiceModel;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.Settings;

namespace pribeVik.ServiceTechManager.Services
{
    /// <summary>
    /// PerCall makes WCF create a new service instance for each incoming call, so nothing stored on
    /// an instance survives from one request to the next; the only per-request setting here lives
    /// in CurrentContext.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class LaborTimeRecordsService : ILaborTimeRecords
    {
        #region Constructors
        private static string className = "LaborTimeRecordsService";


        #endregion

        #region Labortimerecord
        /// <summary>
        /// This method is used to Insert labortimerecord
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="AddedFrom"></param>
        /// <param name="objLaborTimeRecord"></param>
        /// <param name="company"></param>
        /// <param name="appServicecenter"></param>
        /// <param name="computername"></param>
        /// <param name="createdBy"></param>
        /// <param name="laborData"></param>
        public void Insert(string accesstoken, Employee employee, string AddedFrom, LaborTimeRecord objLaborTimeRecord, string company, string appServicecenter, string computername, string createdBy, KeyValuePair[] laborData)
        {
            // The class part of the label comes from nameof, so it follows a rename of the class.
            // The ".Insert" suffix is literal text and will not follow a rename of the method.
            const string methodName = nameof(LaborTimeRecordsService) + ".Insert";
            // Empty means the trace block did not build the parameter text. The catch block tests
            // for this to decide whether to build it there.
            string logParam = string.Empty;
            try
            {
                // Tracing needs the global switch and a per-employee check. The && short-circuits,
                // so GetEmpForTraceLog is not called when logging is off. The flag is computed
                // once and reused for the end entry, so start and end entries are written together
                // or not at all.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    // The text is built only when tracing is on, so the concatenation cost is
                    // skipped otherwise. A null string or property adds nothing to the result,
                    // because C# string concatenation treats null as empty.
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "CreatedBy:" + employee.EmployeeNo + Environment.NewLine +
                    "AddedFrom:" + AddedFrom + Environment.NewLine +
                    "LaborTimeRecordServiceOrder:" + objLaborTimeRecord.ServiceOrderNo + Environment.NewLine +
                    "LaborTimeRecordServiceOrderSegmentNo:" + objLaborTimeRecord.ServiceOrderSegmentNo + Environment.NewLine +
                    "LaborTimeRecordStartTime:" + objLaborTimeRecord.StartTime + Environment.NewLine +
                    "LaborTimeRecordEndTime:" + objLaborTimeRecord.EndTime + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine +
                    "servicecenter:" + appServicecenter + Environment.NewLine +
                    "computername:" + computername + Environment.NewLine +
                   "employeeTimezone:" + employee.EmployeeTimeZone;

                    // The start entry is written before the token check, so a call that is later
                    // rejected still leaves a start entry when tracing is on.
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }

                // For Insert the token is checked against the employee in the record itself, not
                // against a separate logged-in employee number as in Update and Delete.
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    // The exact text "AUTHORIZATIONFAILED" matters: the catch block below searches
                    // the message for it to choose the error returned to the caller.
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone is stored only after authorization succeeds and before the manager
                // runs. A rejected call therefore never changes the context.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // A fresh manager instance is created per call, matching the per-call lifetime of
                // this service.
                LaborTimeRecordManager LaborTimeRecordManager = new LaborTimeRecordManager();
                // Two of the arguments are fixed string literals supplied by this entry point;
                // callers cannot change them through the service contract.
                LaborTimeRecordManager.Insert(employee, AddedFrom, objLaborTimeRecord, company, appServicecenter, computername, "1", createdBy, laborData, "0");

                // The end entry is written only on success. A traced call that fails shows a start
                // entry followed by an exception entry instead.
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (Exception ex)
            {
                // When tracing was off, or the failure came before the text was built, the same
                // parameter text is built here so the exception entry always carries the inputs.
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "CreatedBy:" + employee.EmployeeNo + Environment.NewLine +
                    "AddedFrom:" + AddedFrom + Environment.NewLine +
                    "LaborTimeRecordServiceOrder:" + objLaborTimeRecord.ServiceOrderNo + Environment.NewLine +
                    "LaborTimeRecordServiceOrderSegmentNo:" + objLaborTimeRecord.ServiceOrderSegmentNo + Environment.NewLine +
                    "LaborTimeRecordStartTime:" + objLaborTimeRecord.StartTime + Environment.NewLine +
                    "LaborTimeRecordEndTime:" + objLaborTimeRecord.EndTime + Environment.NewLine +
                    "companyName:" + company + Environment.NewLine +
                    "servicecenter:" + appServicecenter + Environment.NewLine +
                    "computername:" + computername + Environment.NewLine +
                   "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                // The full message and stack trace are kept only in this log entry. The exception
                // thrown below does not carry them.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                string StrException = "";

                // The mapping works on message text, not exception type. The
                // UnauthorizedAccessException raised above gives "AUTHORIZATIONFAILED". Any other
                // exception whose message contains that text gives the same result. Every other
                // failure, for example one raised inside the manager, becomes "GenericBDEError".
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                    StrException = "AUTHORIZATIONFAILED";
                else
                    StrException = "GenericBDEError";

                // A plain System.Exception is thrown with no inner exception. The caller sees only
                // one of the two fixed messages, and the original type and stack are lost outside
                // the log.
                throw new Exception(StrException);

            }
        }

        /// <summary>
        /// This method is used to Update Labortimerecord
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="addedFrom"></param>
        /// <param name="objLaborTimeRecord"></param>
        /// <param name="company"></param>
        /// <param name="timeLogID"></param>
        /// <param name="createdBy"></param>
        public void Update(string accesstoken, Employee employee, string addedFrom, LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo)
        {
            // Unlike Insert, this method traces, validates and logs against loggedInEmployeeNo,
            // while the record and time zone come from employee. The two numbers can differ.
            const string methodName = nameof(LaborTimeRecordsService) + ".Update";
            string logParam = string.Empty;
            try
            {
                // The per-employee trace check uses the logged-in employee, so tracing follows the
                // caller rather than the owner of the record.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                     "timeLogID:" + timeLogID + Environment.NewLine +
                    "applicationServiceCenter:" + appServicenter + Environment.NewLine +
                    "LaborTimeRecordID:" + objLaborTimeRecord.LaborTimeRecordID + Environment.NewLine +
                     "company:" + company + Environment.NewLine +
                    "createdBy:" + createdBy + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;

                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }

                // The token must belong to loggedInEmployeeNo. A valid token for the record's
                // employee fails here if the logged-in number is different.
                if (!Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone is taken from the employee whose record is changed, not from the
                // logged-in caller.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                LaborTimeRecordManager LaborTimeRecordManager = new LaborTimeRecordManager();
                // timeLogID, laborData and prcChanged are passed to the manager unchanged. Unlike
                // Insert, this method adds no fixed literal arguments.
                LaborTimeRecordManager.Update(employee, addedFrom, objLaborTimeRecord, company, appServicenter, computername, timeLogID, createdBy, laborData, prcChanged);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                     "timeLogID:" + timeLogID + Environment.NewLine +
                    "applicationServiceCenter:" + appServicenter + Environment.NewLine +
                    "LaborTimeRecordID:" + objLaborTimeRecord.LaborTimeRecordID + Environment.NewLine +
                     "company:" + company + Environment.NewLine +
                    "createdBy:" + createdBy + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its type and stack trace
                // intact. Unlike Insert, the caller can see the real failure, including the
                // UnauthorizedAccessException from the token check.
                throw;
            }
        }

        /// <summary>
        /// This method is used to delete Labortimerecord
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="AddedFrom"></param>
        /// <param name="objLaborTimeRecord"></param>
        /// <param name="company"></param>
        /// <param name="createdBy"></param>
        public void Delete(string accesstoken, Employee employee, string AddedFrom, LaborTimeRecord objLaborTimeRecord, string company, string createdBy, string loggedInEmployeeNo)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".Delete";
            string logParam = string.Empty;
            try
            {
                // As in Update, tracing and authorization are keyed to the logged-in employee,
                // while the record's employee supplies the time zone.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "LaborTimeRecordID:" + objLaborTimeRecord.LaborTimeRecordID + Environment.NewLine +
                     "company:" + company + Environment.NewLine +
                    "createdBy:" + createdBy + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;

                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                // The token check runs before the manager is created, so a rejected call never
                // reaches the delete.
                if (!Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                LaborTimeRecordManager LaborTimeRecordManager = new LaborTimeRecordManager();
                // The delete receives the company argument passed to this method. The idle-task
                // step below instead uses the company stored on the record itself.
                LaborTimeRecordManager.Delete(employee, AddedFrom, objLaborTimeRecord, company, createdBy);

                // This runs after the delete and rebuilds idle tasks for the calendar day of the
                // deleted record. StartTime.Date keeps the date and sets the time to midnight, so
                // 14:30 on a given day becomes 00:00 that day. The meal idle service center comes
                // from the company settings, looked up by the record's company. AddedFrom fills
                // both the added-from slot and the following slot. If this step throws, the delete
                // has already been handed to the manager, and the exception still reaches the
                // caller.
                LaborTimeRecordManager.GetAndSaveIdelTaskListAfterDelete(objLaborTimeRecord, employee, objLaborTimeRecord.StartTime.Date, objLaborTimeRecord.ServiceCenter, AddedFrom, objLaborTimeRecord.Company, AddedFrom, ApplicationParameters.Instance.CompanySettings[objLaborTimeRecord.Company].MealIdleServiceCenter, createdBy);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                    "LaborTimeRecordID:" + objLaborTimeRecord.LaborTimeRecordID + Environment.NewLine +
                     "company:" + company + Environment.NewLine +
                    "createdBy:" + createdBy + Environment.NewLine +
                    "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                // The original exception is rethrown unchanged after logging, so a failure in the
                // idle-task step looks the same to the caller as a failure in the delete.
                throw;
            }

        }
        #endregion

        #region GetAndSaveIdelTaskList
        /// <summary>
        /// To get idle task list and save it in database.
        /// </summary>
        /// <param name="LaborTimeRecord">Labor time record</param>
        /// <param name="employee">employee</param>
        /// <param name="startDate">employee date value</param>
        public void GetAndSaveIdelTaskListAfterDelete(string accesstoken, LaborTimeRecord LaborTimeRecord, Employee employee, DateTime startDate, string applicationServiceCenter, string AddedFrom, string companyName, string computername, string MealIdleServiceCenter, string createdBy)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetAndSaveIdelTaskListAfterDelete";
            // This method builds its parameter text before the try block and without a trace
            // check. It therefore reads the record and employee fields on every call, and the text
            // is ready for both the start and exception entries.
            string logParam = "Parameters - ServiceOrderno:" + LaborTimeRecord.ServiceOrderNo + Environment.NewLine +
            "ServiceOrderSegmentno:" + LaborTimeRecord.ServiceOrderSegmentNo + Environment.NewLine +
            "employeeno:" + employee.EmployeeNo + Environment.NewLine +
            "startDate:" + startDate + Environment.NewLine +
            "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
           "AddedFrom:" + AddedFrom + Environment.NewLine +
            "company:" + companyName + Environment.NewLine +
             "computername:" + computername + Environment.NewLine +
              "MealIdleServiceCenter:" + MealIdleServiceCenter;
            try
            {
                // Logging here is unconditional. The start and end entries are written whether or
                // not tracing is enabled.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                // The token is checked against the record's employee, not a separate logged-in
                // number.
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The manager method is called on the type itself, with no instance. The caller
                // supplies every value that Delete derives on its own, including the day and the
                // meal idle service center.
                LaborTimeRecordManager.GetAndSaveIdelTaskListAfterDelete(LaborTimeRecord, employee, startDate, applicationServiceCenter, AddedFrom, companyName, computername, MealIdleServiceCenter, createdBy);
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
            }
            catch (Exception ex)
            {
                // The parameter text is always available here because it was built before the try
                // block. The exception is then rethrown unchanged.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region GetLabortimerecords For Employee on that day
        /// <summary>
        /// This is to retrieve labor time records for a employee
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="date">LaborTimeRecordStartTime</param>
        /// <returns></returns>
        public LaborTimeRecord[] GetLaborTimeRecords(string accesstoken, Employee employee, DateTime date, string company, string applicationServiceCenter)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetLaborTimeRecords";

            string logParam = string.Empty;
            try
            {
                // Tracing and the token check both use the employee whose records are read, so an
                // employee can read their own day only with their own token.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                      "date:" + date + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                                      "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone is set before the read, using the requested employee's stored
                // zone.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The date, company and service center are passed through unchanged. The final
                // argument is a fixed literal supplied by this entry point.
                var LabortimeRecords = LaborTimeRecordManager.GetLaborTimeRecords(employee, date, company, applicationServiceCenter, 0);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                // The manager's array is returned as is. This method adds no null or empty
                // handling.
                return LabortimeRecords;
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                      "date:" + date + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                                      "employeeTimezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region GetLabortimerecords For Employee on that day
        /// <summary>
        /// This is to retrieve labor time records between starttime and endtime for a employee
        /// </summary>
        /// <param name="starttime">starttime</param>
        /// <param name="endtime">endtime</param>
        /// <param name="employee">employee</param>
        /// <param name="segmentid">segmentid</param>
        /// <param name="company">companyName</param>
        /// <returns></returns>
        public int GetMatchingLaborTimeRecords(string accesstoken, DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, string segmentid, string company, int timeLogID)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetMatchingLaborTimeRecords";

            string logParam = string.Empty;
            try
            {
                // The count query is traced and authorized under the employee whose records are
                // compared.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - starttime:" + starttime + Environment.NewLine +
                                      "endtime:" + endtime + Environment.NewLine +
                                      "labortimerecordid:" + labortimerecordid + Environment.NewLine +
                                      "employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                      "segmentid:" + segmentid + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The time window, the record id, the segment id and timeLogID are all passed
                // through. The integer result comes straight from the manager and is returned
                // unchanged.
                var LabortimeRecords = LaborTimeRecordManager.GetMatchingLaborTimeRecords(starttime, endtime, labortimerecordid, employee, segmentid, company, timeLogID);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return LabortimeRecords;
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                }
                // Every exception is rethrown with its original type and stack, whether or not the
                // log entry above was written.
                throw;
            }
        }
        #endregion

        #region GetLaborTimeRecord
        /// <summary>
        /// Fetches the labor time record for one task on one service order. The time zone it uses
        /// comes from the explicit parameters rather than from the employee object.
        /// </summary>
        public LaborTimeRecord GetLaborTimeRecord(string accesstoken, ServiceOrder objServiceOrder, Task objTask, string servicecenter, string company, string TimeZone, Employee employee)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetLaborTimeRecord";

            string logParam = string.Empty;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    // The trace text describes the service order and task rather than the
                    // employee, because those objects identify the record being fetched.
                    logParam = "Parameters - ServiceOrderno:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                    "ServiceOrderSegmentno:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                    "TaskCode:" + objTask.TaskCode + Environment.NewLine +
                    "TaskStart:" + objTask.TaskStart + Environment.NewLine +
                    "TaskEnd:" + objTask.TaskEnd + Environment.NewLine +
                    "applicationServiceCenter:" + servicecenter + Environment.NewLine +
                    "company:" + company;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Unlike most methods in this class, the company, service center and time zone
                // come from this method's own arguments, so they may differ from the values stored
                // on employee.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, company, servicecenter, TimeZone);

                // The employee is still passed to the manager, alongside the order, task, service
                // center and company used for the lookup.
                LaborTimeRecord results = LaborTimeRecordManager.GetLaborTimeRecord(objServiceOrder, objTask, servicecenter, company, employee);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return results;

            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - ServiceOrderno:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                   "ServiceOrderSegmentno:" + objServiceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                   "TaskCode:" + objTask.TaskCode + Environment.NewLine +
                   "TaskStart:" + objTask.TaskStart + Environment.NewLine +
                   "TaskEnd:" + objTask.TaskEnd + Environment.NewLine +
                   "applicationServiceCenter:" + servicecenter + Environment.NewLine +
                   "company:" + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region GetLabortimerecords For Employee on that day
        /// <summary>
        /// This is to retrieve labor time matching records for a employee
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="date">LaborTimeRecordStartTime</param>
        /// <returns></returns>
        public LaborTimeRecord GetMatchingLaborTimeRecord(string accesstoken, Employee employee, DateTime date, string company, string applicationServiceCenter, int labortimerecordid, string loggedInEmployeeNo)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetMatchingLaborTimeRecord";

            string logParam = string.Empty;
            try
            {
                // Tracing and the token check use loggedInEmployeeNo, while employee identifies
                // whose record is matched.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                     "date:" + date + Environment.NewLine +
                                     "companyName:" + company + Environment.NewLine +
                                     "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                                     "labortimerecordid:" + labortimerecordid;


                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The context time zone is the matched employee's, not the logged-in caller's.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // A single record is returned for the date and labortimerecordid, exactly as the
                // manager gives it.
                LaborTimeRecord records = LaborTimeRecordManager.GetMatchingLaborTimeRecord(employee, date, company, applicationServiceCenter, labortimerecordid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return records;
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                                     "date:" + date + Environment.NewLine +
                                     "companyName:" + company + Environment.NewLine +
                                     "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine +
                                     "labortimerecordid:" + labortimerecordid;
                }

                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region GetLabortimerecords For Employee on that day
        /// <summary>
        /// This is to retrieve labor time records for a employee
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="date">LaborTimeRecordStartTime</param>
        /// <returns></returns>
        public LaborTimeRecord[] GetLaborTimeRecordsFromAllCompanies(string accesstoken, Employee employee, DateTime date, string company, string applicationServiceCenter, string loggedInEmployeeNo)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetLaborTimeRecordsFromAllCompanies";

            string logParam = string.Empty;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (enableTrace)
                {
                    // The trace text labels the logged-in employee number as "employeeno", so this
                    // entry identifies the caller, not the employee whose records are read.
                    logParam = "Parameters - employeeno:" + loggedInEmployeeNo + Environment.NewLine +
                                      "date:" + date + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "applicationServiceCenter:" + applicationServiceCenter;

                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                // The token must belong to the logged-in caller. The employee whose records are
                // read across companies can be a different person.
                if (!Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                // The company argument is still passed even though this read spans all companies;
                // how the manager uses it is decided there.
                var LabortimeRecords = LaborTimeRecordManager.GetLaborTimeRecordsFromAllCompanies(employee, date, company, applicationServiceCenter);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return LabortimeRecords;
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + loggedInEmployeeNo + Environment.NewLine +
                                     "date:" + date + Environment.NewLine +
                                     "companyName:" + company + Environment.NewLine +
                                     "applicationServiceCenter:" + applicationServiceCenter;
                }
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region GetLabortimerecords For Approve Labors
        /// <summary>
        /// This method is used to get the Labortimerecords
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="fromdate">fromdate</param>
        /// <param name="toDate">toDate</param>
        /// <param name="company">company</param>
        /// <param name="applicationServiceCenter">applicationServiceCenter</param>
        /// <param name="isApprove">isApprove</param>
        /// <param name="serviceOrder">serviceOrder</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="DataLanguage">DataLanguage</param>
        /// <returns></returns>
        public ApproveLaborDetails[] GetALLLaborTimeRecordsForApproveLabor(string accesstoken, string employee, DateTime fromdate, DateTime toDate, string company, string applicationServiceCenter, string isApprove, string serviceOrder, int pageIndex, int pageSize, string DataLanguage, string loggedInEmployeeNo)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetALLLaborTimeRecordsForApproveLabor";

            string logParam = string.Empty;
            try
            {
                // The employee here is a plain string number. It controls tracing and the log
                // entries, while the token is checked against loggedInEmployeeNo, so the traced
                // employee and the authorized caller can differ.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeno:" + employee + Environment.NewLine +
                                      "Fromdate:" + fromdate + Environment.NewLine +
                                      "Todate:" + toDate + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "applicationServiceCenter:" + applicationServiceCenter;

                    LogUtility.AddLogDetails(employee, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }


                // This method sets no time zone in CurrentContext. The approval listing runs with
                // whatever context the call already has.
                if (!Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Paging, the approval filter, the service order filter and DataLanguage are
                // passed through unchanged. This method does no range checks on pageIndex or
                // pageSize.
                ApproveLaborDetails[] LabortimeRecords = LaborTimeRecordManager.GetLaborTimeRecordsForApproveLabor(employee, fromdate, toDate, company, applicationServiceCenter, isApprove, serviceOrder, pageIndex, pageSize, DataLanguage);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return LabortimeRecords;
            }
            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee + Environment.NewLine +
                                      "Fromdate:" + fromdate + Environment.NewLine +
                                      "Todate:" + toDate + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "applicationServiceCenter:" + applicationServiceCenter;

                }

                // The exception entry is filed under the employee string passed in, not the
                // logged-in number used for authorization.
                LogUtility.AddLogDetails(employee, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

        }
        #endregion

        #region ApproveLabors
        /// <summary>
        /// This method is used to approve the labors
        /// </summary>
        /// <param name="company">company</param>
        /// <param name="approver">approver</param>
        /// <param name="origin">origin</param>
        /// <param name="language">language</param>
        /// <param name="sequenceNos"></param>
        /// <returns></returns>
        public bool ApproveLabors(string accesstoken, string company, string approver, string origin, string language, int[] sequenceNos, string EmployeeNo)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".ApproveLabors";

            string logParam = string.Empty;

            // The variable starts as true. On success the manager's result replaces it, and on
            // failure the catch block rethrows.
            bool results = true;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (enableTrace)
                {
                    // The sequence numbers are joined with commas for the trace, so an array of
                    // 12, 15 and 20 appears as "sequencenos :12,15,20".
                    logParam = "Parameters - employeeno:" + EmployeeNo + Environment.NewLine +
                                      "origin:" + origin + Environment.NewLine +
                                      "language:" + language + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "sequencenos :" + string.Join(",", sequenceNos);

                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }

                // Authorization uses EmployeeNo, which also keys tracing. The approver is a
                // separate argument and is not checked against the token here.
                if (!Common.Security.ValidateAccessToken(EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // No time zone is set before approving. The company, approver, origin, language,
                // sequence numbers and employee number all go to the manager as received.
                results = LaborTimeRecordManager.ApproveLabor(company, approver, origin, language, sequenceNos, EmployeeNo);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + EmployeeNo + Environment.NewLine +
                                      "origin:" + origin + Environment.NewLine +
                                      "language:" + language + Environment.NewLine +
                                      "companyName:" + company + Environment.NewLine +
                                      "sequencenos :" + string.Join(",", sequenceNos);
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // The manager's result is returned only when no exception occurred.
            return results;
        }
        #endregion

        #region Get Labor Summary Report for SuperVisor
        /// <summary>
        /// Returns summary labor rows for a date range and a set of employees given as one string.
        /// It checks the token, sets the caller's time zone and applies the cross-company setting
        /// before querying.
        /// </summary>
        public global::DataContracts.ServiceManager.DataContracts.LaborSummary[] GetLaborSummaryRecords(string accesstoken,
            Employee employee, DateTime fromDate, DateTime toDate, string EmployeeIds)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetLaborSummaryRecords";

            string logParam = string.Empty;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    // The trace text describes the requesting employee. The range and EmployeeIds
                    // are not included in it.
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                      "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                      "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                      "companyName:" + employee.Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The context time zone is the requesting employee's. The date range is passed on
                // as received.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The cross-company flag is read from the application configuration on each call.
                // Callers cannot change it, so the same request can return different rows
                // depending on that setting.
                bool applyCrossCompanySecurity = ApplicationParameters.Instance.AppConfigs.TechnicianAcrossTheCompanies;
                // EmployeeIds is passed through as a single string. Splitting and validating it
                // are left to the manager.
                global::DataContracts.ServiceManager.DataContracts.LaborSummary[] laborsummaryrecords = LaborTimeRecordManager.
                    GetLaborSummaryRecords(employee, fromDate, toDate, EmployeeIds, applyCrossCompanySecurity);
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return laborsummaryrecords;
            }
            catch (Exception ex)
            {
                if (logParam == string.Empty)

                {
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                     "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                     "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                     "companyName:" + employee.Company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Returns detail labor rows in the same way as the summary report. The added recordType
        /// argument is passed straight through to the manager.
        /// </summary>
        public global::DataContracts.ServiceManager.DataContracts.LaborDetail[] GetLaborDetailRecords(string accesstoken, Employee employee, DateTime fromDate, DateTime toDate, string EmployeeIds, string recordType)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetLaborDetailRecords";

            string logParam = string.Empty;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                      "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                      "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                      "companyName:" + employee.Company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The same configuration flag as the summary report decides cross-company scope,
                // so summary and detail queries for the same inputs use the same scope.
                bool applyCrossCompanySecurity = ApplicationParameters.Instance.AppConfigs.TechnicianAcrossTheCompanies;
                // The result holds detail records despite the local name, and it is returned
                // unchanged.
                global::DataContracts.ServiceManager.DataContracts.LaborDetail[] laborsummaryrecords = LaborTimeRecordManager.
                    GetLaborDetailsRecords(employee, fromDate, toDate, EmployeeIds, recordType, applyCrossCompanySecurity);
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return laborsummaryrecords;
            }
            catch (Exception ex)
            {
                if (logParam == string.Empty)

                {
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                     "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                     "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                     "companyName:" + employee.Company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region Labor Time Record App Time Log

        /// <summary>
        /// To Get Timelog.
        /// </summary>
        /// <param name="employee">Object Employee</param>
        /// <param name="status">string status</param>
        /// <returns>Timelog[]</returns>
        public Timelog[] GetTimelogData(string accesstoken, Employee employee, string status)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".GetTimelogData";

            string logParam = string.Empty;
            try
            {
                // Time log reads are traced and authorized under the employee whose time logs are
                // read.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                      "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                      "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                      "companyName:" + employee.Company + Environment.NewLine +
                                      "status:" + status + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The employee's own time zone is set before the read, so any time values the
                // manager works with use that zone.
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);

                // The status string is passed through unchanged to filter the time log entries.
                var LabortimeRecords = LaborTimeRecordManager.GetTimelogData(employee, status);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return LabortimeRecords;
            }
            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                     "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                     "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                     "companyName:" + employee.Company + Environment.NewLine +
                                     "status:" + status + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// To Delete Time log
        /// </summary>
        /// <param name="employee">Object employee</param>
        /// <param name="timelogIDs">string timelogIDs</param>
        /// <returns>int</returns>
        public int DeleteTimelogData(string accesstoken, Employee employee, string timelogIDs)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".DeleteTimelogData";

            string logParam = string.Empty;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (enableTrace)
                {
                    // The trace text includes the raw timelogIDs string, so the log shows exactly
                    // which entries the caller asked to delete.
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                      "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                      "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                      "companyName:" + employee.Company + Environment.NewLine +
                                      "timelogIDs:" + timelogIDs + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }
                // The token must belong to the employee whose time logs are deleted.
                if (!Common.Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // No time zone is set before this delete. timelogIDs goes to the manager as one
                // string, and the manager's integer result is returned unchanged.
                int recordID = LaborTimeRecordManager.DeleteTimelogData(employee, timelogIDs);
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                return recordID;
            }
            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                                     "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                     "TimeZone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                     "companyName:" + employee.Company + Environment.NewLine +
                                     "timelogIDs:" + timelogIDs + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Has the same parameters and path as Update but calls the manager's UpdateLaborRecord,
        /// and it traces the prcChanged value.
        /// </summary>
        public void UpdateLaborRecord(string accesstoken, Employee employee, string addedFrom, LaborTimeRecord objLaborTimeRecord, string company, string appServicenter, string computername, int timeLogID, string createdBy, KeyValuePair[] laborData, string prcChanged, string loggedInEmployeeNo)
        {
            const string methodName = nameof(LaborTimeRecordsService) + ".UpdateLaborRecord";
            string logParam = string.Empty;
            try
            {
                // As in Update, tracing and authorization follow the logged-in caller, while the
                // record's employee supplies the time zone.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (enableTrace)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                     "timeLogID:" + timeLogID + Environment.NewLine +
                    "applicationServiceCenter:" + appServicenter + Environment.NewLine +
                    "prcChange" + prcChanged + Environment.NewLine +
                     "company:" + company;

                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParam);
                }

                // The token must belong to loggedInEmployeeNo. The check runs before the context
                // is touched or the manager is created.
                if (!Common.Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
                LaborTimeRecordManager LaborTimeRecordManager = new LaborTimeRecordManager();
                // A new manager instance receives every input unchanged, including timeLogID,
                // laborData and prcChanged. Nothing is returned to the caller on success.
                LaborTimeRecordManager.UpdateLaborRecord(employee, addedFrom, objLaborTimeRecord, company, appServicenter, computername, timeLogID, createdBy, laborData, prcChanged);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParam == string.Empty)
                {
                    logParam = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                     "timeLogID:" + timeLogID + Environment.NewLine +
                    "applicationServiceCenter:" + appServicenter + Environment.NewLine +
                    "prcChange" + prcChanged + Environment.NewLine +
                     "company:" + company;
                }
                // The exception is logged under the logged-in caller with the parameter text, then
                // rethrown unchanged.
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParam, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
    }
}
