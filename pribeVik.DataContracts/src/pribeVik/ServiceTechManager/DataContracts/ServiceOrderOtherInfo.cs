/*
 * Adds the customer PO and reference number to the record keyed by SONumber and SOSNumber; all
 * four are public string fields.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ServiceOrderOtherInfo
    {
        [DataMember]
        public string SONumber;
        [DataMember]
        public string SOSNumber;
        [DataMember]
        public string CustomerPO;
        [DataMember]
        public string CustomerReferenceNo;
    }
}
