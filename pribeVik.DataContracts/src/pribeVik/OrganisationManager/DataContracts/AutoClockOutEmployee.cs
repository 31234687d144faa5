/*
 * Carries one employee row for automatic clock-out: ids, service center and company, a start time
 * and two service-center values. StartTime is a DateTime, while SCEndTime and MealIdleSC are
 * strings that callers must parse.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class AutoClockOutEmployee
    {
        [DataMember]
        public int EmployeeId { get; set; }

        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string ServiceCenter { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public string SCEndTime { get; set; }

        [DataMember]
        public string MealIdleSC { get; set; }


    }
}
