/*
 * Splits one employee's labor into separate decimal buckets: normal, overtime, premium, overtime
 * premium, Sunday, meal, idle and clock-in. These sit alongside the employee's name and foreman.
 */
using System.Runtime.Serialization;

namespace DataContracts.ServiceManager.DataContracts
{
    [DataContract]
    public class LaborSummary
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string EmployeeName { get; set; }

        [DataMember]
        public string Foreman { get; set; }

        /// <summary>
        /// Each bucket is its own value; the class holds no grand total and checks no relation
        /// among the buckets.
        /// </summary>
        [DataMember]
        public decimal Normal { get; set; }

        [DataMember]
        public decimal OverTime { get; set; }

        [DataMember]
        public decimal Premium { get; set; }

        [DataMember]
        public decimal OverTimePremium { get; set; }

        [DataMember]
        public decimal Sunday { get; set; }

        [DataMember]
        public decimal Meal { get; set; }

        [DataMember]
        public decimal Idle { get; set; }

        [DataMember]
        public decimal ClockIn { get; set; }
    }
}
