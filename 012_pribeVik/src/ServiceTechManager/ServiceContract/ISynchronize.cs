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
        /// SyncAll is an int flag rather than a bool. The orders passed in are used to scope the
        /// offline download.
        /// </summary>
        [OperationContract]
        OfflineServiceOrderTaskList GetAllDataOffline(Employee ObjEmp, string Company, int SyncAll, ServiceOrder[] ObjServiceOrder, string ErpCultureID);

        /// <summary>
        /// Replays time log entries recorded offline. The string array returned carries the
        /// per-entry results back to the client.
        /// </summary>
        [OperationContract]
        string[] OfflineSyncTimelog(Employee ObjEmployee, Offline_SyncTimeLog[] ObjOffline_SyncTimeLog, string approvedfrom, string createdBy);

        #endregion "Public methods"
    }
}
