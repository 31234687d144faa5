/*
 * Bundles a set of service orders and all their related records into one serialized object: tasks,
 * parts and stock, text, equipment, meter, warranty, history, files, labor, sign-off template and
 * service center data. Every member is a public field marked [DataMember], so each travels under
 * its exact field name. A list left null serializes as nil and arrives as null, not as an empty
 * list.
 */
using pribeVik.ServiceText.DataContracts;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class OfflineServiceOrderTaskList
    {
        [DataMember]
        public ServiceOrder[] ServiceOrders;

        [DataMember]
        public List<Task> Tasks;

        [DataMember]
        public List<ServiceOrderParts> Parts;

        /// <summary>
        /// PartsWarehouse and PartsLocation share the InventoryByWarehouse row type; only the field
        /// name tells the two lists apart.
        /// </summary>
        [DataMember]
        public List<InventoryByWarehouse> PartsWarehouse;

        [DataMember]
        public List<InventoryByWarehouse> PartsLocation;

        [DataMember]
        public List<ServiceTextEntity> ServiceTextEntities;

        [DataMember]
        public List<EquipmentInfo> EquipmentInfoData;

        [DataMember]
        public List<MeterReading> MeterReadingInfo;

        [DataMember]
        public List<WarrantyInfo> WarrantyDetails;

        [DataMember]
        public List<ServiceOrderHeader> ServiceOrderHistory;

        [DataMember]
        public List<ServiceOrderHistorySegment> ObjServiceOrderHistorySegment;

        /// <summary>
        /// Holds FilesUserData rows, not the FileDetails class, despite the field's name.
        /// </summary>
        [DataMember]
        public List<FilesUserData> FileDetails;

        [DataMember]
        public List<Others> Others;

        [DataMember]
        public List<LaborTask> LaborTasks;

        [DataMember]
        public string SignoffTemplate;

        [DataMember]
        public ServiceCenterDetails serviceCenterDetails;

        [DataMember]
        public List<LaborTimeRecord> ManageLabors;

        [DataMember]
        public List<TaskCodesMaster> TaskMasters;

        [DataMember]
        public List<ServiceOrderOtherInfo> ServiceOrderInfo;
    }
}
