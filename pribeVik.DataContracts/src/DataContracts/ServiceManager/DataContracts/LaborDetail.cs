/*
 * Describes one labor entry for a service order. It holds the employee and an approval flag, the
 * order and segment numbers, and the task, unit, model, serial and component details. It also
 * holds start and end times, a duration, and the service center and company.
 */
using System;
using System.Runtime.Serialization;

namespace DataContracts.ServiceManager.DataContracts
{
    [DataContract]
    public class LaborDetail
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string EmployeeName { get; set; }

        [DataMember]
        public bool Approved { get; set; }

        [DataMember]
        public string SONum { get; set; }

        [DataMember]
        public string SOSNum { get; set; }

        [DataMember]
        public string TaskDescription { get; set; }

        [DataMember]
        public string UnitNo { get; set; }

        [DataMember]
        public string ModelNo { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string ComponentDescription { get; set; }

        /// <summary>
        /// DateTime members that arrive missing take default(DateTime), 0001-01-01 00:00, rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Duration is stored on its own; nothing here computes it from StartTime and EndTime, so
        /// keeping the three consistent is up to whoever fills them.
        /// </summary>
        [DataMember]
        public decimal Duration { get; set; }

        [DataMember]
        public string TaskCode { get; set; }

        [DataMember]
        public string ComponentCode { get; set; }

        [DataMember]
        public string ModelDescription { get; set; }

        [DataMember]
        public string ServiceDescription { get; set; }

        [DataMember]
        public string ServiceCenter { get; set; }

        [DataMember]
        public string ServiceCenterName { get; set; }

        [DataMember]
        public string Company { get; set; }
    }
}
