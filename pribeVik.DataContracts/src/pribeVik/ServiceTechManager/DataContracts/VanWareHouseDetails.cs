/*
 * Carries a van warehouse code, its description, whether parts may be issued, and the employee
 * number, without the employee name.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class VanWareHouseDetails
    {
        [DataMember]
        public String WareHouseCode { get; set; }
        [DataMember]
        public String WarehouseDescription { get; set; }
        [DataMember]
        public bool PartIssueAllowed { get; set; }
        [DataMember]
        public String EmployeeNum { get; set; }
    }
}
