/*
 * Wraps the stored-procedure calls used by the labour calculation code. Each method packs its
 * arguments into a SqlParameter array and runs one procedure through SqlHelper on a connection
 * string from ApplicationParameters.Instance. It then returns the resulting DataSet, a row count
 * or nothing. Date arguments tied to an employee are passed through CurrentContext.GetUtctime with
 * the company and the employee's time zone, except the end time in ApproveTimeLogData. Every
 * method traces the same way: start and end entries are written only for employees selected for
 * tracing, while failures are always logged and then rethrown. The only shared state is the static
 * PayBreakTaskCode, which GetClockTimeBetweenDates fills on first use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.LaborManager;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings;
using pribeVik.SettingsDAL;

namespace pribeVik.LaborManagerDAL
{
    /// <summary>
    /// Contains methods to access database methods created for generic labor calculation algorithms
    /// implemented by the product - pribeVik
    /// </summary>
    public class GenericLaborCalculationAlgoDAL
    {
        /// <summary>
        /// Prefix added to each method name in log entries. DeleteTimelogData does not use it, so
        /// its entries carry the bare method name.
        /// </summary>
        private static string className = "GenericLaborCalculationAlgoDAL";

        /// <summary>
        ///  This Procedure will filter all the matching tasks in the DataBase using the condition Specified
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="labortimerecordid"></param>
        /// <param name="employee"></param>
        /// <param name="segmentid"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        public DataSet GetMatchingLaborTimeRecord(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, string segmentid, string companyName)
        {
            string methodName = className + ".GetMatchingLaborTimeRecord";
            // Stays empty unless tracing is on for this employee. The catch block tests for empty
            // to decide whether it must build the parameter text itself.
            string strMethodParameterList = string.Empty;
            // This empty placeholder is always replaced by the procedure result. On failure the
            // method rethrows, so a caller never receives it.
            var ds = new DataSet();

            try
            {
                // Tracing needs both the global log switch and the employee's trace selection.
                // Because && short-circuits, the per-employee lookup is skipped when logging is
                // off. employee.EmployeeNo is read here, so employee must not be null.
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                if (isMethodEnabled)
                {
                    // The parameter text is built only for traced employees. It records the
                    // employee number untrimmed, while the query below receives the trimmed value.
                    strMethodParameterList = "Parameters - starttime:" + Convert.ToString(starttime)
                                         + Environment.NewLine + "endtime:" + Convert.ToString(endtime)
                                         + Environment.NewLine + "labortimerecordid:" + Convert.ToString(labortimerecordid)
                                         + Environment.NewLine + "employeeno:" + Convert.ToString(employee.EmployeeNo)
                                         + Environment.NewLine + "segmentid:" + segmentid
                                         + Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }

                // Start and end are passed through GetUtctime with the employee number, company
                // and employee time zone, so the procedure receives converted times rather than
                // the caller's values. The employee number is trimmed of surrounding whitespace
                // before it is sent.
                var paramValues = new[]
                            {
                                new SqlParameter(LocalDBProperties.Param_CompanyName,companyName),
                                new SqlParameter(LocalDBProperties.Param_starttime,CurrentContext.GetUtctime(starttime,employee.EmployeeNo, companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_endtime,CurrentContext.GetUtctime(endtime,employee.EmployeeNo, companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_labortimerecordid,labortimerecordid),
                                new SqlParameter(LocalDBProperties.Param_employeeno,employee.EmployeeNo.Trim()),
                                new SqlParameter(LocalDBProperties.Param_Segmentid,segmentid)
                            };
                // Overlapping labour records are read from the eXtend database, while the "Local"
                // variant and the timelog methods use the pribeVik connection.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_MATCHING_LABOR_TIME_RECORD, paramValues);

                // The end marker is written only when the query returns normally. A failing call
                // writes an exception entry in the catch block instead.
                if (isMethodEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // If tracing was off, or the failure happened before the text was built, the
                // parameter list is rebuilt here so every exception entry still carries the
                // inputs.
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters - starttime:" + Convert.ToString(starttime)
                                         + Environment.NewLine + "endtime:" + Convert.ToString(endtime)
                                         + Environment.NewLine + "labortimerecordid:" + Convert.ToString(labortimerecordid)
                                         + Environment.NewLine + "employeeno:" + Convert.ToString(employee.EmployeeNo)
                                         + Environment.NewLine + "segmentid:" + segmentid
                                         + Environment.NewLine + "companyName:" + companyName;
                }

                // Exception entries are written whether or not the employee is selected for
                // tracing.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace. The
                // caller must handle the failure, and the method returns nothing.
                throw;
            }

            // Reached only on success, so ds here is always the procedure's result.
            return ds;
        }

        /// <summary>
        /// Process-wide cache of the pay break task code, shared by every instance. It starts blank
        /// and is filled by the first GetClockTimeBetweenDates call. Because it is public and
        /// static, any code can overwrite it, and later calls use that value without reading the
        /// settings again.
        /// </summary>
        public static string PayBreakTaskCode = "";

        /// <summary>
        /// This method gets the clockin and clockout between the given two dated
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        public DataSet GetClockTimeBetweenDates(Employee employee, DateTime startdate, DateTime enddate, DateTime taskstart, DateTime taskend, string NormalHLT, string companyName, int laborTimeRecordID)
        {
            string methodName = className + ".GetClockTimeBetweenDates";
            string strMethodParameterList = string.Empty;
            var ds = new DataSet();
            // Will hold the company's configuration rows. The empty set is replaced before it is
            // read.
            DataSet config = new DataSet();
            try
            {
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isMethodEnabled)
                {
                    // laborTimeRecordID is sent to the procedure but is not included in the logged
                    // parameters.
                    strMethodParameterList = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "startdate:" + Convert.ToString(startdate) + Environment.NewLine + "enddate:" + Convert.ToString(enddate) + Environment.NewLine + "taskstart:" + Convert.ToString(taskstart) + Environment.NewLine + "taskend:" + Convert.ToString(taskend) + Environment.NewLine + "NormalHLT:" + NormalHLT + Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }
                // Settings for the company and the employee's ERP data language are read on every
                // call, before the procedure runs. A failure here goes through the same catch, log
                // and rethrow path.
                config = new SettingsDALClass().GetConfigSettings(companyName, employee.ERPDataLang);
                // Loads the break code lazily and reuses it afterwards. If the setting comes back
                // blank or whitespace, this check passes again, and the code is fetched again on
                // each later call.
                if (PayBreakTaskCode.Trim() == "")
                {
                    PayBreakTaskCode = SettingsClass.GetBreakCOde();
                }
                // All four dates go through GetUtctime like the other queries, and NormalHLT is
                // sent unchanged. RoundedLaborHours takes the RoundedTimesApproval column of the
                // first settings row as text. With a null settings set or zero rows, it falls back
                // to "2". For example, a first row holding 1 sends "1", while an empty table sends
                // "2". The guard covers only null and zero rows, so a non-null set is expected to
                // hold at least one table.
                var paramValues = new[]
                           {
                                new SqlParameter(LocalDBProperties.Param_employeeNo,employee.EmployeeNo),
                                new SqlParameter(LocalDBProperties.Param_startdate,CurrentContext.GetUtctime(startdate,employee.EmployeeNo, companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_enddate,CurrentContext.GetUtctime(enddate,employee.EmployeeNo, companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_taskstartdate,CurrentContext.GetUtctime(taskstart,employee.EmployeeNo, companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_taskenddate,CurrentContext.GetUtctime(taskend,employee.EmployeeNo, companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_NormalHLT,NormalHLT),
                                new SqlParameter(LocalDBProperties.Param_CompanyName,companyName),
                                new SqlParameter(LocalDBProperties.Param_RoundedLaborHours, (config!=null && config.Tables[0].Rows.Count>0)? config.Tables[0].Rows[0]["RoundedTimesApproval"].ToString() : "2"),
                                new SqlParameter(LocalDBProperties.Param_PayBreakTaskCode,PayBreakTaskCode),
                                new SqlParameter(LocalDBProperties.Param_LaborTimeRecordID,laborTimeRecordID)

                            };

                // Clock times are read through the eXtend connection, the same source
                // GetMatchingLaborTimeRecord uses.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_TIME_LOG_BETWEEN_DATES, paramValues);
                if (isMethodEnabled)
                {
                    // Written only on success; failures are recorded by the catch block below.
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Fills in the parameter text when tracing was off, so the exception entry still
                // lists the employee, dates, NormalHLT and company.
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "startdate:" + Convert.ToString(startdate) + Environment.NewLine + "enddate:" + Convert.ToString(enddate) + Environment.NewLine + "taskstart:" + Convert.ToString(taskstart) + Environment.NewLine + "taskend:" + Convert.ToString(taskend) + Environment.NewLine + "NormalHLT:" + NormalHLT + Environment.NewLine + "companyName:" + companyName;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                // Rethrows after logging, so a failed settings read or query never returns a
                // partial DataSet.
                throw;
            }

            return ds;
        }
        /// <summary>
        ///  This Procedure will filter all the matching tasks in the Local Database using the condition Specified
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="employee"></param>
        /// <param name="companyName"></param>
        /// <param name="timeLogID"></param>
        /// <returns></returns>
        public DataSet GetMatchingLaborTimeRecordLocal(DateTime starttime, DateTime endtime, Employee employee, string companyName, int timeLogID)
        {
            string methodName = className + ".GetMatchingLaborTimeRecordLocal";
            string strMethodParameterList = string.Empty;
            var ds = new DataSet();

            try
            {
                // Same tracing rule as the other methods: global switch first, then the employee's
                // trace selection.
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                if (isMethodEnabled)
                {
                    // Only the times, employee number and company are logged; timeLogID is left
                    // out of this text.
                    strMethodParameterList = "Parameters - starttime:" + starttime.ToString()
                                         + Environment.NewLine + "endtime:" + endtime.ToString()
                                         + Environment.NewLine + "employeeno:" + employee.EmployeeNo.ToString()
                                         + Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }

                // Unlike the eXtend variant, this call takes a time log ID instead of a labour
                // time record ID and sends no segment. The employee number is still trimmed, and
                // the times still go through GetUtctime.
                var paramValues = new[]
                            {
                                new SqlParameter(LocalDBProperties.Param_CompanyName,companyName),
                                new SqlParameter(LocalDBProperties.Param_StartTime,CurrentContext.GetUtctime(starttime,employee.EmployeeNo,companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_EndTime,CurrentContext.GetUtctime(endtime,employee.EmployeeNo,companyName,"", employee.EmployeeTimeZone)),
                                new SqlParameter(LocalDBProperties.Param_EmployeeNo,employee.EmployeeNo.Trim()),
                                new SqlParameter(LocalDBProperties.Param_TimeLogID,timeLogID)
                            };
                // Runs against the pribeVik (local) database, not eXtend.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_MATCHING_LABOR_TIMERECORD, paramValues);

                if (isMethodEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilt only when tracing did not already produce the text, so the exception
                // entry is never logged without its inputs.
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters - starttime:" + starttime.ToString()
                                       + Environment.NewLine + "endtime:" + endtime.ToString()
                                       + Environment.NewLine + "employeeno:" + employee.EmployeeNo.ToString()
                                       + Environment.NewLine + "companyName:" + companyName;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                // The exception reaches the caller unchanged after the log entry is written.
                throw;
            }

            return ds;
        }

        #region [Timelog data before sync]
        /// <summary>
        /// This method gets the Timelog entries before syncs
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public DataSet GetTimelogData(string status, string employeeNo)
        {
            string methodName = className + ".GetTimelogData";
            string strMethodParameterList = string.Empty;
            var ds = new DataSet();

            try
            {
                // In the timelog methods, employeeNo is only a key for tracing and exception
                // logging. It is never sent to the procedures.
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isMethodEnabled)
                {
                    // Calling ToString on a string returns the same text, so the logged value is
                    // the status exactly as passed.
                    strMethodParameterList = "Parameters - status:"
                        + status.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }

                // Status is the only filter sent. The result holds whatever rows the procedure
                // returns for it, and no employee restriction is applied here.
                var paramValues = new[]
                            {
                                new SqlParameter(LocalDBProperties.Param_Status,status)
                            };
                // Reads from the pribeVik connection, the same database the delete and approve
                // methods below write to.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_TIMELOG_DATA, paramValues);

                if (isMethodEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters - status:"
                        + status.ToString();
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                throw;
            }

            return ds;
        }

        /// <summary>
        /// This method gets the Timelog entries before syncs
        /// </summary>
        /// <param name="timeLogids"></param>
        /// <returns></returns>
        public DataSet GetSelectedTimelogData(string timeLogids, string employeeNo)
        {
            string methodName = className + ".GetSelectedTimelogData";
            string strMethodParameterList = string.Empty;
            var ds = new DataSet();

            try
            {
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isMethodEnabled)
                {
                    // The ID string is logged exactly as received, so a traced entry shows the
                    // same list the procedure gets.
                    strMethodParameterList = "Parameters -- TimeLogId:"
                        + timeLogids.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }

                // timeLogids travels as a single string parameter. Any splitting of several IDs is
                // left to the procedure, and nothing here checks the format.
                var paramValues = new[]
                            {
                                new SqlParameter(LocalDBProperties.Param_TimelogIDs,timeLogids)
                            };
                // Uses the same pribeVik connection as GetTimelogData, so a selection read here
                // matches the rows that DeleteTimelogData removes.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_SELECTED_TIMELOG_DATA, paramValues);

                if (isMethodEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters -- TimeLogId:"
                        + timeLogids.ToString();
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                throw;
            }

            return ds;
        }

        /// <summary>
        /// This method deletes the given Timelog entries
        /// </summary>
        /// <param name="timelogIDs"></param>
        /// <returns></returns>
        public int DeleteTimelogData(string timelogIDs, string employeeNo)
        {
            // A const without the class prefix, unlike the other method names, so its log entries
            // read differently.
            const string methodName = "DeleteTimelogData";
            // Starts at 0 but is overwritten by the procedure's count. It is never returned
            // unchanged, because a failure rethrows instead.
            int recordCnt = 0;
            string strMethodParameterList = string.Empty;

            try
            {
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isMethodEnabled)
                {
                    strMethodParameterList = "Parameters - TimelogIds:"
                        + timelogIDs.ToString();
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }

                // Takes the same ID string that GetSelectedTimelogData accepts, so callers can
                // read a selection and then delete it with one value.
                var paramValues = new[]
                           {
                                new SqlParameter(LocalDBProperties.Param_TimelogIDs,timelogIDs)
                            };
                // recordCnt is the value SqlHelper.ExecuteNonQuery reports for the delete
                // procedure, which the method returns as is.
                recordCnt = SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.DELETE_TIMELOG_DATA, paramValues);

                if (isMethodEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters - TimelogIds:"
                        + timelogIDs.ToString();
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Reached only after a successful delete, so the count always comes from the database
            // call.
            return recordCnt;
        }

        /// <summary>
        /// This method to approve Timelog entries
        /// </summary>
        /// <param name="timelogID"></param>
        /// <param name="endtime"></param>
        /// <param name="employeeno"></param>
        public void ApproveTimeLogData(int timelogID, DateTime endtime, string employeeno)
        {
            string methodName = className + ".ApproveTimeLogData";
            string strMethodParameterList = string.Empty;

            try
            {
                // Uses the lower-case employeeno parameter for the same trace check as the other
                // timelog methods.
                bool isMethodEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (isMethodEnabled)
                {
                    // The ID and end time are logged with default ToString formatting, which
                    // depends on the current culture.
                    strMethodParameterList = "Parameters - TimelogId:"
                        + timelogID.ToString() + Environment.NewLine + "endtime:"
                        + endtime.ToString();
                    LogUtility.AddLogDetails(employeeno, methodName,
                        LoggingConstants.MSG_METHOD_START, strMethodParameterList, "", "", "");
                }

                // endtime is sent as given, without the GetUtctime conversion the other methods
                // apply, so whatever time basis the caller uses reaches the database unchanged.
                var paramValues = new[]
                           {
                                new SqlParameter(LocalDBProperties.Param_TimeLogID,timelogID),
                                new SqlParameter(LocalDBProperties.Param_endtime,endtime)
                            };
                // The affected-row count is discarded. This method signals failure only by
                // throwing, and a call that matches no rows still returns normally.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.APPROVE_TIMELOG_DATA, paramValues);

                if (isMethodEnabled)
                {
                    LogUtility.AddLogDetails(employeeno, methodName,
                        LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strMethodParameterList == string.Empty)
                {
                    strMethodParameterList = "Parameters - TimelogId:"
                        + timelogID.ToString() + Environment.NewLine + "endtime:"
                        + endtime.ToString();
                }

                LogUtility.AddLogDetails(employeeno, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, strMethodParameterList, "", ex.Message, ex.StackTrace);
                // Rethrows after logging, so callers must still handle a failed approval.
                throw;
            }
        }

    }
    #endregion

}
