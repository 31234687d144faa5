/*
 * Static helpers write log entries through NLog. AddLogDetails stamps the shared database logger
 * with caller, user, type and exception properties under a lock, then writes the input info as the
 * message. GetEmpForTraceLog loads employee numbers from a database query, and its overload caches
 * that set in a static field and answers membership checks. SetConnectionString decrypts a
 * configured connection string into an NLog variable and reconfigures existing loggers. Each
 * method that catches a failure logs it as an "exception" entry and rethrows.
 */
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace pribeVik.Logging
{
    public class LogUtility
    {
        /// <summary>
        /// Prefixes method names in log entries, e.g. "LogUtility.GetEmpForTraceLog".
        /// </summary>
        private static string className = "LogUtility";
        private static readonly Logger fileLogger = LogManager.GetLogger("fileLogger");
        private static readonly Logger dbLogger = LogManager.GetLogger("dbLogger");
        private static readonly Logger dbLogMethodEntryExit = LogManager.GetLogger("dbLogMethodEntryExit");
        private static readonly object dbLogLock = new object();
        /// <summary>
        /// Convert.ToBoolean gives false for a null setting, and any text other than true or false
        /// throws when the type is first used.
        /// </summary>
        public static bool EnableLog = Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableNlog);
        private static string logDate;
        /// <summary>
        /// Null until first loaded. If the query returns no rows it stays null, so the query runs
        /// again on the next lookup.
        /// </summary>
        private static Dictionary<string, string> TraceEmp;

        public string logMessage
        {
            get;
            set;
        }

        public string appLayer
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only when EmpNo is a key of the cached set; the first call loads the set
        /// from the database. For example, with rows "1001" and "2002", "1001" gives true and
        /// "3003" gives false. A null EmpNo throws once the set is non-null.
        /// </summary>
        public static bool GetEmpForTraceLog(string EmpNo)
        {
            bool isvalidEmp = false;
            if (TraceEmp != null)
            {
                if (TraceEmp.ContainsKey(EmpNo))
                {
                    isvalidEmp = true;
                }
                else
                {
                    isvalidEmp = false;
                }
            }
            else
            {
                TraceEmp = GetEmpForTraceLog();
                if (TraceEmp != null)
                {
                    if (TraceEmp.ContainsKey(EmpNo))
                    {
                        isvalidEmp = true;
                    }
                    else
                    {
                        isvalidEmp = false;
                    }
                }
                else
                {
                    isvalidEmp = false;
                }
            }
            return isvalidEmp;
        }

        /// <summary>
        /// These values are set on the shared dbLogger, so callers hold dbLogLock until the Info
        /// call writes them.
        /// </summary>
        private static void InitializeLoggingVariables(string userName, string methodName,
                                                    string type, string exceptionMsg,
                                                    string exceptionDetails, string otherInfo)
        {
            try
            {
                dbLogger.SetProperty("callingMethod", methodName);
                dbLogger.SetProperty("userName", userName);
                dbLogger.SetProperty("type", type);
                dbLogger.SetProperty("exceptionMsg", exceptionMsg);
                dbLogger.SetProperty("exceptionDetails", exceptionDetails);
                dbLogger.SetProperty("otherInfo", otherInfo);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Sets only the caller and user, so the type, exception and other-info properties keep
        /// whatever the previous writer left on the shared logger.
        /// </summary>
        private static void InitializeLoggingVariables(string userName, string methodName)
        {
            try
            {
                dbLogger.SetProperty("callingMethod", methodName);
                dbLogger.SetProperty("userName", userName);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Writes the message without touching logger properties, so a database entry carries the
        /// properties from the last initialization.
        /// </summary>
        private static void LogData(string userName, string logMessage, bool isDatabaseLog)
        {
            try
            {
                if (isDatabaseLog)
                {
                    dbLogger.Info(logMessage);
                }
                else
                {
                    fileLogger.Info(logMessage);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Runs the stored query with no parameters and maps EmployeeNo to Company. Returns null
        /// when no table or no rows come back.
        /// </summary>
        public static Dictionary<string, string> GetEmpForTraceLog()
        {
            string paramInfo = string.Empty;
            string methodName = className + ".GetEmpForTraceLog";
            Dictionary<string, string> empTrace = null;
            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                {
                };
                DataSet dsTrace = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_EmployeeForTraceLog, parameters);

                if (dsTrace != null && dsTrace.Tables != null && dsTrace.Tables.Count > 0 && dsTrace.Tables[0].Rows.Count > 0)
                {
                    empTrace = new Dictionary<string, string>();
                    foreach (DataRow Row in dsTrace.Tables[0].Rows)
                    {
                        // For duplicate employee numbers, the first row's Company is kept and
                        // later rows are skipped.
                        if (!empTrace.ContainsKey(Row["EmployeeNo"].ToString()))
                        {
                            empTrace.Add(Row["EmployeeNo"].ToString(), Row["Company"].ToString());
                        }
                    }
                }
                return empTrace;
            }
            catch (IndexOutOfRangeException ie)
            {
                // paramInfo is never set in the try block, so the entry always records "Parameters
                // - NA".
                if (paramInfo == string.Empty)
                {
                    paramInfo = "Parameters - NA";
                }
                AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramInfo, "", ie.Message, ie.StackTrace);

                // A failure raised inside the DataTableCollection indexer is replaced by a generic
                // exception with a fixed message. Any other one is rethrown unchanged.
                if (ie.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (paramInfo == string.Empty)
                {
                    paramInfo = "Parameters - NA";
                }
                AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// methodInputInfo becomes the log message, and the remaining values go into logger
        /// properties. Empty-string defaults mean a call with only a user, method and type writes
        /// blank columns.
        /// </summary>
        public static void AddLogDetails(string userName, string methodName,
                                            string type, string methodInputInfo = "", string otherInfo = "",
                                            string exceptionMsg = "",
                                            string exceptionDetails = "")
        {
            try
            {
                // The lock spans both setting the properties and the Info call, so concurrent
                // callers cannot mix one entry's properties with another's message.
                lock (dbLogLock)
                {
                    InitializeLoggingVariables(userName, methodName, type, exceptionMsg, exceptionDetails, otherInfo);
                    dbLogger.Info(methodInputInfo);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// The begin entry is written before the connection variable is replaced, so it goes
        /// through whatever configuration is already loaded.
        /// </summary>
        public static void SetConnectionString()
        {
            string methodName = className + ".SetConnectionString";
            string paramInfo = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog)
                {
                    paramInfo = "Parameters - NA";//for entry debug message
                    AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramInfo);
                }
                // A missing "NLogConnectionString" entry makes ToString throw, which is caught,
                // logged and rethrown.
                string strConnection = System.Configuration.ConfigurationManager.ConnectionStrings["NLogConnectionString"].ToString();
                LogManager.Configuration.Variables["nlogconnectionstring"] = DecryptString(strConnection);
                // The loggers held in static fields were created earlier, so they must be
                // reconfigured to apply the new variable.
                LogManager.ReconfigExistingLoggers();
            }
            catch (Exception ex)
            {
                if (paramInfo == string.Empty)
                {
                    paramInfo = "Parameters - NA";
                }
                AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Delegates decryption to an external Decrypt call and brackets it with begin and end
        /// entries when logging is enabled.
        /// </summary>
        public static string DecryptString(string orgData)
        {
            string methodName = className + ".DecryptString";
            string paramInfo = string.Empty;
            string retVal;
            try
            {
                bool logData = LoggingConstants.EnableLog;
                if (logData)
                {
                    paramInfo = "Parameters - orgData:" + orgData;
                    AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_START, paramInfo);
                }
                retVal = MELNELIN.KeyVaultDLL.CommonCls.Decrypt(orgData);
                if (logData)
                {
                    AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // When logging was off, paramInfo is built here so that the exception entry still
                // records the input.
                if (paramInfo == string.Empty)
                {
                    paramInfo = "Parameters - orgData:" + orgData;
                }
                AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paramInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
            return retVal;
        }
    }
}
