/*
 * A service center's code, name, address and contact, plus the sign-off report logo held as a
 * string rather than bytes; OfflineServiceOrderTaskList carries one.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{

    [DataContract]
    public class ServiceCenterDetails
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string Contact { get; set; }
        [DataMember]
        public string SignOffReportLogoData { get; set; }
    }
}
