/*
 * Four strings describing a notification: template type, type, receiver id and status, each
 * serialized under its exact property name.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ServiceQuoteRequestNotification
    {
        [DataMember]
        public string TemplateType { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string ReceiverID { get; set; }
        [DataMember]
        public string Status { get; set; }
    }
}
