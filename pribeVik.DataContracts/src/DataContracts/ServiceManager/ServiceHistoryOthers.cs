/*
 * Describes one other-cost line in a service history, with the quantity and price held as strings
 * rather than numbers.
 */
using System.Runtime.Serialization;

namespace DataContracts.ServiceManager
{
    [DataContract]
    public class ServiceHistoryOthers
    {
        [DataMember]
        public string CostComponent { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ActualQty { get; set; }

        [DataMember]
        public string SalesPrice { get; set; }
    }
}
