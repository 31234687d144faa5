using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.DataLibrary;
using pribeVik.Settings;
using pribeVik.ServiceTechManager.ServiceOrderService;
using System.Linq;
using pribeVik.Common.Core;
using pribeVik.Common;
using pribeVik.Logging;

namespace pribeVik.ServiceTechManagerDAL
{
    /// <summary>
    /// Class to access database for Task
    /// </summary>
	public class TaskDAL
    {
        /// <summary>
        /// This name prefixes the method name in every log entry written by this class.
        /// </summary>
        private static string className = "TaskDAL";

        /// <summary>
        /// Fetch  tasks from eXtend
        /// </summary>
        /// <param name="strSONumber"></param>
        /// <param name="strSOSegmentNumber"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        public DataSet GetTasksFromeXtend(string strSONumber, string strSOSegmentNumber, string company, string EmployeeNo, string DataLanguage)
        {
            string logMethodName = className + ".GetTasksFromeXtend";
            string parameterdetails = string.Empty;
            DataSet tasks = null;
            try
            {
                // Start and end entries are written only when logging is enabled and this employee
                // is selected for tracing. Exceptions are always logged.
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - starttime:" + strSONumber.ToString() + Environment.NewLine +
                                              "strSOSegmentNumber:" + strSOSegmentNumber + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(EmployeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }

                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string strStoredProcerd = (Language_Code != "en_US") ? LocalDBProperties.GET_TASK_DETAILS_FOR_SEGMENT_ML : LocalDBProperties.GET_TASK_DETAILS_FOR_SEGMENT;

                SqlParameter[] paramArr = new SqlParameter[5];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, company);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, strSONumber);
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, strSOSegmentNumber);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmployeeNo);
                paramArr[4] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);

                // The returned DataSet holds whatever tables the chosen procedure yields. No
                // shaping is done here.
                tasks = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strStoredProcerd, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(EmployeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                // When tracing was off, the parameter text was never built, so it is built here to
                // make the exception entry complete.
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - starttime:" + strSONumber.ToString() + Environment.NewLine +
                                              "strSOSegmentNumber:" + strSOSegmentNumber + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(EmployeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // The exception is rethrown with its original stack after logging.
                throw;
            }
            return tasks;
        }

        /// <summary>
        /// Get Percentage task from load cost components
        /// </summary>
        /// <param name="strSONumber"></param>
        /// <param name="strSOSegmentNumber"></param>
        /// <param name="company"></param>
        /// <returns></returns>

        public DataSet GetPercentageTaskFromeXtend(string strSONumber, string strSOSegmentNumber, string company, string employeeNo, string DataLanguage)
        {

            string logMethodName = className + ".GetPercentageTaskFromeXtend";
            string parameterdetails = string.Empty;
            DataSet tasks = null;
            try
            {
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - starttime:" + strSONumber.ToString() + Environment.NewLine +
                                              "strSOSegmentNumber:" + strSOSegmentNumber + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                // A null or empty data language is treated as "en_US" and picks the procedure
                // without the ML suffix.
                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string strStoredProcerd = (Language_Code != "en_US") ? LocalDBProperties.GET_PERCENTAGE_TASK_ML : LocalDBProperties.GET_PERCENTAGE_TASK;
                SqlParameter[] paramArr = new SqlParameter[4];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, company);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, strSONumber);
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, strSOSegmentNumber);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                tasks = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strStoredProcerd, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - starttime:" + strSONumber.ToString() + Environment.NewLine +
                                              "strSOSegmentNumber:" + strSOSegmentNumber + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return tasks;
        }

        /// <summary>
        /// Save Percentage Task
        /// </summary>
        /// <param name="company"></param>
        /// <param name="strSONumber"></param>
        /// <param name="strSOSegmentNumber"></param>
        /// <param name="serialNo"></param>
        /// <param name="employeeNo"></param>
        /// <param name="taskcode"></param>
        /// <param name="estimatedStartTime"></param>
        /// <param name="estimatedEndTime"></param>
        /// <param name="assignedPeriod"></param>
        /// <param name="percentageComplete"></param>
        /// <returns></returns>
        public int SavePercentageTask(string company, string strSONumber, string strSOSegmentNumber, string serialNo,
                                     string employeeNo, string taskcode, DateTime estimatedStartTime,
                                     DateTime estimatedEndTime, float assignedPeriod, float percentageComplete)
        {

            string logMethodName = className + ".SavePercentageTask";
            string parameterdetails = string.Empty;
            int rowaffected = 0;

            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - starttime:" + strSONumber.ToString() + Environment.NewLine +
                                              "strSOSegmentNumber:" + strSOSegmentNumber + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] paramArr = new SqlParameter[10];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, company);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, strSONumber);
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, strSOSegmentNumber);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_SerialNo, serialNo);

                paramArr[4] = new SqlParameter(LocalDBProperties.Param_EmployeeNum, employeeNo);
                paramArr[5] = new SqlParameter(LocalDBProperties.Param_TaskCode, taskcode);
                paramArr[6] = new SqlParameter(LocalDBProperties.Param_EstimatedStartTime, estimatedStartTime);
                paramArr[7] = new SqlParameter(LocalDBProperties.Param_EstimatedEndTime, estimatedEndTime);
                // The assigned period and percent complete are sent as floats, exactly as given.
                paramArr[8] = new SqlParameter(LocalDBProperties.Param_AssignedPeriod, assignedPeriod);
                paramArr[9] = new SqlParameter(LocalDBProperties.Param_PercentageComplete, percentageComplete);
                // The affected-row count from the procedure is returned. Its meaning depends on
                // how the procedure reports it.
                rowaffected = SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.SAVE_PERCENTAGE_TASK, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - starttime:" + strSONumber.ToString() + Environment.NewLine +
                                              "strSOSegmentNumber:" + strSOSegmentNumber + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return rowaffected;
        }

        /// <summary>
        /// Fetch tasks from pribeVik DB
        /// </summary>
        /// <param name="sonumber"></param>
        /// <param name="sosnumber"></param>
        /// <returns></returns>
        public DataSet GetTasksFrompribeVik(string sonumber, string sosnumber, string employeeNo)
        {

            string logMethodName = className + ".GetTasksFrompribeVik";
            string parameterdetails = string.Empty;
            DataSet tasks = null;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - sonumber:" + sonumber + Environment.NewLine +
                                              "sosnumber:" + sosnumber;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] paramArr = new SqlParameter[2];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, sonumber);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, sosnumber);
                // This reads from the local application database, not the ERP.
                tasks = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_GET, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - sonumber:" + sonumber + Environment.NewLine +
                                              "sosnumber:" + sosnumber;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return tasks;
        }

        /// <summary>
        /// Reads a generic task for an employee on a service order segment from the local database.
        /// Exceptions are logged and rethrown.
        /// </summary>
        public DataSet GetGenericTask(string employeeno, string sonumber, string sosnumber, string segmentid, string company)
        {

            string logMethodName = className + ".GetGenericTask";
            string parameterdetails = string.Empty;
            DataSet task = null;
            try
            {
                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - employeeno:" + employeeno + Environment.NewLine +
                                               "sonumber:" + sonumber + Environment.NewLine +
                                               "sosnumber:" + sosnumber + Environment.NewLine +
                                               "segmentid:" + segmentid + Environment.NewLine +
                                               "company:" + company;
                    LogUtility.AddLogDetails(employeeno, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] paramArr = new SqlParameter[5];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_sonumber, sonumber);
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_sosnumber, sosnumber);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_segmentid, segmentid);
                paramArr[4] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // The generic task lookup is keyed by employee, order, segment, segment ID and
                // company in the local database.
                task = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_GET_GENERIC, paramArr);
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeno, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - employeeno:" + employeeno + Environment.NewLine +
                                               "sonumber:" + sonumber + Environment.NewLine +
                                               "sosnumber:" + sosnumber + Environment.NewLine +
                                               "segmentid:" + segmentid + Environment.NewLine +
                                               "company:" + company;
                }
                LogUtility.AddLogDetails(employeeno, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return task;
        }

        /// <summary>
        /// Reads the tasks already started by a user in a company from the local database.
        /// </summary>
        public DataSet GetStartedTasksForUser(string userid, string company, string employeeNo)
        {

            string logMethodName = className + ".GetStartedTasksForUser";
            string parameterdetails = string.Empty;
            DataSet activetasks = null;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = " Parameters - userid:" + userid + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] paramArr = new SqlParameter[2];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_employeeno, userid);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // The user ID is bound to the employee-number parameter, while employeeNo is used
                // only for tracing.
                activetasks = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_GET_ACTIVE, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - userid:" + userid + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return activetasks;
        }

        /// <summary>
        /// Returns the count reported by the ERP procedure for the given order, segment and task. A
        /// count of zero means none was reported.
        /// </summary>
        public int CheckTaskWorkedByTechnician(string sonumber, string sosnumber, string segmentid, string company, string employeeNo)
        {
            string logMethodName = className + ".CheckTaskWorkedByTechnician";
            string parameterdetails = string.Empty;
            int taskcount = 0;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - sonumber:" + sonumber + Environment.NewLine +
                                              "sosnumber:" + sosnumber + Environment.NewLine +
                                              "segmentid:" + segmentid + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion


                SqlParameter[] prmArr = new SqlParameter[5];
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_serviceorder, sonumber);
                prmArr[1] = new SqlParameter(LocalDBProperties.Param_SOSegment, sosnumber);
                prmArr[2] = new SqlParameter(LocalDBProperties.Param_task, segmentid);
                prmArr[3] = new SqlParameter(LocalDBProperties.Param_CompanyName, company);
                // The count parameter is InputOutput. It goes in as zero and is read back after
                // the procedure runs.
                prmArr[4] = new SqlParameter(LocalDBProperties.Param_Count, taskcount);
                prmArr[4].Direction = System.Data.ParameterDirection.InputOutput;
                // This overload takes an explicit CommandType, while the other calls rely on the
                // helper's overload without one.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString, CommandType.StoredProcedure, LocalDBProperties.CHECK_TASK_WORKED_BY_TECHNICIAN, prmArr);
                // The procedure sets the count on the output parameter rather than returning rows,
                // so the value is read from the parameter after execution.
                taskcount = Convert.ToInt32(prmArr[4].Value);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - sonumber:" + sonumber + Environment.NewLine +
                                              "sosnumber:" + sosnumber + Environment.NewLine +
                                              "segmentid:" + segmentid + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return taskcount;
        }

        /// <summary>
        /// Reads the last activated task for an employee on a date. The lunch and clock-in/out
        /// generic segments are passed to the procedure along with the date.
        /// </summary>
        public DataSet GetLastActivatedTaskDAL(string employeeno, DateTime fordate, string company)
        {
            string logMethodName = className + ".GetLastActivatedTaskDAL";
            string parameterdetails = string.Empty;
            DataSet activetask = null;

            try
            {
                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - employeeno:" + employeeno + Environment.NewLine +
                                              "fordate:" + fordate.ToString() + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(employeeno, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] paramArr = new SqlParameter[4];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_fordate, fordate);
                // Both generic segment IDs go into one parameter as a comma-and-space separated
                // list, for example "5, 7". The stored procedure receives that list as a single
                // string value.
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_gensegmentid, ServiceSettings.LunchSegmentID + ", " + ServiceSettings.ClockInOutSegmentID);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // The fordate is passed as a DateTime, so any time-of-day part is sent along.
                activetask = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_GET_LAST_ACTIVE, paramArr);
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeno, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - employeeno:" + employeeno + Environment.NewLine +
                                              "fordate:" + fordate.ToString() + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeno, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return activetask;
        }

        /// <summary>
        /// Saves a task into the local database. The actual time, rate and text fields are not
        /// taken from the task.
        /// </summary>
        public void SaveTask(pribeVik.ServiceTechManager.DataContracts.Task task, string employeeNo)
        {
            string logMethodName = className + ".SaveTask";
            string parameterdetails = string.Empty;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - TaskCode:" + task.TaskCode;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] prmArr = new SqlParameter[12];
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_SONum, task.SONumber);
                prmArr[1] = new SqlParameter(LocalDBProperties.Param_SOSNum, task.SOSNumber);
                prmArr[2] = new SqlParameter(LocalDBProperties.Param_TCode, task.TaskCode);
                prmArr[3] = new SqlParameter(LocalDBProperties.Param_TDesc, task.Description);
                prmArr[4] = new SqlParameter(LocalDBProperties.Param_EstTime, task.EstimatedHours);
                prmArr[5] = new SqlParameter(LocalDBProperties.Param_ActualTime, SqlDbType.BigInt);
                prmArr[6] = new SqlParameter(LocalDBProperties.Param_LabType, task.LaborType);
                // Rate, rate description and texts are always saved as empty strings.
                prmArr[7] = new SqlParameter(LocalDBProperties.Param_LabRat, "");
                prmArr[8] = new SqlParameter(LocalDBProperties.Param_RateDesc, "");
                prmArr[9] = new SqlParameter(LocalDBProperties.Param_Texts, "");
                // The task component code and description are saved alongside the task.
                prmArr[10] = new SqlParameter(LocalDBProperties.Param_TaskComponentCode, task.TaskComponentCode);
                prmArr[11] = new SqlParameter(LocalDBProperties.Param_TaskComponentDescription, task.TaskComponentDescription);
                // This saves into the local database, not the ERP.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_SAVE, prmArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - TaskCode:" + task.TaskCode;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
        }


        /// <summary>
        /// Deletes a task from the local database by its ID.
        /// </summary>
        public void DeleteTask(pribeVik.ServiceTechManager.DataContracts.Task task, string employeeNo)
        {

            string logMethodName = className + ".DeleteTask";
            string parameterdetails = string.Empty;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters -TaskCode:" + task.TaskCode;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] prmArr = new SqlParameter[1];
                // The delete is keyed only by TaskID; the other task fields are used just for
                // logging.
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_ID, task.TaskID);
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TASK_DELETE, prmArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters TaskCode" + task.TaskCode;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }

        }

        /// <summary>
        /// Searches ERP task codes by text in the data language. Returns null when nothing matches.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] activSearchdtask(string company, string SearchText, bool excludePredefinedTasks, string employeeNo, string DataLanguage)
        {

            string logMethodName = className + ".activSearchdtask";
            string parameterdetails = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] taskcode = null;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company:" + company + Environment.NewLine +
                                              "searchText:" + SearchText + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                // A null or empty data language selects the non-ML procedure with "en_US".
                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string sp_name = (Language_Code != "en_US") ? LocalDBProperties.GETALL_TASK_ML : LocalDBProperties.GETALL_TASK;
                SqlParameter[] prmArr = new SqlParameter[4];
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                prmArr[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                // The flag goes to the procedure so it can leave out predefined tasks.
                prmArr[2] = new SqlParameter(LocalDBProperties.Param_ExcludePredefinedTasks, Convert.ToBoolean(excludePredefinedTasks));
                prmArr[3] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sp_name, prmArr);

                // When the result has no table or no rows, the method returns null, not an empty
                // array.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count, so each row fills exactly one slot in
                    // order.
                    taskcode = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[ds.Tables[0].Rows.Count];
                    int count = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        taskcode[count] = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster();
                        // A missing TaskCode or Description column throws from the row indexer.
                        taskcode[count].TaskCode = dr["TaskCode"].ToString();
                        taskcode[count].TaskDescription = dr["Description"].ToString();
                        count++;
                    }
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (IndexOutOfRangeException ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company:" + company + Environment.NewLine +
                                              "searchText:" + SearchText + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                // Only an IndexOutOfRangeException raised from the DataSet's table collection
                // indexer is replaced by a generic database message. Any other
                // IndexOutOfRangeException is rethrown as is.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                #endregion
                throw;
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company:" + company + Environment.NewLine +
                                              "searchText:" + SearchText + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return taskcode;
        }

        /// <summary>
        /// Searches ERP travel task codes by text in the data language. Returns null when nothing
        /// matches.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] activSearchdtravelcodetask(string company, string SearchText, string employeeNo, string DataLanguage)
        {

            string logMethodName = className + ".activSearchdtravelcodetask";
            string parameterdetails = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] taskcode = null;
            try
            {

                // The language is resolved before tracing starts. That keeps the parameter log
                // unaffected and chooses the procedure early.
                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string sp_name = (Language_Code != "en_US") ? LocalDBProperties.GETALL_TravelTASK_ML : LocalDBProperties.GETALL_TravelTASK;
                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters -company:" + company + Environment.NewLine +
                                              "SearchText:" + SearchText;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] prmArr = new SqlParameter[3];
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                prmArr[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                prmArr[2] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sp_name, prmArr);

                // When there are no rows the result is null, not an empty array.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    taskcode = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[ds.Tables[0].Rows.Count];
                    int count = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        taskcode[count] = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster();
                        taskcode[count].TaskCode = dr["TaskCode"].ToString();
                        taskcode[count].TaskDescription = dr["Description"].ToString();
                        count++;
                    }
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (IndexOutOfRangeException ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters -company:" + company + Environment.NewLine +
                                              "SearchText:" + SearchText;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                // As in activSearchdtask, only a failure in the table collection indexer becomes
                // the generic database message.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                #endregion
                throw;
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters -company:" + company + Environment.NewLine +
                                              "SearchText:" + SearchText;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return taskcode;
        }


        /// <summary>
        /// Search Cost Component
        /// </summary>
        /// <param name="company"></param>
        /// <param name="SearchText"></param>
        /// <returns></returns>
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] SearchdCostComponent(string company, string SearchText, string employeeNo, string DataLanguage)
        {
            string logMethodName = className + ".SearchdCostComponent";
            string parameterdetails = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] taskcode = null;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters -company:" + company + Environment.NewLine +
                                              "SearchText:" + SearchText;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                // A null or empty data language selects the non-ML procedure with "en_US".
                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string sp_name = (Language_Code != "en_US") ? LocalDBProperties.GETALL_CostComponent_ML : LocalDBProperties.GETALL_CostComponent;
                SqlParameter[] prmArr = new SqlParameter[3];
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                prmArr[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                prmArr[2] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sp_name, prmArr);

                // When there are no rows the result is null, not an empty array.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    taskcode = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[ds.Tables[0].Rows.Count];
                    int count = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        taskcode[count] = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster();
                        // Cost components come back in Code and CodeDescription columns. They are
                        // carried in the same TaskCodesMaster shape used for task codes.
                        taskcode[count].TaskCode = dr["Code"].ToString();
                        taskcode[count].TaskDescription = dr["CodeDescription"].ToString();
                        count++;
                    }
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (IndexOutOfRangeException ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters -company:" + company + Environment.NewLine +
                                              "SearchText:" + SearchText;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                // Only a failure in the table collection indexer becomes the generic database
                // message. Other exceptions pass through without being logged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                #endregion
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return taskcode;
        }

        /// <summary>
        /// Save OtherLines to bde
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="costcomp"></param>
        /// <param name="estimatemiles"></param>
        /// <param name="actualmiles"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string SaveOtherLines(string companyName, string serviceOrder, string segment, string costcomp, decimal estimatemiles, decimal actualmiles, string employeeNo)
        {
            string logMethodName = "SaveOtherLines";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            // The company must be numeric. It is parsed before the try block, so a bad value
            // throws FormatException here without an exception log entry.
            objActivationType.company = Convert.ToInt32(companyName);
            // The Specified flag makes the serializer emit the company number.
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            // The endpoint URL and timeout come from configuration for every call, so each request
            // targets the configured service.
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            InsertOtherDetailsRequestTypeESTServiceOrder[] objInvestOtherDetailsRequestTypeESTServiceOrderArr = new InsertOtherDetailsRequestTypeESTServiceOrder[1];
            InsertOtherDetailsRequestType objInsertOtherDetailsRequestType = new InsertOtherDetailsRequestType();
            InsertOtherDetailsResponseType objInsertOtherDetailsResponseType = new InsertOtherDetailsResponseType();
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters -company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "costComponent:" + costcomp + Environment.NewLine +
                                              "estMiles" + estimatemiles.ToString() + Environment.NewLine +
                                              "actualmiles:" + actualmiles.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                objInvestOtherDetailsRequestTypeESTServiceOrderArr[0] = new InsertOtherDetailsRequestTypeESTServiceOrder();
                objInvestOtherDetailsRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objInvestOtherDetailsRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;
                objInvestOtherDetailsRequestTypeESTServiceOrderArr[0].serviceCostComponent = costcomp;
                // Actual and estimated quantities are taken as decimals, as the parameter names
                // suggest, and passed through unchanged.
                objInvestOtherDetailsRequestTypeESTServiceOrderArr[0].serviceOtherActualQuantity = actualmiles;
                objInvestOtherDetailsRequestTypeESTServiceOrderArr[0].serviceOtherEstimatedQuantity = estimatemiles;
               
                // The employee code is attached only when the setting is present and parses as a
                // boolean true. A present value that is not "true" or "false" throws
                // FormatException.
                if (ApplicationParameters.Instance.AppConfigs.SendEmpCodeForOthersBDE != null && Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.SendEmpCodeForOthersBDE))
                {
                    objInvestOtherDetailsRequestTypeESTServiceOrderArr[0].employeeCode = employeeNo;
                }
                objInsertOtherDetailsRequestType.DataArea = objInvestOtherDetailsRequestTypeESTServiceOrderArr;
                objInsertOtherDetailsResponseType = objESTServiceOrderEndPoint.InsertOtherDetails(objInsertOtherDetailsRequestType);

                if (objInsertOtherDetailsResponseType != null
                    && objInsertOtherDetailsResponseType.DataArea != null && objInsertOtherDetailsResponseType.DataArea.Length > 0)
                {
                    // On success the method's string result is the new service line number, not an
                    // error text. Callers have to tell the two apart by what the string holds.
                    error = objInsertOtherDetailsResponseType.DataArea[0].serviceLineNumber;
                }
                // The returned line number doubles as the success signal. A value at or below zero
                // means the ERP added no line, so only then are its error messages collected and
                // thrown. A positive line number is returned as is, even if error messages came
                // with it.
                if ((string.IsNullOrEmpty(error) || Convert.ToInt32(error) <= 0) && objInsertOtherDetailsResponseType != null
                  && objInsertOtherDetailsResponseType.InformationArea != null && objInsertOtherDetailsResponseType.InformationArea.Length > 0)
                {
                    // Only messages of type E count as errors. Each one is appended with a
                    // newline, so two errors give "msg1\nmsg2\n".
                    foreach (InformationMessage IM in objInsertOtherDetailsResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }
                    // The thrown exception is tagged with Source "eXtend" so that the catch below
                    // can tell ERP errors from other failures.
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The message is captured before the rethrow decision, so ERP errors reach the
                // caller through the return value.
                error = ex.Message;
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "costComponent:" + costcomp + Environment.NewLine +
                                              "estMiles" + estimatemiles.ToString() + Environment.NewLine +
                                              "actualmiles:" + actualmiles.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // Exceptions tagged with Source "eXtend" carry the ERP's own error messages. They
                // are logged and handed back as the returned string instead of being thrown. Every
                // other failure, such as a transport fault or timeout, is rethrown unchanged.
                if (ex.Source != "eXtend")
                    throw;
            }
            return error;
        }

        /// <summary>
        /// Delete OtherLines to bde
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="lineno"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string DeleteOtherLines(string companyName, string serviceOrder, string segment, string lineno, string employeeNo)
        {
            string logMethodName = className + ".DeleteOtherLines";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            // The company must be numeric. It is parsed outside the try block, so a bad value
            // throws without being logged.
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            objActivationType.company = Convert.ToInt32(companyName);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            DeleteOthersLinesRequestTypeESTServiceOrder[] objDeleteOthersLinesRequestTypeESTServiceOrderArr = new DeleteOthersLinesRequestTypeESTServiceOrder[1];
            DeleteOthersLinesRequestType objDeleteOthersLinesRequestType = new DeleteOthersLinesRequestType();
            DeleteOthersLinesResponseType objDeleteOthersLinesResponseType = new DeleteOthersLinesResponseType();
            DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity[] objDeleteOthersLinesRequestTypeESTServiceOrderLineQuantityArr = new DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity[1];
            DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity objDeleteOthersLinesRequestTypeESTServiceOrderLineQuantity = new DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity();
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                objDeleteOthersLinesRequestTypeESTServiceOrderArr[0] = new DeleteOthersLinesRequestTypeESTServiceOrder();
                objDeleteOthersLinesRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objDeleteOthersLinesRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;
                // One request deletes exactly one other line, identified by lineno and passed as
                // text.
                objDeleteOthersLinesRequestTypeESTServiceOrderLineQuantity.lineNo = lineno;
                objDeleteOthersLinesRequestTypeESTServiceOrderLineQuantityArr[0] = objDeleteOthersLinesRequestTypeESTServiceOrderLineQuantity;
                objDeleteOthersLinesRequestTypeESTServiceOrderArr[0].LineQuantity = objDeleteOthersLinesRequestTypeESTServiceOrderLineQuantityArr;
                objDeleteOthersLinesRequestType.DataArea = objDeleteOthersLinesRequestTypeESTServiceOrderArr;
                objDeleteOthersLinesResponseType = objESTServiceOrderEndPoint.DeleteOthersLines(objDeleteOthersLinesRequestType);

                // Any error-type message makes the call fail. Non-error messages alone leave the
                // return value empty.
                if (objDeleteOthersLinesResponseType != null
                  && objDeleteOthersLinesResponseType.InformationArea != null && objDeleteOthersLinesResponseType.InformationArea.Length > 0)
                {
                    foreach (InformationMessage IM in objDeleteOthersLinesResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion

            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // ERP errors are returned as text; other exceptions are rethrown unchanged.
                error = ex.Message;
                if (ex.Source != "eXtend")
                    throw;

            }
            return error;
        }
        /// <summary>
        /// Update OtherLines to bde
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="miles"></param>
        /// <param name="otherlineno"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string UpdateOtherLines(string companyName, string serviceOrder, string segment, decimal miles, int otherlineno, string employeeNo)
        {
            string logMethodName = className + ".UpdateOtherLines";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            objActivationType.company = Convert.ToInt32(companyName);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            UpdateOthersQuantityRequestTypeESTServiceOrder[] objUpdateOthersQuantityRequestTypeESTServiceOrderArr = new UpdateOthersQuantityRequestTypeESTServiceOrder[1];
            UpdateOthersQuantityRequestType objUpdateOthersQuantityRequestType = new UpdateOthersQuantityRequestType();
            UpdateOthersQuantityResponseType objUpdateOthersQuantityResponseType = new UpdateOthersQuantityResponseType();
            UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity[] objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantityArr = new UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity[1];
            UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity = new UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity();
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "Miles:" + miles.ToString() + Environment.NewLine +
                                              "otherLineNo" + otherlineno.ToString();
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                objUpdateOthersQuantityRequestTypeESTServiceOrderArr[0] = new UpdateOthersQuantityRequestTypeESTServiceOrder();
                objUpdateOthersQuantityRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objUpdateOthersQuantityRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;
                // The line number is sent as text and the miles as the new quantity for that line.
                objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity.lineNo = otherlineno.ToString();
                objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity.quantity = miles;
                objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantityArr[0] = objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity;
                objUpdateOthersQuantityRequestTypeESTServiceOrderArr[0].LineQuantity = objUpdateOthersQuantityRequestTypeESTServiceOrderLineQuantityArr;
                objUpdateOthersQuantityRequestType.DataArea = objUpdateOthersQuantityRequestTypeESTServiceOrderArr;
                objUpdateOthersQuantityResponseType = objESTServiceOrderEndPoint.UpdateOthersQuantity(objUpdateOthersQuantityRequestType);

                if (objUpdateOthersQuantityResponseType != null
                    && objUpdateOthersQuantityResponseType.DataArea != null && objUpdateOthersQuantityResponseType.DataArea.Length > 0
                    && objUpdateOthersQuantityResponseType.DataArea[0].LineQuantity != null && objUpdateOthersQuantityResponseType.DataArea[0].LineQuantity.Length > 0)
                {
                    // The error variable is first set to the line number echoed by the ERP. Error
                    // messages, if any, are then appended after that number.
                    error = objUpdateOthersQuantityResponseType.DataArea[0].LineQuantity[0].lineNo;
                }
                if (objUpdateOthersQuantityResponseType != null
                  && objUpdateOthersQuantityResponseType.InformationArea != null && objUpdateOthersQuantityResponseType.InformationArea.Length > 0)
                {
                    foreach (InformationMessage IM in objUpdateOthersQuantityResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }

            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "Miles:" + miles.ToString() + Environment.NewLine +
                                              "otherLineNo" + otherlineno.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // ERP errors are returned as text; other exceptions are rethrown unchanged.
                error = ex.Message;
                if (ex.Source != "eXtend")
                    throw;
            }
            return error;

        }
        /// <summary>
        /// Delete Other Lines
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="employeeNo"></param>
        public void DeleteOtherLines(string companyName, string serviceOrder, string segment, string employeeNo)
        {
            string logMethodName = className + ".DeleteOtherLines";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            // The company must be numeric. It is parsed before the try block.
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            objActivationType.company = Convert.ToInt32(companyName);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            DeleteOthersLinesRequestTypeESTServiceOrder[] objDeleteOthersLinesRequestTypeESTServiceOrder = new DeleteOthersLinesRequestTypeESTServiceOrder[1];
            DeleteOthersLinesRequestType objDeleteOthersLinesRequestType = new DeleteOthersLinesRequestType();
            DeleteOthersLinesResponseType objDeleteOthersLinesResponseType = new DeleteOthersLinesResponseType();
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                objDeleteOthersLinesRequestTypeESTServiceOrder[0] = new DeleteOthersLinesRequestTypeESTServiceOrder();
                objDeleteOthersLinesRequestTypeESTServiceOrder[0].serviceOrderNo = serviceOrder;
                objDeleteOthersLinesRequestTypeESTServiceOrder[0].serviceSegmentNo = segment;
                objDeleteOthersLinesRequestType.DataArea = objDeleteOthersLinesRequestTypeESTServiceOrder;
                // This overload sends DeleteOthersLines for the whole segment, without a line
                // number.
                objDeleteOthersLinesResponseType = objESTServiceOrderEndPoint.DeleteOthersLines(objDeleteOthersLinesRequestType);
                if (objDeleteOthersLinesResponseType != null
                  && objDeleteOthersLinesResponseType.InformationArea != null && objDeleteOthersLinesResponseType.InformationArea.Length > 0)
                {
                    foreach (InformationMessage IM in objDeleteOthersLinesResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyName + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // ERP errors are only logged here. Since the method returns void, the caller sees
                // a normal return.
                error = ex.Message;
                if (ex.Source != "eXtend")
                    throw;
            }
        }
        /// <summary>
        /// Fetch tasks from labor entry service
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="sosegmentno"></param>
        /// <returns></returns>
        public DataSet GetTaskFromLaborEntry(string companyName, string serviceOrder, string sosegmentno, string EmployeeNo, string DataLanguage)
        {

            string logMethodName = className + ".GetLaborEntryTask";
            string parameterdetails = string.Empty;
            DataSet tasks = null;
            try
            {
                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - employeeno:" + EmployeeNo + Environment.NewLine +
                                              "companyName:" + companyName;
                    LogUtility.AddLogDetails(EmployeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                // A null or empty data language selects the non-ML procedure with "en_US".
                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string strStoredProcerd = (Language_Code != "en_US") ? LocalDBProperties.Get_LABOUR_ENTRY_TASK_ML : LocalDBProperties.Get_LABOUR_ENTRY_TASK;
                SqlParameter[] paramArr = new SqlParameter[4];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_Company, companyName);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_ServiceOrderNo, serviceOrder);
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, sosegmentno);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                tasks = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strStoredProcerd, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(EmployeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - employeeno:" + EmployeeNo + Environment.NewLine +
                                              "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(EmployeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return tasks;
        }

        /// <summary>
        /// Add a new Task to Labor Lines in BDE
        /// </summary>
        /// <param name="companyNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="taskCode"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string AddTask(string companyNo, string serviceOrder, string segment, string taskCode, decimal estimatedHrs, string employeeNo, string DataLanguage, string CultureID)
        {
            string logMethodName = className + ".AddTask";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            // The company must be numeric and is parsed before logging starts, so a bad value
            // throws FormatException unlogged.
            objActivationType.company = Convert.ToInt32(companyNo);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            InsertLaborDetailsRequestType[] objInsertLaborDetailsRequestTypeArr = new InsertLaborDetailsRequestType[1];
            InsertLaborDetailsResponseType objInsertLaborDetailsResponseType = new InsertLaborDetailsResponseType();
            InsertLaborDetailsRequestTypeESTServiceOrder[] objInsertLaborDetailsRequestTypeESTServiceOrderArr = new InsertLaborDetailsRequestTypeESTServiceOrder[1];
            try
            {
                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company" + companyNo + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "TaskCode:" + taskCode + Environment.NewLine +
                                              "EstimatedHrs" + estimatedHrs.ToString();
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                DataSet CulDataset = SettingsClass.GetERPCultureID();
                // This query is deferred and runs only at FirstOrDefault below. If no row has a
                // CultureID equal to the given string, FirstOrDefault yields null and the ToString
                // call throws. That exception does not carry Source "eXtend", so it surfaces as
                // "GenericBDEError".
                var dlcode = from a in CulDataset.Tables[0].AsEnumerable()
                             where a.Field<int>("CultureID").ToString() == CultureID
                             select a.Field<object>("ERPCultureID").ToString();
                string ERPDataLang = "";
                if (!string.IsNullOrEmpty(DataLanguage))
                {
                    ERPDataLang = DataLanguage;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                // The data language is matched on the ERPDataLang column, and the ERPCultureID of
                // the first match is sent. A null or empty DataLanguage is looked up as "en_US",
                // so that row must exist in the culture table.
                var dlangcode = from a in CulDataset.Tables[0].AsEnumerable()
                                where a.Field<string>("ERPDataLang").ToString() == ERPDataLang
                                select a.Field<object>("ERPCultureID").ToString();
                objInsertLaborDetailsRequestTypeArr[0] = new InsertLaborDetailsRequestType();
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0] = new InsertLaborDetailsRequestTypeESTServiceOrder();
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].serviceTask = taskCode;
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].serviceEstimatedHours = estimatedHrs;
                // The add, update and delete labor calls all send the same fixed source value
                // "20". Keep them in step if it changes.
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].source = "20";
                // The employee number is trimmed before it is sent as the ERP user. A null
                // employee number throws here and ends as "GenericBDEError".
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].user = employeeNo.Trim();
                // The system language comes from the caller's CultureID and the data language from
                // DataLanguage. Both are resolved through the same culture table and sent as
                // ERPCultureID values.
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].sysLanguage = dlcode.FirstOrDefault().ToString();
                objInsertLaborDetailsRequestTypeESTServiceOrderArr[0].dataLanguage = dlangcode.FirstOrDefault().ToString();
                objInsertLaborDetailsRequestTypeArr[0].DataArea = objInsertLaborDetailsRequestTypeESTServiceOrderArr;
                // A single request carries one labor line for the given task and estimated hours.
                objInsertLaborDetailsResponseType = objESTServiceOrderEndPoint.InsertLaborDetails(objInsertLaborDetailsRequestTypeArr[0]);
                if (objInsertLaborDetailsResponseType != null
                  && objInsertLaborDetailsResponseType.InformationArea != null && objInsertLaborDetailsResponseType.InformationArea.Length > 0)
                {

                    foreach (InformationMessage IM in objInsertLaborDetailsResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyNo + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "TaskCode:" + taskCode + Environment.NewLine +
                                              "EstimatedHrs" + estimatedHrs.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // ERP-reported errors are swallowed here and returned as text. An empty return
                // therefore means the ERP reported no error message.
                error = ex.Message;
                // Any failure not raised from ERP messages is replaced by an exception whose
                // message is "GenericBDEError". The original message and stack trace survive only
                // in the exception log written just above.
                if (ex.Source != "eXtend")
                    throw new Exception("GenericBDEError");
            }
            return error;
        }
        /// <summary>
        /// Update a Task in Labor Lines in BDE
        /// </summary>
        /// <param name="companyNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="estimatedHrs"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string UpdateTask(string companyNo, string serviceOrder, string segment, decimal estimatedHrs, string lineNo, string employeeNo, string DataLanguage, string CultureID)
        {
            string logMethodName = className + ".UpdateTask";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            // The company must be numeric and is parsed outside the try block.
            objActivationType.company = Convert.ToInt32(companyNo);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            UpdateLaborQuantityRequestType[] objUpdateLaborQuantityRequestTypeArr = new UpdateLaborQuantityRequestType[1];
            UpdateLaborQuantityResponseType objUpdateLaborQuantityResponseType = new UpdateLaborQuantityResponseType();
            UpdateLaborQuantityRequestTypeESTServiceOrder[] objUpdateLaborQuantityRequestTypeESTServiceOrderArr = new UpdateLaborQuantityRequestTypeESTServiceOrder[1];
            UpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[] objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity = new UpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[1];
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company" + companyNo + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "EstimatedHrs" + estimatedHrs.ToString();
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                DataSet CulDataset = SettingsClass.GetERPCultureID();
                // This is the same deferred culture lookup as in AddTask. An unmatched CultureID
                // or data language fails at FirstOrDefault and surfaces as "GenericBDEError".
                var dlcode = from a in CulDataset.Tables[0].AsEnumerable()
                             where a.Field<int>("CultureID").ToString() == CultureID
                             select a.Field<object>("ERPCultureID").ToString();
                string ERPDataLang = "";
                if (!string.IsNullOrEmpty(DataLanguage))
                {
                    ERPDataLang = DataLanguage;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                var dlangcode = from a in CulDataset.Tables[0].AsEnumerable()
                                where a.Field<string>("ERPDataLang").ToString() == ERPDataLang
                                select a.Field<object>("ERPCultureID").ToString();

                objUpdateLaborQuantityRequestTypeArr[0] = new UpdateLaborQuantityRequestType();
                objUpdateLaborQuantityRequestTypeESTServiceOrderArr[0] = new UpdateLaborQuantityRequestTypeESTServiceOrder();
                objUpdateLaborQuantityRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objUpdateLaborQuantityRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;

                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0] = new UpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity();
                // The labor line to change is identified only by lineNo. Its quantity is replaced
                // with estimatedHrs.
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].lineNo = lineNo;
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].source = "20";
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].user = employeeNo.Trim();
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].sysLanguage = dlcode.FirstOrDefault().ToString();
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].dataLanguage = dlangcode.FirstOrDefault().ToString();
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].quantity = estimatedHrs;
                // With XmlSerializer-generated proxies, a value-type field is only written to the
                // request when its Specified flag is true. Without this line the quantity would
                // not be sent.
                objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity[0].quantitySpecified = true;
                objUpdateLaborQuantityRequestTypeESTServiceOrderArr[0].LineQuantity = objUpdateLaborQuantityRequestTypeESTServiceOrderLineQuantity;

                objUpdateLaborQuantityRequestTypeArr[0].DataArea = objUpdateLaborQuantityRequestTypeESTServiceOrderArr;
                objUpdateLaborQuantityResponseType = objESTServiceOrderEndPoint.UpdateLaborQuantity(objUpdateLaborQuantityRequestTypeArr[0]);
                if (objUpdateLaborQuantityResponseType != null
                  && objUpdateLaborQuantityResponseType.InformationArea != null && objUpdateLaborQuantityResponseType.InformationArea.Length > 0)
                {
                    foreach (InformationMessage IM in objUpdateLaborQuantityResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }

                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyNo + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment + Environment.NewLine +
                                              "EstimatedHrs" + estimatedHrs.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // ERP errors come back as the return string. Other failures are rethrown as
                // "GenericBDEError".
                error = ex.Message;
                // For generic BDE message
                if (ex.Source != "eXtend")
                    throw new Exception("GenericBDEError");
            }
            return error;
        }

        /// <summary>
        /// Delete a Task in Labor Lines in BDE
        /// </summary>
        /// <param name="companyNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="lineNo"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string DeleteTask(string companyNo, string serviceOrder, string segment, string lineNo, string employeeNo, string DataLanguage, string CultureID)
        {
            string logMethodName = className + ".DeleteTask";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            // The company must be numeric and is parsed outside the try block.
            objActivationType.company = Convert.ToInt32(companyNo);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            DeleteLaborLinesRequestType[] objDeleteLaborLinesRequestTypeArr = new DeleteLaborLinesRequestType[1];
            DeleteLaborLinesResponseType objDeleteLaborLinesResponseType = new DeleteLaborLinesResponseType();
            DeleteLaborLinesRequestTypeESTServiceOrder[] objDeleteLaborLinesRequestTypeESTServiceOrderArr = new DeleteLaborLinesRequestTypeESTServiceOrder[1];
            DeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[] objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity = new DeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[1];
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company" + companyNo + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                DataSet CulDataset = SettingsClass.GetERPCultureID();
                // This is the same culture lookup as in AddTask. An unmatched CultureID or data
                // language fails at FirstOrDefault and becomes "GenericBDEError".
                var dlcode = from a in CulDataset.Tables[0].AsEnumerable()
                             where a.Field<int>("CultureID").ToString() == CultureID
                             select a.Field<object>("ERPCultureID").ToString();
                string ERPDataLang = "";
                if (!string.IsNullOrEmpty(DataLanguage))
                {
                    ERPDataLang = DataLanguage;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                var dlangcode = from a in CulDataset.Tables[0].AsEnumerable()
                                where a.Field<string>("ERPDataLang").ToString() == ERPDataLang
                                select a.Field<object>("ERPCultureID").ToString();

                objDeleteLaborLinesRequestTypeArr[0] = new DeleteLaborLinesRequestType();
                objDeleteLaborLinesRequestTypeESTServiceOrderArr[0] = new DeleteLaborLinesRequestTypeESTServiceOrder();
                objDeleteLaborLinesRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objDeleteLaborLinesRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;

                objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[0] = new DeleteLaborLinesRequestTypeESTServiceOrderLineQuantity();
                // Only the single line given by lineNo is deleted. No quantity is sent.
                objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[0].lineNo = lineNo;
                objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[0].source = "20";
                objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[0].user = employeeNo.Trim();
                objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[0].sysLanguage = dlcode.FirstOrDefault().ToString();
                objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity[0].dataLanguage = dlangcode.FirstOrDefault().ToString();

                objDeleteLaborLinesRequestTypeESTServiceOrderArr[0].LineQuantity = objDeleteLaborLinesRequestTypeESTServiceOrderLineQuantity;
                objDeleteLaborLinesRequestTypeArr[0].DataArea = objDeleteLaborLinesRequestTypeESTServiceOrderArr;
                objDeleteLaborLinesResponseType = objESTServiceOrderEndPoint.DeleteLaborLines(objDeleteLaborLinesRequestTypeArr[0]);
                if (objDeleteLaborLinesResponseType != null
                  && objDeleteLaborLinesResponseType.InformationArea != null && objDeleteLaborLinesResponseType.InformationArea.Length > 0)
                {
                    foreach (InformationMessage IM in objDeleteLaborLinesResponseType.InformationArea)
                    {
                        if (IM.messageType == InformationMessageMessageType.ERROR)
                        {
                            error = error + IM.messageText + Environment.NewLine;
                        }
                    }
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = "eXtend" };
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company" + companyNo + Environment.NewLine +
                                              "SO:" + serviceOrder + Environment.NewLine +
                                              "segment:" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // ERP-reported errors return as text; any other failure is rethrown as
                // "GenericBDEError".
                error = ex.Message;
                // For generic BDE message
                if (ex.Source != "eXtend")
                    throw new Exception("GenericBDEError");
            }
            return error;
        }

        /// <summary>
        /// Returns auto-suggest task rows from the ERP database, filtered by the given search text,
        /// model, interface, serial number and data language.
        /// </summary>
        public DataSet GetTasksForAutoSuggest(string searchText, bool IsSelectAll, string modelCode, string interfaceId, string serialNo, int noOfRecords, string companyName, string searchDesc, string searchSeparate, string employeeNo, string dataLanguage)
        {

            string logMethodName = className + ".GetTasksForAutoSuggest";
            string parameterdetails = string.Empty;
            DataSet task = null;
            try
            {
                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                               "interfaceId:" + interfaceId + Environment.NewLine +
                                               "serialNo:" + serialNo + Environment.NewLine +
                                               "modelCode:" + modelCode + Environment.NewLine +
                                               "searchText:" + searchText + Environment.NewLine +
                                               "noOfRecords:" + noOfRecords.ToString() + Environment.NewLine +
                                               "companyName:" + companyName + Environment.NewLine +
                                               "DataLanguage:" + dataLanguage;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                // A null or empty data language is treated as "en_US" and selects the stored
                // procedure without the ML suffix. Any other code selects the multi-language
                // variant.
                string Language_Code = string.IsNullOrEmpty(dataLanguage) ? "en_US" : dataLanguage;
                string strStoredProcerd = (Language_Code != "en_US") ? LocalDBProperties.GET_TASKS_FOR_AUTOSUGGEST_ML : LocalDBProperties.GET_TASKS_FOR_AUTOSUGGEST;
                // Only model codes longer than 40 characters are shortened, trimmed and
                // lowercased. For example, a 45-character code keeps its first 40 characters,
                // loses any trailing spaces and is lowercased. Codes of 40 or fewer characters are
                // passed with their case unchanged. A null modelCode throws here.
                if (modelCode.Length > 40)
                {
                    modelCode = modelCode.Substring(0, 40).Trim().ToLower();
                }
                SqlParameter[] paramArr = new SqlParameter[10];
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                // noOfRecords is passed as given; any limit is applied by the procedure.
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_NoOfRecords, noOfRecords);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_Model, modelCode);
                paramArr[4] = new SqlParameter(LocalDBProperties.Param_InterfaceId, interfaceId);
                paramArr[5] = new SqlParameter(LocalDBProperties.Param_SerialNo, serialNo);
                // IsSelectAll, searchDesc and searchSeparate pass straight through to the
                // procedure, which decides how they filter.
                paramArr[6] = new SqlParameter(LocalDBProperties.Param_IsSelectAll, IsSelectAll);
                paramArr[7] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                paramArr[8] = new SqlParameter(LocalDBProperties.Param_SearchDesc, searchDesc);
                paramArr[9] = new SqlParameter(LocalDBProperties.Param_SearchSeprateTask, searchSeparate);
                task = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                                    strStoredProcerd,
                                    paramArr);
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                               "interfaceId:" + interfaceId + Environment.NewLine +
                                               "serialNo:" + serialNo + Environment.NewLine +
                                               "modelCode:" + modelCode + Environment.NewLine +
                                               "searchText:" + searchText + Environment.NewLine +
                                               "noOfRecords:" + noOfRecords.ToString() + Environment.NewLine +
                                               "companyName:" + companyName + Environment.NewLine +
                                               "DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return task;
        }

        /// <summary>
        /// function to get estimated task  from BDE
        /// </summary>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="taskCode"></param>
        /// <param name="companyNo"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public decimal GetTaskEstimatedHours(string serviceOrder, string segment, string taskCode, string companyNo, string employeeNo, string dataLanguage, string cultureID)
        {
            string logMethodName = className + ".GetTaskEstimatedHours";
            string parameterdetails = string.Empty;
            string error = string.Empty;
            // The result stays zero unless the ERP returns a data area without information
            // messages.
            decimal estimatedHours = default(decimal);
            ESTServiceOrderService objESTServiceOrderEndPoint = new ESTServiceOrderService();
            ActivationType objActivationType = new ActivationType();
            // The company must be numeric and is parsed outside the try block.
            objActivationType.company = Convert.ToInt32(companyNo);
            objActivationType.companySpecified = true;
            objESTServiceOrderEndPoint.Activation = objActivationType;
            objESTServiceOrderEndPoint.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            objESTServiceOrderEndPoint.Timeout = Constants.BDETimeout;
            FetchTaskEstimatedHoursRequestType[] objFetchTaskEstimatedHoursRequestTypeArr = new FetchTaskEstimatedHoursRequestType[1];
            FetchTaskEstimatedHoursResponseType objFetchTaskEstimatedHoursResponseType = new FetchTaskEstimatedHoursResponseType();
            FetchTaskEstimatedHoursRequestTypeESTServiceOrder[] objFetchTaskEstimatedHoursRequestTypeESTServiceOrderArr = new FetchTaskEstimatedHoursRequestTypeESTServiceOrder[1];
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                               "serviceOrder:" + serviceOrder + Environment.NewLine +
                                               "segment:" + segment + Environment.NewLine +
                                               "taskCode:" + taskCode + Environment.NewLine +
                                               "companyName:" + companyNo + Environment.NewLine +
                                               "DataLanguage:" + dataLanguage + Environment.NewLine +
                                               "CultureID:" + cultureID;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                objFetchTaskEstimatedHoursRequestTypeArr[0] = new FetchTaskEstimatedHoursRequestType();
                objFetchTaskEstimatedHoursRequestTypeESTServiceOrderArr[0] = new FetchTaskEstimatedHoursRequestTypeESTServiceOrder();
                objFetchTaskEstimatedHoursRequestTypeESTServiceOrderArr[0].serviceOrderNo = serviceOrder;
                objFetchTaskEstimatedHoursRequestTypeESTServiceOrderArr[0].serviceSegmentNo = segment;
                // Hours are requested for one task on one segment. Culture values are logged but
                // not sent.
                objFetchTaskEstimatedHoursRequestTypeESTServiceOrderArr[0].serviceTask = taskCode;
               
                objFetchTaskEstimatedHoursRequestTypeArr[0].DataArea = objFetchTaskEstimatedHoursRequestTypeESTServiceOrderArr;
                objFetchTaskEstimatedHoursResponseType = objESTServiceOrderEndPoint.FetchTaskEstimatedHours(objFetchTaskEstimatedHoursRequestTypeArr[0]);
                if (objFetchTaskEstimatedHoursResponseType != null)
                {
                    if (objFetchTaskEstimatedHoursResponseType.InformationArea != null && objFetchTaskEstimatedHoursResponseType.InformationArea.Length > 0)
                    {
                        foreach (InformationMessage IM in objFetchTaskEstimatedHoursResponseType.InformationArea)
                        {
                            if (IM.messageType == InformationMessageMessageType.ERROR)
                            {
                                error = error + IM.messageText + Environment.NewLine;
                            }
                        }
                        if (!error.Equals(string.Empty))
                            throw new Exception(error) { Source = "eXtend" };
                    }
                    else if (objFetchTaskEstimatedHoursResponseType.DataArea != null && objFetchTaskEstimatedHoursResponseType.DataArea.Length > 0)
                    {
                        estimatedHours = objFetchTaskEstimatedHoursResponseType.DataArea[0].estimatedHours;
                    }
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion

            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                               "serviceOrder:" + serviceOrder + Environment.NewLine +
                                               "segment:" + segment + Environment.NewLine +
                                               "taskCode:" + taskCode + Environment.NewLine +
                                               "companyName:" + companyNo + Environment.NewLine +
                                               "DataLanguage:" + dataLanguage + Environment.NewLine +
                                               "CultureID:" + cultureID;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                // On an ERP-reported error, the captured message is not returned. The method
                // returns the default of zero, so callers cannot tell an error from zero estimated
                // hours.
                error = ex.Message;
                if (ex.Source != "eXtend")
                    throw new Exception("GenericBDEError");
            }
            // Zero is returned when there is no response, no data area, or an ERP error.
            return estimatedHours;
        }

        /// <summary>
        /// Looks up ERP task codes matching one code in the data language. Returns null when none
        /// match.
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] getTaskFromeXtendByCode(string company, string taskCode, string employeeNo, string DataLanguage)
        {
            string logMethodName = className + ".getTaskFromeXtendByCode";
            string parameterdetails = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[] taskcode = null;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = "Parameters - company:" + company + Environment.NewLine +
                                              "taskCode:" + taskCode + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion
                // A null or empty data language selects the non-ML procedure with "en_US".
                string Language_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string sp_name = (Language_Code != "en_US") ? LocalDBProperties.GET_TASK_BY_CODE_ML : LocalDBProperties.GET_TASK_BY_CODE;
                SqlParameter[] prmArr = new SqlParameter[3];
                prmArr[0] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                prmArr[1] = new SqlParameter(LocalDBProperties.Param_TaskCode, taskCode);
                prmArr[2] = new SqlParameter(LocalDBProperties.Param_DLCode, Language_Code);
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sp_name, prmArr);

                // When there are no rows the result is null, not an empty array.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // A code lookup can return several rows, and each one becomes an entry.
                    taskcode = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster[ds.Tables[0].Rows.Count];
                    int count = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        taskcode[count] = new pribeVik.ServiceTechManager.DataContracts.TaskCodesMaster();
                        taskcode[count].TaskCode = dr["TaskCode"].ToString();
                        taskcode[count].TaskDescription = dr["Description"].ToString();
                        count++;
                    }
                }
                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (IndexOutOfRangeException ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company:" + company + Environment.NewLine +
                                              "taskCode:" + taskCode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                // Only a failure in the table collection indexer becomes the generic database
                // message; anything else is rethrown after logging.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                #endregion
                throw;
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - company:" + company + Environment.NewLine +
                                              "taskCode:" + taskCode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return taskcode;
        }

        /// <summary>
        /// Reads started tasks for a user, narrowed by service order, status and segment, from the
        /// local database.
        /// </summary>
        public DataSet GetStartedTasksForUserFilter(string userid, string company, string employeeNo, string serviceorder, string statusfilter, string SOSegment)
        {

            string logMethodName = className + ".GetStartedTasksForUserFilter";
            string parameterdetails = string.Empty;
            DataSet activetasks = null;
            try
            {

                #region START LOG
                bool LogTrace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (LogTrace)
                {
                    parameterdetails = " Parameters - userid:" + userid + Environment.NewLine +
                                              "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_START, parameterdetails, "", "", "");
                }
                #endregion

                SqlParameter[] paramArr = new SqlParameter[5];
                // The user ID fills the employee-number parameter. The service order, status
                // filter and segment narrow the active tasks.
                paramArr[0] = new SqlParameter(LocalDBProperties.Param_employeeno, userid);
                paramArr[1] = new SqlParameter(LocalDBProperties.Param_Company, company);
                paramArr[2] = new SqlParameter(LocalDBProperties.Param_serviceorder, serviceorder);
                paramArr[3] = new SqlParameter(LocalDBProperties.Param_statusfilter, statusfilter);
                paramArr[4] = new SqlParameter(LocalDBProperties.Param_SOSegment, SOSegment);
                activetasks = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                                        LocalDBProperties.TASK_GET_ACTIVETECHNICIANFILTER, paramArr);

                #region END LOG
                if (LogTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region EXCEPTION LOG
                if (parameterdetails == string.Empty)
                {
                    parameterdetails = "Parameters - userid:" + userid + Environment.NewLine +
                                              "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, logMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterdetails, "", ex.Message, ex.StackTrace);
                #endregion
                throw;
            }
            return activetasks;
        }
    }
}
