/*
 * Reports an employee's work on one service order segment: the customer, promise and activity
 * dates, the task, and estimated, scheduled and actual hours.
 */
namespace DataContracts.ServiceManager {
    using System.Runtime.Serialization;

    [DataContract]
    public class LaborSpecificDetails
    {
        [DataMember]
        public string EmployeeName { get; set; }

        [DataMember]
        public string SONum { get; set; }

        [DataMember]
        public string SOSNum { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        /// <summary>
        /// The dates here are strings, not DateTime, so their format is whatever the producer
        /// writes, and nothing in this class parses or compares them.
        /// </summary>
        [DataMember]
        public string PromiseDate { get; set; }

        [DataMember]
        public decimal EstimatedHours { get; set; }

        [DataMember]
        public decimal ScheduledHours { get; set; }

        [DataMember]
        public decimal ActualHours { get; set; }

        [DataMember]
        public string Task { get; set; }

        [DataMember]
        public string ActivityDate { get; set; }
    }
}
