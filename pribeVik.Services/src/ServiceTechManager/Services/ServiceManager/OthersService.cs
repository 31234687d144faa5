/*
 * Serves the other cost-component lines of a service order: listing them, suggesting cost
 * components as text is typed, and adding, deleting and updating lines. Each method decides
 * whether trace logging is on for the employee, writes a start entry, validates the access token,
 * delegates to OthersManager and writes an end entry. On failure every method logs an exception
 * entry, filling in the parameter text if tracing left it empty. They differ in what they throw:
 * GetOthers, SaveOtherlines and UpdateOtherLines replace the error with a coded message,
 * GetCostComponentForAutoSuggest rethrows, and DeleteOtherlines codes only communication failures.
 */
using System;
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceManager;
using pribeVik.Logging;
using static pribeVik.Logging.LoggingConstants;
using pribeVik.Common;

namespace pribeVik.ServiceTechManager.Services.ServiceManager
{
    public class OthersService : IOthersService
    {

        /// <summary>
        /// Prefixed to method names in log entries, for example "OthersService.GetOthers".
        /// </summary>
        private static string className = "OthersService";

        /// <summary>
        /// Returns the lines OthersManager finds for the order and segment. The variable starts as
        /// null, so a null from OthersManager passes straight through to the caller.
        /// </summary>
        public Others[] GetOthers(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage)
        {
            Others[] othersCostComponentDetails = null;
            string methodname = className + ".GetOthers";

            string logMessage = string.Empty;

            try
            {
                // && skips the per-employee lookup entirely when EnableLog is off.
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (checkForTraceLog)
                {
                    // Labels and values are joined with no separator, so companyName "100"
                    // produces "Parameters companyName100" followed by a line break and the
                    // service order text.
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_START, logMessage, "", "", "");
                }
                // With tracing on, the start entry is written before this check, so rejected calls
                // still log a start.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                othersCostComponentDetails = OthersManager.GetOthers(companyName, serviceOrder, segment, DataLanguage);

                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                string message = string.Empty;
                // The UnauthorizedAccessException thrown above carries "AUTHORIZATIONFAILED" as
                // its message, so this test picks it out, along with any other failure whose
                // message contains that text. For example, a token failure is rethrown as
                // Exception("AUTHORIZATIONFAILED"), while any other failure becomes
                // Exception("GenericBDEError").
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    message = "AUTHORIZATIONFAILED";
                }
                else
                {
                    message = "GenericBDEError";
                }
                // The new Exception has only the code as its message. The original type, message
                // and stack trace survive only in the exception log entry written above.
                throw new Exception(message);
            }

            return othersCostComponentDetails;
        }

        /// <summary>
        /// noOfRecords and serviceCenter go to OthersManager with the search text but are not part
        /// of the traced parameters.
        /// </summary>
        public Others[] GetCostComponentForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string employeeNo, string DataLanguage)
        {
            Others[] othersCostComponentDetails = null;
            string methodname = className + ".GetCostComponentForAutoSuggest";

            string logMessage = string.Empty;

            try
            {
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (checkForTraceLog)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "searchText" + searchText;
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_START, logMessage, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                othersCostComponentDetails = OthersManager.GetCostComponentForAutoSuggest(searchText, noOfRecords, companyName, serviceCenter, DataLanguage);

                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "searchText" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                // Unlike GetOthers, this method rethrows the original exception as is. Callers see
                // UnauthorizedAccessException and other failures with their real types and
                // messages.
                throw;
            }

            return othersCostComponentDetails;
        }

        /// <summary>
        /// EmployeeID serves as the employee for the trace check, token validation and log entries.
        /// It is also handed to OthersManager together with the cost component and both quantities,
        /// and the int that call returns is passed back to the caller.
        /// </summary>
        public int SaveOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string costcomp, decimal estimatedQuantity, decimal actualQuantity, string EmployeeID)
        {
            int result;

            string methodname = className + ".SaveOtherlines";

            string logMessage = string.Empty;

            try
            {
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeID);

                if (checkForTraceLog)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                    LogUtility.AddLogDetails(EmployeeID, methodname, MSG_METHOD_START, logMessage, "", "", "");
                }
                if (!Security.ValidateAccessToken(EmployeeID, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                result = OthersManager.SaveOtherlines(companyName, serviceOrder, segment, costcomp, estimatedQuantity, actualQuantity, EmployeeID);

                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeID, methodname, MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                }
                LogUtility.AddLogDetails(EmployeeID, methodname, MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                string message = "";
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    message = "AUTHORIZATIONFAILED";
                }
                else
                {
                    message = "GenericBDEError";
                }
                // Coded the same way as GetOthers: "AUTHORIZATIONFAILED" when the message contains
                // that text, otherwise "GenericBDEError".
                throw new Exception(message);
            }

            return result;
        }



        /// <summary>
        /// otherLineNo arrives here as a string, while UpdateOtherLines takes an int line number;
        /// either way it is passed to OthersManager unchanged.
        /// </summary>
        public string DeleteOtherlines(string accesstoken, string companyName, string serviceOrder, string segment, string otherLineNo, string employeeNo)
        {
            string result;

            string methodname = className + ".DeleteOtherlines";

            string logMessage = string.Empty;

            try
            {
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (checkForTraceLog)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_START, logMessage, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                result = OthersManager.DeleteOtherlines(companyName, serviceOrder, segment, otherLineNo);

                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (CommunicationException ex)
            {
                // This handler catches CommunicationException, the WCF communication failure type.
                // It must come before the general catch, which would otherwise make it unreachable
                // and be rejected by C#. Such failures are logged and replaced with
                // Exception("GenericBDEError").
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);

                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                // Every other exception, including the AUTHORIZATIONFAILED
                // UnauthorizedAccessException, is rethrown with its original type and stack trace.
                throw;
            }

            return result;
        }



        /// <summary>
        /// Sends the new quantity for one numbered line to OthersManager and returns its string
        /// result. employeeNo is used only for logging and the token check.
        /// </summary>
        public string UpdateOtherLines(string accesstoken, string companyName, string serviceOrder, string segment, decimal quantity, int otherLineNo, string employeeNo)
        {
            string result;

            string methodname = className + ".UpdateOtherLines";

            string logMessage = string.Empty;

            try
            {
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (checkForTraceLog)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_START, logMessage, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                result = OthersManager.UpdateOtherLines(companyName, serviceOrder, segment, quantity, otherLineNo);

                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logMessage == string.Empty)
                {
                    logMessage = "Parameters companyName" + companyName + System.Environment.NewLine + "serviceOrder" + serviceOrder + System.Environment.NewLine + "segment" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                string message = string.Empty;
                // Coded as in GetOthers, so the caller of an update never sees the underlying
                // exception, only one of the two code strings.
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    message = "AUTHORIZATIONFAILED";
                }
                else
                {
                    message = "GenericBDEError";
                }
                throw new Exception(message);
            }

            return result;
        }
    }
}
