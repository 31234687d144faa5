using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using System.ServiceModel;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    [ServiceContract]
    public partial interface ISynchronize
    {
        #region "Public methods"

        /// <summary>
        /// SyncAll is an int flag rather than a bool. SOS is passed on to scope the offline
        /// download.
        /// </summary>
        [OperationContract]
        OfflineServiceOrderTaskList GetAllDataOffline(string accesstoken, Employee ObjEmp, string Company, int SyncAll, string SOS, string ErpCultureID, bool isTemplateRequired);

        /// <summary>
        /// Replays time log entries recorded offline. The string array returned carries the
        /// per-entry results back to the client.
        /// </summary>
        [OperationContract]
        string[] OfflineSyncTimelog(string accesstoken, Employee ObjEmployee, Offline_SyncTimeLog[] ObjOffline_SyncTimeLog, string approvedfrom, string createdBy);

        /// <summary>
        /// Uploads signed-off reports recorded offline. Returns the manager's IDs, or the exception
        /// is rethrown after logging.
        /// </summary>
        [OperationContract]
        string[] OfflineSignOffReportSync(string accesstoken, Employee ObjEmployee, FilesUserData[] filesUserData);

        #endregion "Public methods"
    }
}
