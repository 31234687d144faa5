using System;
using pribeVik.NotificationManagerDAL;
using pribeVik.Common.Core;

namespace pribeVik.NotificationManager
{
    public class SaveNotificationManager
    {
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
        public void SaveNotification(string company, string serviceCenter,
        string serviceOrder, string seg, DateTime? estStartTime, DateTime? estEndTime,
        int lineNo, string employeeNo, string employeeForemen, string messageCode)
        {
            // Deployments integrated with the external service platform record nothing here; the
            // method returns before any database work starts.
            if (ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia) return;
            // The data-access call returns at once because the insert runs on a background task,
            // so a database failure never reaches this caller.
            SaveNotificationManagerDAL ObjSaveNotificationManagerDAL = new SaveNotificationManagerDAL();
            ObjSaveNotificationManagerDAL.SaveNotifcation(company, serviceCenter, serviceOrder, seg, estStartTime, estEndTime,
                        lineNo, employeeNo, employeeForemen, messageCode);

        }
    }
}
