/*
 * One labor line from service history: task, labor type, decimal actual time and sales rate, work
 * date and employee. WorkDate is a string here, unlike LaborTask.WorkDate, so callers parse it
 * themselves.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class LaborDetailsServiceHistory
    {
        [DataMember]
        public string TaskCode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string HourlyLaborType { get; set; }
        [DataMember]
        public decimal ActualTime { get; set; }
        [DataMember]
        public decimal SalesRate { get; set; }
        [DataMember]
        public string WorkDate { get; set; }
        [DataMember]
        public string Employee { get; set; }
    }
}
