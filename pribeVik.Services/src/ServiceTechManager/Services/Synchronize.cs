/*
 * Offline synchronisation operations for a service technician: uploading time logs, downloading
 * service order data, and uploading sign-off report files. Each method runs the same sequence. If
 * tracing is on for the employee, it logs its parameters. It then validates the access token
 * against the employee number and sets the employee's time zone on Settings.CurrentContext. Next
 * it hands the work to a fresh SynchronizeManager and logs the end. On any exception it builds the
 * parameter message if tracing had not already done so, logs the error with message and stack
 * trace, and rethrows.
 */
using pribeVik.Common;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;
using System;
using System.Web.Hosting;

namespace pribeVik.ServiceTechManager.Services
{
    public class Synchronize : ISynchronize
    {
        /// <summary>
        /// Prefix for every method name written to the log, giving entries such as
        /// "SynchronizeService.GetAllDataOffline".
        /// </summary>
        private static string className = "SynchronizeService";

        /// <summary>
        /// Returns true only when the name contains none of the characters the platform forbids in
        /// file names. Company and ServiceCenter come from the caller and are embedded in image
        /// file names, so names holding path separators or similar characters are rejected before
        /// reaching MapPath.
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return fileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Offline Sync of EmployeeTimeLog
        /// </summary>
        public string[] OfflineSyncTimelog(string accesstoken, Employee ObjEmployee, Offline_SyncTimeLog[] ObjOffline_SyncTimeLog, string approvedfrom, string createdBy)
        {
            string MethodName = className + ".OfflineSyncTimelog";
            // Stays empty unless tracing builds it; the catch block tests for empty to decide
            // whether to build it there.
            string strMessage = string.Empty;

            try
            {
                // Tracing needs both the global switch and the per-employee check to pass.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmployee.EmployeeNo))
                {
                    strMessage = "Parameters - " +
                        "employeeNo:" + ObjEmployee.EmployeeNo + System.Environment.NewLine +
                        "ServiceCenter:" + ObjEmployee.ServiceCenter + System.Environment.NewLine +
                        "TimeZone:" + ObjEmployee.EmployeeTimeZone + System.Environment.NewLine +
                        "companyName:" + ObjEmployee.Company + System.Environment.NewLine +
                        "approvedfrom:" + approvedfrom + System.Environment.NewLine;

                    LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, strMessage);
                }

                // A rejected token raises UnauthorizedAccessException, which the catch block below
                // logs and rethrows like any other error.
                if (!(Security.ValidateAccessToken(ObjEmployee.EmployeeNo, accesstoken)))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The token check above uses the employee number as received. Trimming happens
                // only afterwards, so the time zone setting and the manager see the trimmed
                // number.
                ObjEmployee.EmployeeNo = ObjEmployee.EmployeeNo.Trim();
                // The time zone is stored on the shared settings context before the manager call
                // runs.
                Settings.CurrentContext.SetEmployeeTimeZone(ObjEmployee.EmployeeNo, ObjEmployee.Company, ObjEmployee.ServiceCenter, ObjEmployee.EmployeeTimeZone);

                SynchronizeManager objSyncMgr = new SynchronizeManager();
                string[] SuccessID = new string[ObjOffline_SyncTimeLog.Length];

                // The result is whatever array the manager returns, one entry per synced log as
                // the manager defines it.
                SuccessID = objSyncMgr.OfflineSyncTimelog(ObjEmployee, ObjOffline_SyncTimeLog, approvedfrom, createdBy);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmployee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                return SuccessID;
            }
            catch (Exception ex)
            {
                // Rebuild the parameter text only when the tracing branch did not, so the
                // exception entry always carries the inputs.
                if(strMessage == string.Empty)
                {
                    strMessage = "Parameters - " +
                        "employeeNo:" + ObjEmployee.EmployeeNo + System.Environment.NewLine +
                        "ServiceCenter:" + ObjEmployee.ServiceCenter + System.Environment.NewLine +
                        "TimeZone:" + ObjEmployee.EmployeeTimeZone + System.Environment.NewLine +
                        "companyName:" + ObjEmployee.Company + System.Environment.NewLine +
                        "approvedfrom:" + approvedfrom + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strMessage, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Get Service Order data for offline sync
        /// </summary>
        public OfflineServiceOrderTaskList GetAllDataOffline(string accesstoken, Employee ObjEmp, string Company, int SyncAll, string SOS, string ErpCultureID, bool isTemplateRequired)
        {
            string MethodName = className + ".GetAllDataOffline";
            string strMessage = string.Empty;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmp.EmployeeNo))
                {
                    strMessage = "Parameters - " +
                        "Company: " + Company + System.Environment.NewLine +
                        " ,SyncAll:" + SyncAll.ToString() + System.Environment.NewLine +
                        ",ErpCultureID :" + ErpCultureID + System.Environment.NewLine +
                        ",IsTemplateRequired:" + isTemplateRequired.ToString() + System.Environment.NewLine;

                    LogUtility.AddLogDetails(ObjEmp.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, strMessage);
                }

                if (!(Security.ValidateAccessToken(ObjEmp.EmployeeNo, accesstoken)))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Unlike the other two operations, the employee number is not trimmed here before
                // it is used.
                Settings.CurrentContext.SetEmployeeTimeZone(ObjEmp.EmployeeNo, ObjEmp.Company, ObjEmp.ServiceCenter, ObjEmp.EmployeeTimeZone);

                SynchronizeManager objMgr = new SynchronizeManager();
                // Fallback order for the report header image: service-centre specific, then
                // company specific, then this default. For Company "C1" and ServiceCenter "S2", it
                // tries ReportHeader_C1_S2.png, then ReportHeader_C1.png, else ReportHeader.png.
                string filename = "ReportHeader.png";
                string serviceCenterFileName = $"ReportHeader_{Company}_{ObjEmp.ServiceCenter}.png";
                string companyFileName = $"ReportHeader_{Company}.png";
                // The && short-circuits, so MapPath and File.Exists run only for names that passed
                // the character check.
                if (IsPlainFileName(serviceCenterFileName) && System.IO.File.Exists(HostingEnvironment.MapPath($"~\\Images\\{serviceCenterFileName}")))
                {
                    filename = serviceCenterFileName;
                }
                else if (IsPlainFileName(companyFileName) && System.IO.File.Exists(HostingEnvironment.MapPath($"~\\Images\\{companyFileName}")))
                {
                    filename = companyFileName;
                }
                // The chosen name is mapped to a physical path under the site's Images folder. The
                // default name is used without an existence check.
                string HeaderImagePath = HostingEnvironment.MapPath($"~\\Images\\{filename}");
                OfflineServiceOrderTaskList obj = new OfflineServiceOrderTaskList();
                // The manager's result replaces the instance created on the line above and is what
                // the method returns.
                obj = objMgr.GetAllDataOffline(ObjEmp, Company, SyncAll, SOS, ErpCultureID, isTemplateRequired, HeaderImagePath);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmp.EmployeeNo))
                {
                    LogUtility.AddLogDetails(ObjEmp.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                return obj;
            }
            catch (Exception ex)
            {
                if (strMessage == string.Empty)
                {
                    strMessage = "Parameters - " +
                        "Company: " + Company + System.Environment.NewLine +
                        " ,SyncAll:" + SyncAll.ToString() + System.Environment.NewLine +
                        ",ErpCultureID :" + ErpCultureID + System.Environment.NewLine +
                        ",IsTemplateRequired:" + isTemplateRequired.ToString() + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(ObjEmp.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strMessage, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        public string[] OfflineSignOffReportSync(string accesstoken, Employee ObjEmployee, FilesUserData[] filesUserData)
        {
            string MethodName = className + ".OfflineSignOffReportSync";
            string strMessage = string.Empty;
            // Declared outside the try because the return comes after the try/catch block.
            string[] SuccessID = null;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmployee.EmployeeNo))
                {
                    // A null filesUserData is logged as count 0 but is still passed unchanged to
                    // the manager.
                    strMessage = "Parameters - " + "employeeno:" + ObjEmployee.EmployeeNo + System.Environment.NewLine + "filesUserData count:" + (filesUserData != null ? filesUserData.Length.ToString() : "0");

                    LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_START, strMessage);
                }

                if (!(Security.ValidateAccessToken(ObjEmployee.EmployeeNo, accesstoken)))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                ObjEmployee.EmployeeNo = ObjEmployee.EmployeeNo.Trim();
                Settings.CurrentContext.SetEmployeeTimeZone(ObjEmployee.EmployeeNo, ObjEmployee.Company, ObjEmployee.ServiceCenter, ObjEmployee.EmployeeTimeZone);

                SynchronizeManager objMgr = new SynchronizeManager();
                // No trace entries are written between validation and this call, so an error here
                // is logged only through the catch block.
                SuccessID = objMgr.OfflineSignOffReportSync(ObjEmployee, filesUserData);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(ObjEmployee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (strMessage == string.Empty)
                {
                    strMessage = "Parameters - " + "employeeno:" + ObjEmployee.EmployeeNo + System.Environment.NewLine + "filesUserData count:" + (filesUserData != null ? filesUserData.Length.ToString() : "0");
                }
                LogUtility.AddLogDetails(ObjEmployee.EmployeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strMessage, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Reached only when no exception occurred, since the catch block always rethrows. The
            // value is null if the manager returned null.
            return SuccessID;
        }
    }
}
