/*
 * Describes a van warehouse assigned to an employee, whether parts may be issued from it, and the
 * employee's number and name.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class VanTechnicianDetails
    {
        [DataMember]
        public String WareHouseCode { get; set; }
        [DataMember]
        public String WarehouseDescription { get; set; }
        [DataMember]
        public bool PartIssueAllowed { get; set; }
        [DataMember]
        public String EmployeeNum { get; set; }
        [DataMember]
        public String EmployeeName { get; set; }
    }
}
