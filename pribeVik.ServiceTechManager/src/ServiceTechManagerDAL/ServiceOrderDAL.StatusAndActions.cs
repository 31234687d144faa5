/*
 * Runs parameterised SQL commands for service orders and their segments through SqlHelper and
 * traces each call. The reads cover unassigned-order mail details, segment status, labor times for
 * a date range, order search and assigned orders. The writes cover segment status, segment locks
 * and employee actions. Every method follows the same pattern: decide whether tracing is on for
 * the employee, log a start entry with a parameter summary, bind an SqlParameter array, and run it
 * on a connection string from ApplicationParameters.Instance. It then logs an end entry, or on
 * failure logs the parameters, message and stack trace and rethrows. Apart from className, used
 * for the logged method name, the methods read no member of the class and keep nothing between
 * calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using DC = pribeVik.LaborManager.DataContracts;
using pribeVik.DataLibrary;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Logging;
using S = System.Collections.Specialized;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        /// <summary>
        /// Reads the mail details for an unassigned service order. It picks the plain or
        /// multi-language command from the data language, then returns the DataSet that SqlHelper
        /// fills from the eXtend connection.
        /// </summary>
        public DataSet GetUnAssinedSOEmailDetails(string employeeNo, string company, string serviceOrderNo, string DataLanguage)
        {
            // The qualified name ties the start, end and exception entries of one call together in
            // the log.
            string methodName = className + ".GetUnAssinedSOEmailDetails";
            
            // Stays empty until the start entry is built, so the catch block can tell whether it
            // still has to build the summary itself.
            string parameterLog = string.Empty;            
            DataSet ds = null;
            
            try
            {
                // Evaluated inside the try, so a failure in the trace lookup is also logged and
                // rethrown. Because of the short-circuit &&, GetEmpForTraceLog is only asked when
                // logging is enabled globally.
                bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                                   
                if (isLoggingEnabled)
                {
                    // The summary names only the employee and company; the order number and data
                    // language are bound below but not logged.
                    parameterLog = "Parameters - employeeNo:" + employeeNo +
                                                Environment.NewLine + "Company:" + company;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                }

                // Null or empty falls back to en_US, so a caller with no language setting gets the
                // plain command.
                string DLcode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // The string comparison is ordinal and case-sensitive. For example, "en_US"
                // selects GET_UNASSIGNED_MAIL_DETAILS, while "de_DE" or even "en_us" selects the
                // _ML variant.
                string sqlQuery = DLcode != "en_US" ? LocalDBProperties.GET_UNASSIGNED_MAIL_DETAILS_ML : LocalDBProperties.GET_UNASSIGNED_MAIL_DETAILS;
                // The language code is bound for both command variants, so each variant receives
                // the same four parameters.
                SqlParameter[] sqlParam = {
                                           new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                                           new SqlParameter(LocalDBProperties.Param_ServiceOrderNo, serviceOrderNo),
                                           new SqlParameter(LocalDBProperties.Param_DLCode, DLcode)};
                // SqlHelper opens the eXtend connection from the shared ApplicationParameters
                // instance and fills a new DataSet from the command.
                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                sqlQuery, sqlParam);

                // The end entry is written only on success and only when tracing was on at the
                // start.
                if (isLoggingEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the summary when tracing was off or the failure came before it was
                // built, so the exception entry carries the parameters in either case.
                if (parameterLog == string.Empty)
                {
                    parameterLog = "Parameters - employeeNo:" + employeeNo +
                                                Environment.NewLine + "Company:" + company;
                }
                // The exception entry is written whether or not tracing is enabled, unlike the
                // start and end entries.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the real failure after it is logged.
                throw;
            }
            // Only reached when the query succeeded; the caller gets whatever tables the command
            // returned.
            return ds;
        }

        /// <summary>
        /// Writes a segment's status and its completion flag for the employee through a non-query
        /// command on the eXtend connection.
        /// </summary>
        public string UpdateSOSStatus(string company, string SO, string SOS,bool isComplete, string EmployeeNo)
        {

            // Used as the method name in every log entry of this call.
            string methodName = className + ".UpdateSOSStatus";

            string parameterLog = string.Empty; 
            
           
                string status = string.Empty;
                try
                {
                    // Short-circuits, so the per-employee trace lookup runs only when logging is
                    // enabled globally.
                    bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                    
                    if (isLoggingEnabled)
                    {
                        // Only the order number and company go into the summary; the segment, flag
                        // and employee are not logged.
                        parameterLog = "Parameters - SO:" + SO +
                                                    Environment.NewLine + "Company:" + company;

                        LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                    }
                    // isComplete is passed as a bool, so SqlParameter infers a bit type for it
                    // from the value.
                    SqlParameter[] sqlParam = {
                                               new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                               new SqlParameter(LocalDBProperties.Param_ServiceOrder, SO),
                                               new SqlParameter(LocalDBProperties.Param_ServiceSegment, SOS),
                                               new SqlParameter(LocalDBProperties.Param_IsComplete, isComplete),
                                               new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmployeeNo)};
                // The update runs against the eXtend connection, the same store most other methods
                // here use.
                SqlHelper.ExecuteNonQuery(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                LocalDBProperties.UPDATE_SEGMENT_STATUS, sqlParam);
                // The end entry is skipped when tracing is off for the employee.
                if (isLoggingEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                }
                catch (Exception ex)
                {
                    // Fills in the summary only if the start entry did not already build it.
                    if (parameterLog == string.Empty)
                    {
                        parameterLog = "Parameters - SO:" + SO +
                                                    Environment.NewLine + "Company:" + company;
                    }
                    // Always logs the failure with message and stack trace before rethrowing.
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                    // Rethrows so the caller sees the failure instead of a returned status string.
                    throw;

                }

                return status;
            

        }

        /// <summary>
        /// Reads a segment's status from the pribeVik database, using LocalDBProperties names, not
        /// from eXtend like the other reads.
        /// </summary>
        public DataSet GetStatusDetails(string company, string SO, string SOS, string employeeNo)
        {

            // Prefixes the class name so entries from this method can be found in the trace log.
            string methodName = className + ".GetStatusDetails";

            string parameterLog = string.Empty;
            
            {

                // Declared outside the try so it can be returned after the catch has had its
                // chance to rethrow.
                DataSet ds = null;
                try
                {
                    // The && stops at a disabled global flag before asking whether this employee
                    // is traced.
                    bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                    
                    if (isLoggingEnabled)
                    {
                        // The summary lists order and company but not the segment.
                        parameterLog = "Parameters - SO:" + SO +
                                                    Environment.NewLine + "Company:" + company;

                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                    }

                    // Three parameters only: company, order and segment. The employee number is
                    // used for tracing and is not sent to the database.
                    SqlParameter[] sqlParam = {
                                               new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                               new SqlParameter(LocalDBProperties.Param_ServiceOrder,SO),
                                               new SqlParameter(LocalDBProperties.Param_ServiceSegment,SOS)};
                    // Uses pribeVikConnectionString, so this read is served by a different
                    // database from the eXtend commands around it.
                    ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.pribeVikConnectionString,
                                                    LocalDBProperties.GET_STATUS_FOR_SERVICEORDER_SEGMENT, sqlParam);

                    if (isLoggingEnabled)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the summary on failure when tracing had not built it at the start.
                    if (parameterLog == string.Empty)
                    {
                        parameterLog = "Parameters - SO:" + SO +
                                                    Environment.NewLine + "Company:" + company;
                    }
                    // The exception is logged for every employee, traced or not.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                    throw;

                }
                return ds;
            }
        }

        /// <summary>
        /// Sends a lock request for one task line of a segment. flag and lineNo are bound as
        /// strings, so their format is left to the command.
        /// </summary>
        public void LockSOS(string company,string employeeNo, string serviceOrder, string serviceSegment, string task, string flag, string lineNo)
        {
            // The method name is used in all three kinds of log entry.
            string methodName = className + ".LockSOS";
            string parameterLog = string.Empty;

            try
            {
                // Tracing is decided once and reused for both the start and the end entry.
                bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                
                if (isLoggingEnabled)
                {
                    // The summary holds order and company only; task, flag and line number are not
                    // logged.
                    parameterLog = "Parameters - SO:" + serviceOrder +
                                                Environment.NewLine + "Company:" + company;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                }

                // All seven values are bound by parameter name from LocalDBProperties, matching
                // the names the lock command expects.
                SqlParameter[] sqlParam = {                                        
                                        new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                           new SqlParameter(LocalDBProperties.Param_ServiceOrder,serviceOrder), 
                                           new SqlParameter(LocalDBProperties.Param_ServiceSegment,serviceSegment),
                                           new SqlParameter(LocalDBProperties.Param_task,task), 
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo,employeeNo),
                                           new SqlParameter(LocalDBProperties.Param_Flag,flag),
                                           new SqlParameter(LocalDBProperties.Param_LineNo,lineNo)};
                // Runs the lock through ExecuteNonQuery on the eXtend connection; the method
                // itself returns nothing.
                var stat = SqlHelper.ExecuteNonQuery(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                     LocalDBProperties.pribeVik_LockSOS, sqlParam).ToString();
                // Written only after the lock command completed without throwing.
                if (isLoggingEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Ensures the exception entry has a parameter summary even when tracing was off.
                if (parameterLog == string.Empty)
                {
                    parameterLog = "Parameters - SO:" + serviceOrder +
                                                Environment.NewLine + "Company:" + company;
                }
                // Logs message and stack trace for any employee before rethrowing.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Records an employee action code against a segment line through a non-query command on
        /// the eXtend connection.
        /// </summary>
        public void SaveEmployeeAction(string company,string employeeNo, string serviceOrder, string serviceSegment,string lineNo, int action)
        {
            // Used to label this call's log entries.
            string methodName = className + ".SaveEmployeeAction";
            string parameterLog = string.Empty;
            try
            {
                // Short-circuit check; the employee lookup is skipped when logging is off
                // globally.
                bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                
                if (isLoggingEnabled)
                {
                    // Unlike most methods here, this summary lists every argument, with action
                    // turned into text through ToString. For example:
                    // employeeNo:E1,serviceSegment:10,lineNo:2,action :3.
                    parameterLog = "Parameters - SO:" + serviceOrder +
                                                Environment.NewLine + "Company:" + company + ", employeeNo:" + employeeNo + 
                                                ",serviceSegment:" + serviceSegment + ",lineNo:" + lineNo + ",action :" + action.ToString()
                                                ;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                }

                // The action is passed as an int, so SqlParameter infers an integer type for it.
                SqlParameter[] sqlParam = {                                        
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo,employeeNo), 
                                           new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                                           new SqlParameter(LocalDBProperties.Param_ServiceOrder,serviceOrder),
                                           new SqlParameter(LocalDBProperties.Param_ServiceSegment,serviceSegment),
                                           new SqlParameter(LocalDBProperties.Param_LineNo,lineNo),
                                           new SqlParameter(LocalDBProperties.Param_Action,action)};
              // The non-query runs on the eXtend connection and the method returns nothing to its
              // caller.
              var stat=  SqlHelper.ExecuteNonQuery(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                    LocalDBProperties.SAVE_EMPLOYEE_ACTIONS, sqlParam).ToString();
                // The end entry is written only when tracing was on.
                if (isLoggingEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the same full summary when the start entry was not written.
                if (parameterLog == string.Empty)
                {
                    parameterLog = "Parameters - SO:" + serviceOrder +
                                                Environment.NewLine + "Company:" + company + ", employeeNo:" + employeeNo + 
                                                ",serviceSegment:" + serviceSegment + ",lineNo:" + lineNo + ",action :" + action.ToString()
                                                ;
                }
                // The failure is logged for every employee, traced or not, then rethrown.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Records an action for an assigned segment together with its estimated start and end
        /// times. Both times are converted through GetUtctime for the employee and company before
        /// binding.
        /// </summary>
        public void SaveEmployeeActionAssigned(string company,string employeeNo, string serviceOrder, string serviceSegment, DateTime estStartTime, DateTime estEndTime, int action)
        {
            // Names this method in the log entries.
            string methodName = className + ".SaveEmployeeActionAssigned";
            string parameterLog = string.Empty; 
            
            try
            {
                // Logging decision made once per call and reused for the end entry.
                bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                
                if (isLoggingEnabled)
                {
                    // The summary holds order and company only; the times and action are not
                    // logged.
                    parameterLog = "Parameters - SO:" + serviceOrder +
                                                Environment.NewLine + "Company:" + company;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                }

                // The segment is converted with Convert.ToInt32. "10" binds as 10, null binds as
                // 0, and text such as "A1" throws FormatException, which the catch logs and
                // rethrows.
                SqlParameter[] sqlParam = {                                        
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo,employeeNo), 
                                           new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                                           new SqlParameter(LocalDBProperties.Param_ServiceOrder,serviceOrder),
                                           new SqlParameter(LocalDBProperties.Param_ServiceSegment,Convert.ToInt32(serviceSegment)),
                                           new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,Settings.CurrentContext.GetUtctime(estStartTime,employeeNo,company)),
                                           new SqlParameter(LocalDBProperties.Param_EstimatedEndTime,Settings.CurrentContext.GetUtctime(estEndTime,employeeNo,company)),
                                           new SqlParameter(LocalDBProperties.Param_Action,action)};
                // Executes the assigned-action command on the eXtend connection.
                var stat = SqlHelper.ExecuteNonQuery(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                    LocalDBProperties.SAVE_EMPLOYEE_ACTIONS_ASSIGNED, sqlParam).ToString();
                // The end entry is only written after a successful execute.
                if (isLoggingEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Supplies the summary for the exception entry if tracing had not built it.
                if (parameterLog == string.Empty)
                {
                    parameterLog = "Parameters - SO:" + serviceOrder +
                                                Environment.NewLine + "Company:" + company;
                }
                // Logs message and stack trace for every failure before rethrowing.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                throw;
            }
        }


        //Task:50492 -Start
        //Method to Get Labor Specific Details based on the Employee Number and Start and End Dates.
        public DataSet GetLaborSpecificDetailForSpecificDates(string employeeNo, DateTime startDate, DateTime endDate, string company,string DataLanguage)
        {
            // Returns the employee's labor times between two dates. Both dates go through
            // GetUtctime for the employee and company, and the data language picks the plain or
            // multi-language command.
            string methodName = className + ".GetLaborSpecificDetailForSpecificDates";

            string parameterLog = string.Empty; 
            
            {

                // Stays null unless the query completes; a failure leaves through the rethrow
                // instead of returning null.
                DataSet ds = null;
                try
                {
                    // Short-circuits the per-employee trace check when logging is off globally.
                    bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                   
                    if (isLoggingEnabled)
                    {
                        // The summary uses DateTime.ToString, so the logged dates follow the
                        // current culture's format.
                        parameterLog = "Parameters - employeeNo:" + employeeNo +
                                                    Environment.NewLine + "startDate:" + startDate.ToString() +
                                                    Environment.NewLine + "endDate:" + endDate.ToString() +
                                                    Environment.NewLine + "Company:" + company +
                                                    Environment.NewLine;

                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                    }
                    // Null or empty DataLanguage becomes en_US.
                    string DLcode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                    // Only an exact, case-sensitive "en_US" keeps GET_MY_TIMES; any other code
                    // selects GET_MY_TIMES_ML.
                    string sqlQuery = DLcode != "en_US" ? LocalDBProperties.GET_MY_TIMES_ML : LocalDBProperties.GET_MY_TIMES;
                    SqlParameter[] sqlParam = {
                                            new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                                           new SqlParameter(LocalDBProperties.Param_startdate, Settings.CurrentContext.GetUtctime(startDate,employeeNo,company)),
                                           new SqlParameter(LocalDBProperties.Param_enddate, Settings.CurrentContext.GetUtctime(endDate,employeeNo,company)),
                                           new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                                           new SqlParameter(LocalDBProperties.Param_DLCode, DLcode)};
                    // Fills the DataSet from the eXtend connection with the chosen command.
                    ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                    sqlQuery, sqlParam);

                    // The end entry depends on the tracing decision taken at the start.
                    if (isLoggingEnabled)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the date summary for the exception entry when it was not built
                    // earlier.
                    if (parameterLog == string.Empty)
                    {
                        parameterLog = "Parameters - employeeNo:" + employeeNo +
                                                    Environment.NewLine + "startDate:" + startDate.ToString() +
                                                    Environment.NewLine + "endDate:" + endDate.ToString() +
                                                    Environment.NewLine + "Company:" + company +
                                                    Environment.NewLine;
                    }
                    // Logs every failure, traced or not, and then rethrows it.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                    throw;

                }
                return ds;
            }
        }
        //Task:50492 -End
        public DataSet GetServiceorderandseg(string company, string Searchtext, string ServiceCenter, string employeeNo)
        {
            // Searches orders and segments by free text within a service center. It uses
            // Param_Company rather than Param_CompanyName and has no language switch.
            string methodName = className + ".GetServiceorderandseg";

            string parameterLog = string.Empty;           
            {

                // Returned only when the search command succeeds.
                DataSet ds = null;
                try
                {
                    // The employee number here is only used for tracing; it is not bound to the
                    // query.
                    bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                    
                    if (isLoggingEnabled)
                    {
                        // The summary lists company, search text and service center, each on its
                        // own line.
                        parameterLog = "Parameters - Company: " + company +
                                                    Environment.NewLine + "Searchtext:" + Searchtext +
                                                    Environment.NewLine + "ServiceCenter:" + ServiceCenter +
                                                    Environment.NewLine;

                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                    }

                    // The search text is bound as given, including null or empty values; the
                    // matching rules belong to the command.
                    SqlParameter[] sqlParam = {                                        
                                           new SqlParameter(LocalDBProperties.Param_Company, company),
                                           new SqlParameter(LocalDBProperties.Param_SearchText, Searchtext),
                                           new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter)};
                    // Runs GET_Workorder on the eXtend connection and returns its tables.
                    ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                    LocalDBProperties.GET_Workorder, sqlParam);

                    // The end entry is written only for traced employees.
                    if (isLoggingEnabled)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the summary if the start entry did not.
                    if (parameterLog == string.Empty)
                    {
                        parameterLog = "Parameters - Company: " + company +
                                                    Environment.NewLine + "Searchtext:" + Searchtext +
                                                    Environment.NewLine + "ServiceCenter:" + ServiceCenter +
                                                    Environment.NewLine;
                    }
                    // Logs the failure for any employee and rethrows.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                    throw;
                }

                return ds;
            }
        }


        /// <summary>
        /// Reads assigned orders for an Employee object. The language comes from
        /// employee.ERPDataLang, and the estimated times are converted with the employee's own time
        /// zone. employee must not be null: it is read both in the try and again in the catch.
        /// </summary>
        public DataSet GetAssignedorder(string company,Employee employee, string SO, string SOS, DateTime eststartDate, DateTime estendDate)
        {
            // Labels this call in the log.
            string methodName = className + ".GetAssignedorder";

            string parameterLog = string.Empty; 
            
            {

                // Declared before the try so it can be returned once the query succeeds.
                DataSet ds = null;
                try
                {
                    // Tracing is keyed on employee.EmployeeNo, the same number that is bound
                    // below.
                    bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                        
                    if (isLoggingEnabled)
                    {
                        // The summary includes dates, company, order and segment on separate
                        // lines.
                        parameterLog = "Parameters -employeeNo:" + employee.EmployeeNo +
                                                    Environment.NewLine + "startDate:" + eststartDate.ToString() +
                                                    Environment.NewLine + "endDate:" + estendDate.ToString() +
                                                    Environment.NewLine + "Company:" + company +
                                                    Environment.NewLine +
                                                    "SO:" + SO + Environment.NewLine + 
                                                    "SOS:" + SOS;

                        LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                    }
                    // An empty or missing ERPDataLang falls back to en_US and therefore to the
                    // plain command.
                    string DLcode = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                    string sqlQuery = DLcode != "en_US" ? LocalDBProperties.GET_ASSIGNED_ORDER_ML : LocalDBProperties.GET_ASSIGNED_ORDER;
                    // Each time goes to GetUtctime with an empty string and
                    // employee.EmployeeTimeZone, so the conversion uses the employee's zone passed
                    // in directly rather than the two-argument form used elsewhere.
                    SqlParameter[] sqlParam = {
                                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo,employee.EmployeeNo),
                                           new SqlParameter(LocalDBProperties.Param_SONumber,SO),
                                           new SqlParameter(LocalDBProperties.Param_SOSegment,SOS),
                                           new SqlParameter(LocalDBProperties.Param_EstimatedStartTime, Settings.CurrentContext.GetUtctime(eststartDate,employee.EmployeeNo,company,"",employee.EmployeeTimeZone)),
                                           new SqlParameter(LocalDBProperties.Param_EstimatedEndTime, Settings.CurrentContext.GetUtctime(estendDate,employee.EmployeeNo,company,"",employee.EmployeeTimeZone)),
                                           new SqlParameter(LocalDBProperties.Param_DLCode, DLcode)                                           
                                           };
                    // Queries the eXtend connection with the chosen assigned-order command.
                    ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                    sqlQuery, sqlParam);

                    // The end entry is written only on success when tracing is on.
                    if (isLoggingEnabled)
                    {
                        LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            
                catch (Exception ex)
                {
                    // Unlike the other methods, the exception entry here is written only when
                    // tracing is enabled for the employee. With tracing off, the failure is
                    // rethrown with no log entry.
                    if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                    {
                        parameterLog = "Parameters -employeeNo:" + employee.EmployeeNo +
                                                    Environment.NewLine + "startDate:" + eststartDate.ToString() +
                                                    Environment.NewLine + "endDate:" + estendDate.ToString() +
                                                    Environment.NewLine + "Company:" + company +
                                                    Environment.NewLine +
                                                    "SO:" + SO + Environment.NewLine + 
                                                    "SOS:" + SOS;
                        LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                    }
                    // Rethrows the original exception whether or not it was logged.
                    throw;

                }
                // Returns the filled DataSet after a successful query.
                return ds;
            }
        }

        /// <summary>
        /// Uses the same assigned-order commands as GetAssignedorder, but binds eststartDate and
        /// estendDate exactly as given with no time conversion, and takes the language code as a
        /// plain string.
        /// </summary>
        public DataSet GetAssignedorderByUTC(string company, string employeeNo, string SO, string SOS, DateTime eststartDate, DateTime estendDate,string DataLanguage)
        {
            string methodName = className + ".GetAssignedorderByUTC";
            string parameterLog = string.Empty;            
            // Null until the query returns; failures leave through the rethrow.
            DataSet ds = null;
            
            try
            {
                // Short-circuit check, so the employee lookup only runs when logging is enabled
                // globally.
                bool isLoggingEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                
                if (isLoggingEnabled)
                {
                    // No line break precedes DataLanguage, so it follows the segment directly, for
                    // example "SOS:5DataLanguage:fr_FR".
                    parameterLog = "Parameters - employeeNo:" + employeeNo +
                                                Environment.NewLine + "startDate:" + eststartDate.ToString() +
                                                Environment.NewLine + "endDate:" + estendDate.ToString() +
                                                Environment.NewLine + "Company:" + company +
                                                Environment.NewLine +
                                                "SO:" + SO + Environment.NewLine + 
                                                "SOS:" + SOS +
                                                "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterLog, "", "", "");
                }
                // Null or empty DataLanguage becomes en_US.
                string DLcode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Case-sensitive: only "en_US" selects GET_ASSIGNED_ORDER; every other code
                // selects the _ML command.
                string sqlQuery = DLcode != "en_US" ? LocalDBProperties.GET_ASSIGNED_ORDER_ML : LocalDBProperties.GET_ASSIGNED_ORDER;
                SqlParameter[] sqlParam = {
                                           new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                           new SqlParameter(LocalDBProperties.Param_EmployeeNo,employeeNo),
                                           new SqlParameter(LocalDBProperties.Param_SONumber,SO),
                                           new SqlParameter(LocalDBProperties.Param_SOSegment,SOS),
                                           new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,eststartDate),
                                           new SqlParameter(LocalDBProperties.Param_EstimatedEndTime,estendDate),
                                           new SqlParameter(LocalDBProperties.Param_DLCode, DLcode)                                           
                                           };
                // Runs on the eXtend connection; the dates reach the command unchanged.
                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString,
                                                sqlQuery, sqlParam);

                if (isLoggingEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // The exception summary rebuilt here leaves out DataLanguage, unlike the start
                // entry.
                if (parameterLog == string.Empty)
                {
                    parameterLog = "Parameters - employeeNo:" + employeeNo +
                                                Environment.NewLine + "startDate:" + eststartDate.ToString() +
                                                Environment.NewLine + "endDate:" + estendDate.ToString() +
                                                Environment.NewLine + "Company:" + company +
                                                Environment.NewLine +
                                                "SO:" + SO + Environment.NewLine + 
                                                "SOS:" + SOS;
                }
                // Logs every failure with message and stack trace before the rethrow below.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ds;
        }
    }
}
