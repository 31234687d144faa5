/*
 * Wraps a single Complaint object and adds no serialization attributes or other members.
 */
namespace DataContracts.ServiceManager
{
    public class AlarmData
    {
        public pribeVik.ServiceTechManager.DataContracts.Complaint Complaint { get; set; }
    }
}
