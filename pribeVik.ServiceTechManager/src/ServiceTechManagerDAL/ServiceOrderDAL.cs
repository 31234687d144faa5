/*
 * Each public method runs one stored procedure against the connection string held by
 * ApplicationParameters.Instance and returns the resulting DataSet to the caller. Every method
 * follows the same steps: decide once whether to trace, build a fixed-size SqlParameter array,
 * pick the base or "_ML" procedure from the data language, execute through
 * SqlHelper.ExecuteDataset, then write an end entry. The data language falls back to "en_US" when
 * it is null or empty, and only that exact value selects the base procedure. On any exception the
 * method logs the parameters, message and stack trace, even with tracing off, and rethrows it
 * unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        #region - Public Methods -

        /// <summary>
        /// Returns pending segments for the employee strEmpID at the given service center. The
        /// separate employeeNo argument only decides and keys the trace log; it is never sent to
        /// the database.
        /// </summary>
        public DataSet getAssignedSOSegments(string strEmpID, string servicecenter, string companyName, string employeeNo, string DataLanguage)
        {
            // The qualified name is the method key in every log entry this method writes.
            string methodName = className + ".getAssignedSOSegments";
            // An empty value here tells the catch block that the start entry never built the
            // parameter text.
            string logContents = string.Empty;
            // Only ever returned after a successful execute, because every exception is rethrown
            // before the return.
            DataSet dsEmployees = null;

            try
            {
                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                // Computed once and reused for the end entry, so start and end entries always come
                // as a pair. Because of the short-circuit, GetEmpForTraceLog is not called at all
                // when logging is globally off.
                if (bNeedTrace)
                {
                    // Records only these three inputs; employeeNo and DataLanguage are left out of
                    // the trace text.
                    logContents = "Parameters - strEmpID:" + strEmpID + System.Environment.NewLine
                                 + "servicecenter:" + servicecenter + System.Environment.NewLine
                                 + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/
                string dlCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // The comparison is ordinal and case-sensitive. For example, null or "" becomes
                // "en_US" and selects the base procedure, while "de_DE" or "EN_US" selects the _ML
                // variant. Either way the resolved code is still passed in @DLCode.
                string getAssignedSOSSegmenSP = dlCode == "en_US" ? LocalDBProperties.GET_PENDING_SO_SEGMENT_DETAILS : LocalDBProperties.GET_PENDING_SO_SEGMENT_DETAILS_ML;
                // The array length must equal the number of assignments below. A slot left
                // unassigned would stay null inside the array handed to the helper.
                SqlParameter[] SQLparams = new SqlParameter[4];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_EmployeeNumber, strEmpID);
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                SQLparams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);

                // Read from the singleton on every call rather than cached, so a changed
                // application setting takes effect on the next query.
                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                // The procedure name and parameter array go straight to the helper. Paging,
                // filtering and language handling all happen inside the chosen procedure.
                dsEmployees = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmenSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    // Written only when the start entry was written, keeping each traced call
                    // bracketed by start and end entries.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                // The exception entry is written whether or not tracing was on. When tracing was
                // off, or the failure came before the start text was built, this rebuilds the
                // parameter text so the entry still names the inputs.
                if (logContents == string.Empty)
                    logContents = "Parameters - strEmpID:" + strEmpID + System.Environment.NewLine
                                + "servicecenter:" + servicecenter + System.Environment.NewLine
                                + "companyName:" + companyName;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller after logging.
                throw;
            }

            return dsEmployees;
        }

        /// <summary>
        /// Same flow as getAssignedSOSegments, but with no employee filter: it returns every
        /// segment for the company and service center. employeeNo is used only for tracing.
        /// </summary>
        public DataSet GetAllSOSSegments(string ServiceCenter, string companyName, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetAllSOSSegments";
            string logContents = string.Empty;
            DataSet dsEmployees = null;

            try
            {
                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bNeedTrace)
                {
                    // Unlike the catch-block text further down, this start text also includes
                    // DataLanguage.
                    logContents = "Parameters - servicecenter:" + ServiceCenter + System.Environment.NewLine
                                 + "companyName:" + companyName + System.Environment.NewLine
                                 + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/
                string dlCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Selects the unfiltered procedure pair instead of the pending one.
                string getAssignedSOSSegmenSP = dlCode == "en_US" ? LocalDBProperties.GET_ALL_SO_SEGMENT_DETAILS : LocalDBProperties.GET_ALL_SO_SEGMENT_DETAILS_ML;
                // Only three parameters, because this query takes no employee number.
                SqlParameter[] SQLparams = new SqlParameter[3];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter);
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);
                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                dsEmployees = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmenSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                // This text omits DataLanguage, so an exception entry written without a prior
                // start entry will not show the language.
                if (logContents == string.Empty)
                    logContents = "Parameters - servicecenter:" + ServiceCenter + System.Environment.NewLine
                                + "companyName:" + companyName;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                throw;
            }

            return dsEmployees;
        }

        /// <summary>
        /// Paged form of GetAllSOSSegments. pageIndex, pageSize, orderBy and searchKey are passed
        /// through unchecked, so the procedure alone decides index base, sort syntax and what an
        /// empty search key means.
        /// </summary>
        public DataSet GetPagedAllSOSSegments(string ServiceCenter, string companyName, int pageIndex, int pageSize, string orderBy,
            string searchKey, bool loadTPOCount, bool hideCompletedOrders, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetPagedAllSOSSegments";
            string logContents = string.Empty;
            DataSet dsEmployees = null;

            try
            {
                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                // Paging, sort and search inputs are not part of the trace text; only service
                // center and company are recorded.
                if (bNeedTrace)
                {
                    logContents = "Parameters - servicecenter:" + ServiceCenter + System.Environment.NewLine
                                 + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/
                string dlCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Selects the paged procedure pair; the en_US/_ML rule is the same as in the other
                // methods.
                string getAssignedSOSSegmentSP = dlCode == "en_US" ? LocalDBProperties.GET_PAGED_ALL_SO_SEGMENT_DETAILS : LocalDBProperties.GET_PAGED_ALL_SO_SEGMENT_DETAILS_ML;
                // Nine slots, one per assignment from index 0 to 8.
                SqlParameter[] SQLparams = new SqlParameter[9];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter);
                // Negative or zero paging values are not rejected here; whatever the caller passes
                // reaches the procedure as is.
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_PageIndex, pageIndex);
                SQLparams[3] = new SqlParameter(LocalDBProperties.Param_PageSize, pageSize);
                SQLparams[4] = new SqlParameter(LocalDBProperties.Param_OrderBy, orderBy);
                SQLparams[5] = new SqlParameter(LocalDBProperties.Param_SearchKey, searchKey);
                // Both flags are sent as booleans. Whether the extra count is loaded and whether
                // completed orders are filtered is decided by the procedure.
                SQLparams[6] = new SqlParameter(LocalDBProperties.Param_LoadTPOCount, loadTPOCount);
                SQLparams[7] = new SqlParameter(LocalDBProperties.Param_HideCompletedOrder, hideCompletedOrders);
                SQLparams[8] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);
                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                dsEmployees = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmentSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                if (logContents == string.Empty)
                    logContents = "Parameters - servicecenter:" + ServiceCenter + System.Environment.NewLine
                                + "companyName:" + companyName;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                throw;
            }

            return dsEmployees;
        }

        /// <summary>
        /// Paged pending segments with date, action and progress filters. Identity, data language
        /// and time zone all come from the Employee object rather than separate string arguments,
        /// and employee.EmployeeNo serves both as the query filter and as the logging key.
        /// </summary>
        public DataSet getPagedAssignedSOSegments(Employee employee, string servicecenter, string companyName, DateTime? orderDate,
                                                    DateTime? orderEndDate,
                                                    string employeeAction, int pageIndex, int pageSize, string orderBy, string searchKey, int workprogress,
                                                    bool loadTPOCount, bool hideCompletedOrders)
        {
            // Used as the method key in each log entry, with employee.EmployeeNo as the employee
            // key.
            string methodName = className + ".getPagedAssignedSOSegments";
            string logContents = string.Empty;
            DataSet dsEmployees = null;

            try
            {
                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                // The trace decision uses employee.EmployeeNo, the same value that is sent to the
                // database as the employee filter.
                if (bNeedTrace)
                {
                    logContents = "Parameters - strEmpID:" + employee.EmployeeNo + System.Environment.NewLine
                                 + "servicecenter:" + servicecenter + System.Environment.NewLine
                                 + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/
                string dlCode = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                // Language comes from employee.ERPDataLang, with the same "en_US" fallback and
                // base/_ML choice as the other methods.
                string getAssignedSOSSegmenSP = dlCode == "en_US" ? LocalDBProperties.GET_PAGED_PENDING_SOSEGMENT_DETAILS : LocalDBProperties.GET_PAGED_PENDING_SOSEGMENT_DETAILS_ML;
                // Fourteen slots; indexes 7 and 8 are filled conditionally below, but every path
                // assigns both.
                SqlParameter[] SQLparams = new SqlParameter[14];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_EmployeeNumber, employee.EmployeeNo);
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                SQLparams[3] = new SqlParameter(LocalDBProperties.Param_PageIndex, pageIndex);
                SQLparams[4] = new SqlParameter(LocalDBProperties.Param_PageSize, pageSize);
                SQLparams[5] = new SqlParameter(LocalDBProperties.Param_OrderBy, orderBy);
                SQLparams[6] = new SqlParameter(LocalDBProperties.Param_SearchKey, searchKey);
                // A supplied start date is passed through CurrentContext.GetUtctime with the
                // employee's number, company, service center and time zone before it is sent. The
                // else branch exists because .Value on an empty nullable would throw, so a missing
                // date is handed over without conversion.
                if (orderDate.HasValue)
                    SQLparams[7] = new SqlParameter(LocalDBProperties.Param_OrderDate, CurrentContext.GetUtctime(orderDate.Value, employee.EmployeeNo, companyName, servicecenter, employee.EmployeeTimeZone));
                else
                    SQLparams[7] = new SqlParameter(LocalDBProperties.Param_OrderDate, orderDate);
                // The end date follows the same rule as the start date: convert it when present,
                // otherwise pass the empty nullable as is.
                if (orderEndDate.HasValue)
                    SQLparams[8] = new SqlParameter(LocalDBProperties.Param_OrderEndDate, CurrentContext.GetUtctime(orderEndDate.Value, employee.EmployeeNo, companyName, servicecenter, employee.EmployeeTimeZone));
                else
                    SQLparams[8] = new SqlParameter(LocalDBProperties.Param_OrderEndDate, orderEndDate);
                // The action text and work-progress number are passed through unvalidated; the
                // procedure interprets them.
                SQLparams[9] = new SqlParameter(LocalDBProperties.Param_Action, employeeAction);
                SQLparams[10] = new SqlParameter(LocalDBProperties.Param_WorkProgress, workprogress);
                SQLparams[11] = new SqlParameter(LocalDBProperties.Param_LoadTPOCount, loadTPOCount);
                SQLparams[12] = new SqlParameter(LocalDBProperties.Param_HideCompletedOrder, hideCompletedOrders);
                SQLparams[13] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);

                // Same per-call connection string lookup as in every other method here.
                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                dsEmployees = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmenSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                // Rebuilds the same three-field text as the start entry, so an exception entry has
                // identical content whether or not tracing was on.
                if (logContents == string.Empty)
                    logContents = "Parameters - strEmpID:" + employee.EmployeeNo + System.Environment.NewLine
                                + "servicecenter:" + servicecenter + System.Environment.NewLine
                                + "companyName:" + companyName;
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                throw;
            }

            return dsEmployees;
        }

        /// <summary>
        /// Paged query that combines assigned orders with all orders. Unlike the first methods,
        /// strEmpID is both the employee filter and the logging key, and there is no separate
        /// employeeNo.
        /// </summary>
        public DataSet getPagedAssignedPlusAllOrders(string strEmpID, string servicecenter, string companyName,
                                                int pageIndex, int pageSize, string orderBy, string searchKey,
                                                bool loadTPOCount, bool hideCompletedOrder, string DataLanguage,
                                                bool showAllOrders)
        {
            string methodName = className + ".getPagedAssignedPlusAllOrders";
            string logContents = string.Empty;
            // Holds the result of the single ExecuteDataset call; it is returned only if no
            // exception occurred.
            DataSet dsSegment = null;

            try
            {
                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmpID);
                if (bNeedTrace)
                {
                    logContents = "Parameters - strEmpID:" + strEmpID + System.Environment.NewLine
                                 + "servicecenter:" + servicecenter + System.Environment.NewLine
                                 + "companyName:" + companyName;
                    LogUtility.AddLogDetails(strEmpID, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/
                string dlCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Selects the assigned-plus-all procedure pair by the usual exact "en_US" test.
                string getAssignedSOSSegmenSP = dlCode == "en_US" ? LocalDBProperties.GET_PAGED_ASSIGNED_PLUS_ALLORDERS : LocalDBProperties.GET_PAGED_ASSIGNED_PLUS_ALLORDERS_ML;
                // Eleven slots, for the same parameters as the paged all-orders query plus the
                // employee number and the show-all flag.
                SqlParameter[] SQLparams = new SqlParameter[11];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_EmployeeNumber, strEmpID);
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                SQLparams[3] = new SqlParameter(LocalDBProperties.Param_PageIndex, pageIndex);
                SQLparams[4] = new SqlParameter(LocalDBProperties.Param_PageSize, pageSize);
                SQLparams[5] = new SqlParameter(LocalDBProperties.Param_OrderBy, orderBy);
                SQLparams[6] = new SqlParameter(LocalDBProperties.Param_SearchKey, searchKey);
                SQLparams[7] = new SqlParameter(LocalDBProperties.Param_LoadTPOCount, loadTPOCount);
                SQLparams[8] = new SqlParameter(LocalDBProperties.Param_HideCompletedOrder, hideCompletedOrder);
                SQLparams[9] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);
                // Last slot; showAllOrders is passed as a boolean and only the procedure gives it
                // meaning.
                SQLparams[10] = new SqlParameter(LocalDBProperties.Param_ShowAllOrders, showAllOrders);

                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                dsSegment = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmenSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    LogUtility.AddLogDetails(strEmpID, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                if (logContents == string.Empty)
                    logContents = "Parameters - strEmpID:" + strEmpID + System.Environment.NewLine
                                + "servicecenter:" + servicecenter + System.Environment.NewLine
                                + "companyName:" + companyName;
                LogUtility.AddLogDetails(strEmpID, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                throw;
            }

            return dsSegment;

        }

        /// <summary>
        /// Looks up segments for an explicit set of order or segment numbers packed into one
        /// string, SO_SOSNumbers. The separator and format are whatever the procedure expects; this
        /// method does not split or check the string.
        /// </summary>
        public DataSet GetSOSSegments(string companyName, string SO_SOSNumbers, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetSOSSegments";
            string logContents = string.Empty;
            DataSet dsEmployees = null;

            try
            {

                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bNeedTrace)
                {
                    // Unlike the other methods, this text is one comma-separated line and includes
                    // all four inputs, employeeNo and DataLanguage among them.
                    logContents = "Parameters - companyName:" + Convert.ToString(companyName) + ",SO_SOSNumbers:" + SO_SOSNumbers
                    + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/

                string dlCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Selects the lookup-by-numbers procedure pair.
                string getAssignedSOSSegmenSP = dlCode == "en_US" ? LocalDBProperties.GET_SO_SEGMENT_DETAILS : LocalDBProperties.GET_SO_SEGMENT_DETAILS_ML;
                // Only three parameters: company, the packed number string and the language code.
                // Employee and service center play no part in this query.
                SqlParameter[] SQLparams = new SqlParameter[3];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_SO_SOSNumbers, SO_SOSNumbers);
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);
                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                dsEmployees = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmenSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                // Builds the same text as the start entry, so the exception entry reads the same
                // with tracing on or off.
                if (logContents == string.Empty)
                    logContents = "Parameters - companyName:" + Convert.ToString(companyName) + ",SO_SOSNumbers:" + SO_SOSNumbers
                    + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                throw;
            }

            return dsEmployees;
        }

        /// <summary>
        /// Paged version of GetSOSSegments. It adds paging, sort, search and the count flag, but
        /// takes no hide-completed option.
        /// </summary>
        public DataSet GetPagedSOSSegments(string companyName, string SO_SOSNumbers,
            int pageIndex, int pageSize, string orderBy,
            string searchKey, bool loadTPOCount, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetPagedSOSSegments";
            string logContents = string.Empty;
            DataSet dsEmployees = null;

            try
            {
                /*Log Start*/
                bool bNeedTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bNeedTrace)
                {
                    // Records only company and the number string; paging and sort inputs are not
                    // traced.
                    logContents = "Parameters - companyName:" + companyName + System.Environment.NewLine
                                 + "SO_SOSNumbers:" + SO_SOSNumbers;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logContents, "", "", "");
                }
                /*Log End*/

                string dlCode = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Selects the paged lookup-by-numbers procedure pair.
                string getAssignedSOSSegmenSP = dlCode == "en_US" ? LocalDBProperties.GET_PAGED_SO_SEGMENT_DETAILS : LocalDBProperties.GET_PAGED_SO_SEGMENT_DETAILS_ML;
                // Eight slots, from company at index 0 to the language code at index 7.
                SqlParameter[] SQLparams = new SqlParameter[8];
                SQLparams[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                SQLparams[1] = new SqlParameter(LocalDBProperties.Param_SO_SOSNumbers, SO_SOSNumbers);
                SQLparams[2] = new SqlParameter(LocalDBProperties.Param_PageIndex, pageIndex);
                SQLparams[3] = new SqlParameter(LocalDBProperties.Param_PageSize, pageSize);
                SQLparams[4] = new SqlParameter(LocalDBProperties.Param_OrderBy, orderBy);
                SQLparams[5] = new SqlParameter(LocalDBProperties.Param_SearchKey, searchKey);
                // The count flag is passed through; whether the procedure returns that extra count
                // is up to it.
                SQLparams[6] = new SqlParameter(LocalDBProperties.Param_LoadTPOCount, loadTPOCount);
                SQLparams[7] = new SqlParameter(LocalDBProperties.Param_DLCode, dlCode);
                string connectionString = pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString;
                dsEmployees = SqlHelper.ExecuteDataset(connectionString, getAssignedSOSSegmenSP, SQLparams);

                /*Log Start*/
                if (bNeedTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                /*Log End*/

            }
            /*Log Exception*/
            catch (Exception ex)
            {
                // The exception entry carries the same two fields as the start entry; ex.Message
                // and ex.StackTrace are passed alongside.
                if (logContents == string.Empty)
                    logContents = "Parameters - companyName:" + companyName + System.Environment.NewLine
                                + "SO_SOSNumbers:" + SO_SOSNumbers;
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContents, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Returned only when the procedure call succeeded; failures leave through the rethrow
            // above.
            return dsEmployees;
        }

        #endregion
    }
}
