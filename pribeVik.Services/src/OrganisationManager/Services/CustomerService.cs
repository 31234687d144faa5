/*
 * Serves customer lookups and quick customer creation as a per-call WCF service. Each method
 * decides whether trace logging is on for the employee, writes a start entry, validates the access
 * token, delegates to CustomerManager and writes an end entry. Any exception is logged as an
 * exception entry whatever the trace setting, then rethrown unchanged. The only state shared
 * between calls is the static class name that labels log entries.
 */
using System;
using System.ServiceModel;
using System.Linq;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Logging;
using pribeVik.Common;
namespace pribeVik.OrganisationManager.Services
{
    /// <summary>
    /// PerCall gives each incoming call its own instance, so nothing but the static field carries
    /// over between requests.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class CustomerService : ServiceContract.ICustomerService
    {
        /// <summary>
        /// Prefixed to each method name for log entries, for example
        /// "CustomerService.GetCustomerDetails".
        /// </summary>
        private static string className = "CustomerService";

        public CustomerDetails[] GetCustomerDetails(string accesstoken, string company, string searchText, string NoofRecords, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetCustomerDetails";
            string logMessage = string.Empty;
            CustomerDetails[] result;

            try
            {
                // Both conditions must hold: the global EnableLog switch and a per-employee check.
                // Because && short-circuits, GetEmpForTraceLog is not called at all when logging
                // is globally off.
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (checkForTraceLog)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "NoofRecords:" + NoofRecords + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, "", "", "");
                }
                // With tracing on, the start entry above is written before this check. A call with
                // a bad token therefore still leaves a start entry, followed by the exception
                // entry from the catch.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");

                result = CustomerManager.getAllCustomerFromeXtend(company, searchText, NoofRecords, employeeNo, DataLanguage);
                if (result != null)
                {
                    // Results come back ordered by CustomerID. OrderBy is stable, so records with
                    // equal IDs keep the order CustomerManager gave them; for example, IDs B, A, A
                    // come back as A, A, B with the two A records in their original order. A null
                    // result skips sorting and is returned as null.
                    result = result.OrderBy(records => records.CustomerID).ToArray();
                }
                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (Exception ex)
            {
                // An empty logMessage means tracing was off. The parameter text is built here so
                // the exception entry still carries the inputs.
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "NoofRecords:" + NoofRecords + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception type and stack trace for the WCF
                // layer.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Forwards the new customer to CustomerManager and returns whatever customer record it
        /// gives back.
        /// </summary>
        public CustomerDetails QuickAddCustomer(string accesstoken, string employeeNo, CustomerDetails customerDetails)
        {
            string methodName = className + ".QuickAddCustomer";
            string logMessage = string.Empty;
            CustomerDetails result = null;

            try
            {
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (checkForTraceLog)
                {
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "CustomerID:" + customerDetails.CustomerID + Environment.NewLine + "CustomerName:" + customerDetails.CustomerName + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");

                result = CustomerManager.QuickAddCustomer(employeeNo, customerDetails);

                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Unlike GetCustomerDetails, the parameter text is not rebuilt here. With tracing
                // off, the exception entry therefore has an empty message field.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;

        }

        /// <summary>
        /// Passes the search, lookup flag and paging values to CustomerManager.GetCustomerDetails
        /// and returns its array as is, without the CustomerID sorting that this class's
        /// GetCustomerDetails applies.
        /// </summary>
        public CustomerDetails[] GetCustomers(string accesstoken, string employeeNo, string company, string searchText, int isLookup, int pageSize, int index, string DataLanguage)
        {
            string methodName = className + ".GetCustomers";
            string logMessage = string.Empty;
            CustomerDetails[] result;
            
            try
            {
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (checkForTraceLog)
                {
                    // Only employeeNo, isLookup, searchText and company are traced; pageSize,
                    // index and DataLanguage do not appear in the log.
                    logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "isLookup:" + isLookup + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");

                result = CustomerManager.GetCustomerDetails(employeeNo, company, searchText, isLookup, pageSize, index, DataLanguage);
                
                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                // As in QuickAddCustomer, logMessage is still empty here when tracing was off,
                // because it is only filled in the trace branch.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
    }
}
