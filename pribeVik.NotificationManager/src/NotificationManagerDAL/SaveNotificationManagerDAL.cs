/*
 * Saves one notification by running the database command named in
 * LocalDBProperties.SaveNotification through SqlHelper on the eScheduler connection. The work runs
 * on a thread-pool task that the method starts but never waits for. Missing estimated times are
 * replaced with a fixed placeholder, and both times are passed through CurrentContext.GetUtctime
 * before being sent. Any failure is logged with the method's inputs and then rethrown inside that
 * task.
 */
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Settings;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace pribeVik.NotificationManagerDAL
{
    public class SaveNotificationManagerDAL
    {
        /// <summary>
        /// Used as the prefix of the method name written to the log.
        /// </summary>
        public static string className = "SaveNotificationManagerDAL";

        /// <summary>
        /// To Save Notification
        /// </summary>
        /// <param name="company"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="seg"></param>
        /// <param name="estStartTime"></param>
        /// <param name="estEndTime"></param>
        /// <param name="lineNo"></param>
        /// <param name="employeeNo"></param>
        /// <param name="employeeForemen"></param>
        /// <param name="messageCode"></param>
        public void SaveNotifcation(string company, string serviceCenter,
            string serviceOrder, string seg, DateTime? estStartTime, DateTime? estEndTime,
            int lineNo, string employeeNo, string employeeForemen, string messageCode)
        {
            string methodInput = string.Empty;
            // Gives "SaveNotificationManagerDAL.SaveNotifcation", the method name recorded with
            // any logged exception.
            string methodName = className + "." + nameof(SaveNotifcation);
            // The returned task is discarded, so SaveNotifcation returns before the insert runs,
            // and the caller cannot tell when it finishes or whether it failed.
            Task.Run(() =>
            {
                try
                {
                    // If only one time is missing, both are replaced. For example, a start of
                    // 10:00 with a null end sends the placeholder for both, not 10:00 for the
                    // start.
                    if (!estStartTime.HasValue || !estEndTime.HasValue)
                    {
                        estStartTime = new DateTime(1970, 1, 1, 5, 30, 0);
                        estEndTime = new DateTime(1970, 1, 1, 5, 30, 0);
                    }
                    //Save Notification
                    SqlParameter[] sqlparams =
                    {
                            new SqlParameter(LocalDBProperties.Param_Company, company),
                            new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter),
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder,serviceOrder),
                            new SqlParameter(LocalDBProperties.Param_ServiceSegment, seg),
                            new SqlParameter(LocalDBProperties.Param_EstimatedStartTime, CurrentContext.GetUtctime(estStartTime.Value, employeeNo,company,serviceCenter,String.Empty)),
                            new SqlParameter(LocalDBProperties.Param_EstimatedEndTime, CurrentContext.GetUtctime(estEndTime.Value, employeeNo,company,serviceCenter,String.Empty)),
                            new SqlParameter(LocalDBProperties.Param_OtherLineNo, lineNo),
                            new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo),
                            new SqlParameter(LocalDBProperties.Param_EmployeeForemen, employeeForemen),
                            new SqlParameter(LocalDBProperties.Param_MessageCode, messageCode),
                            new SqlParameter(LocalDBProperties.Param_IsRead, "0")
                    };

                    // Parameter names, the command name and the connection string all come from
                    // shared settings, not from the caller.
                    string strConnection = ApplicationParameters.Instance.eSchedulerConnectionString;
                    string strPackageName = LocalDBProperties.SaveNotification;
                    SqlHelper.ExecuteNonQuery(strConnection, strPackageName, sqlparams);
                }
                catch (Exception ex)
                {
                    // The input summary is built only when an exception occurs, so successful
                    // calls pay no string-building cost.
                    if (methodInput == string.Empty)
                    {
                        methodInput = @"Parameters - company: " + company + " ,serviceCenter: " + serviceCenter + " ,seg: " + seg + " ,estStartTime: " + Convert.ToString(estStartTime) + " ,estEndTime: " + Convert.ToString(estEndTime) + " ,lineNo: " + lineNo + " ,employeeForemen: " + employeeForemen + " ,messageCode: " + messageCode;
                    }
                    // employeeNo goes in as the log's first argument rather than in the input
                    // summary.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodInput, string.Empty, ex.Message, ex.StackTrace);
                    // The rethrow ends the background task with a fault; it does not reach the
                    // code that called SaveNotifcation.
                    throw;
                }
            });
        }
    }
}
