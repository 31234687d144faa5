/*
 * Wraps four stored procedures and returns each result unchanged as a DataSet: an autosuggest
 * lookup, a service order's segments, a completion check for one segment, and unread notification
 * counts. Every method follows the same steps: decide whether tracing is on for the employee, log
 * a start entry with a parameter string, build named SqlParameters, call SqlHelper.ExecuteDataset
 * with a connection string from ApplicationParameters.Instance, log an end entry, and return. On
 * any exception it logs the parameters, message and stack trace and rethrows. The first three
 * calls use the eXtend connection and the notification count uses the eScheduler connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.LaborManager;
using pribeVik.Logging;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        private string strClassName = "ServiceOrderDAL";
        /// <summary>
        /// Static prefix for the method names written to the log, such as
        /// "ServiceOrderDAL.GetOEMForAutoSuggest".
        /// </summary>
        private static string className = "ServiceOrderDAL";


        /// <summary>
        /// Matches on searchText and passes noOfRecords as a string to the procedure, which decides
        /// how it limits the rows. The procedure chosen depends on dataLanguage.
        /// </summary>
        public DataSet GetOEMForAutoSuggest(string searchText, string noOfRecords, string companyNo, string employeeNo, string dataLanguage)
        {
            string methodName = className + ".GetOEMForAutoSuggest";
            string strParams = string.Empty;
            DataSet oemDataset = null;
            string strErrorMsg = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-employee check. It is worked
                // out once, so the start and end entries are written together or not at all.
                bool bEnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (bEnableLog)
                {
                    // Built only when tracing is on. The catch block builds it later if it is
                    // still empty.
                    strParams = "Parameters - employeeNo:" + employeeNo + ", searchText:" + searchText + ", noOfRecords:" + noOfRecords + ", companyNo:" + companyNo + ", DataLanguage:" + dataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
                }
                //Multilanguage support changed
                string dataLang = (string.IsNullOrEmpty(dataLanguage) ? "en_US" : dataLanguage);
                // A null or empty dataLanguage becomes "en_US" and selects the plain procedure.
                // Any other code, such as "fr_FR", selects the _ML procedure. The language code is
                // sent as the DLCode parameter in both cases, so the plain procedure also receives
                // "en_US".
                string procName = dataLang != "en_US" ? LocalDBProperties.GET_OEM_FOR_AUTOSUGGEST_ML : LocalDBProperties.GET_OEM_FOR_AUTOSUGGEST;
                SqlParameter[] oemParams =
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyNo),
                    new SqlParameter(LocalDBProperties.Param_SearchText,searchText),
                    new SqlParameter(LocalDBProperties.Param_NoOfRecords,noOfRecords),
                    new SqlParameter(LocalDBProperties.Param_DLCode,dataLang)
                };
                // The DataSet comes back exactly as the procedure produced it, with no checks on
                // its tables or rows.
                oemDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, oemParams);

                if (bEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // strParams is still empty when tracing was off or the failure came before it was
                // built. Exceptions are logged whatever the trace setting, so the parameters are
                // filled in here.
                if (strParams == string.Empty)
                {
                    strParams = "Parameters - employeeNo:" + employeeNo + ", searchText:" + searchText + ", noOfRecords:" + noOfRecords + ", companyNo:" + companyNo + ", DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller, and the return below
                // is skipped.
                throw;
            }
            return oemDataset;
        }

        
        /// <summary>
        /// Retrieve Service Order Segments based on it's service order
        /// </summary>
        /// <param name="companyNo">Company Number</param>
        /// <param name="employeeNo">Employee Number</param>
        /// <returns></returns>
        public DataSet GetServiceOrderSegments(string companyNo, string employeeNo, string serviceOrder)
        {
            // Lists the segments of one service order. Only the company and service order are
            // sent, so the procedure decides which segments and columns are returned.
            string methodName = className + ".GetServiceOrderSegments";
            string strParams = string.Empty;
            DataSet soSegmentsDataset = null;
            string strErrorMsg = string.Empty;
            try
            {
                bool bEnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (bEnableLog)
                {
                    strParams = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
                }
                // Uses the Param_ServiceOrder name. ValidateCompleteSO uses Param_ServiceOrderNo
                // for its procedure, so the two constants are not interchangeable.
                SqlParameter[] soSegmentsParams =
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyNo),
                    new SqlParameter(LocalDBProperties.Param_ServiceOrder,serviceOrder)
                };
                soSegmentsDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_SERVICEORDER_SEGMENTS, soSegmentsParams);

                if (bEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParams == string.Empty)
                {
                    // Same fallback as in the autosuggest method, so a failure is always logged
                    // with this call's inputs.
                    strParams = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return soSegmentsDataset;
        }

        /// <summary>
        /// Validate Complete Service Order
        /// </summary>
        /// <param name="companyNo">Company Number</param>
        /// <param name="employeeNo">Employee Number</param>
        /// <param name="serviceOrder">Service Order</param>
        /// <param name="segmentNo">Segment Number</param>
        /// <returns></returns>
        public DataSet ValidateCompleteSO(string companyNo, string employeeNo, string serviceOrder, string segmentNo)
        {
            // Passes the order and one segment number to the completion check and returns its
            // DataSet without reading it. Any pass or fail result has to be read by the caller
            // from the returned tables.
            string methodName = className + ".ValidateCompleteSO";
            string strParams = string.Empty;
            DataSet soCompleteDataset = null;
            string strErrorMsg = string.Empty;
            try
            {
                bool bEnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (bEnableLog)
                {
                    strParams = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder + ", segmentNo:" + segmentNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
                }
                // The parameters are bound by name, so their order in this array does not have to
                // match the procedure's parameter list.
                SqlParameter[] soCompleteParams =
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyNo),
                    new SqlParameter(LocalDBProperties.Param_ServiceOrderNo,serviceOrder),
                    new SqlParameter(LocalDBProperties.Param_ServiceSegment,segmentNo),
                };
                soCompleteDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.VALIDATE_COMPLETE_SO, soCompleteParams);

                if (bEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // The fallback string includes segmentNo so a failed check can be traced to the
                // segment.
                if (strParams == string.Empty)
                {
                    strParams = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder + ", segmentNo:" + segmentNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return soCompleteDataset;
        }

        /// <summary>
        /// Unread notifications (the ones SaveNotification stores with IsRead "0") for an employee,
        /// counted per message code: table 0 with the columns MessageCode and NotificationCount.
        /// An empty messageCode counts every code.
        /// </summary>
        public DataSet GetNotificationCount(string company, string serviceCenter, string employeeNo, string messageCode)
        {
            // Unlike the other methods, it does not declare the unused strErrorMsg local.
            string methodName = className + ".GetNotificationCount";
            string strParams = string.Empty;
            DataSet notificationCounts = null;
            try
            {
                bool bEnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (bEnableLog)
                {
                    strParams = "Parameters - employeeNo:" + employeeNo + ", company:" + company + ", serviceCenter:" + serviceCenter + ", messageCode:" + messageCode;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
                }
                // employeeNo is sent both as a query parameter and as the trace-log key. The same
                // value therefore picks whose notifications are counted and whether the call is
                // traced.
                SqlParameter[] notificationParams =
                {
                    new SqlParameter(LocalDBProperties.Param_Company, company),
                    new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                    new SqlParameter(LocalDBProperties.Param_MessageCode, messageCode)
                };
                // Runs against the eScheduler connection rather than eXtend, so the counts come
                // from a different database than the service order data above.
                notificationCounts = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_NOTIFICATION_COUNT, notificationParams);
                if (bEnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParams == string.Empty)
                {
                    // The exception entry is written under employeeNo, the same key used for the
                    // start and end entries.
                    strParams = "Parameters - employeeNo:" + employeeNo + ", company:" + company + ", serviceCenter:" + serviceCenter + ", messageCode:" + messageCode;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            // The counts are returned unchanged. Filtering by messageCode happens only inside the
            // procedure.
            return notificationCounts;
        }
    }
}
