/*
 * Request contract for assigning a work order's segments to a technician, together with device,
 * source, language and tenant details. Because each DataMember has no explicit Name, the
 * camel-case member names are the names used when the contract is serialized.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ServiceOrderAssignmentReqPriroRia
    {
        [DataMember]
        public string companyNo { get; set; }
        [DataMember]
        public string serviceCenterCode { get; set; }
        [DataMember]
        public string workOrderNo { get; set; }
        /// <summary>
        /// An array of segment identifiers as text; it stays null unless a caller assigns it.
        /// </summary>
        [DataMember]
        public string[] segments { get; set; }
        [DataMember]
        public string timeZone { get; set; }
        [DataMember]
        public string technicianCode { get; set; }
        [DataMember]
        public string deviceType { get; set; }
        [DataMember]
        public string deviceToken { get; set; }
        [DataMember]
        public string createdBy { get; set; }
        [DataMember]
        public string source { get; set; }
        [DataMember]
        public string erpDataLang { get; set; }
        /// <summary>
        /// Held as a string rather than a bool, as is isStandardAlloc, so callers send these flags
        /// as text.
        /// </summary>
        [DataMember]
        public string sendNotification { get; set; }
        [DataMember]
        public string isStandardAlloc { get; set; }
        [DataMember]
        public string tenantCode { get; set; }
    }
}
