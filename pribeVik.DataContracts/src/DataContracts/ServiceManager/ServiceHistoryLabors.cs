/*
 * Describes one labor line in a service history: task code and description, HLT, actual time,
 * sales rate, employee and work date. All of these are kept as strings, so any arithmetic or date
 * handling needs parsing first.
 */
using System.Runtime.Serialization;

namespace DataContracts.ServiceManager
{
    [DataContract]
    public class ServiceHistoryLabors
    {
        [DataMember]
        public string TaskCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string HLT { get; set; }

        [DataMember]
        public string ActualTime { get; set; }

        [DataMember]
        public string SalesRate { get; set; }

        [DataMember]
        public string Employee { get; set; }

        [DataMember]
        public string WorkDate { get; set; }
    }
}
