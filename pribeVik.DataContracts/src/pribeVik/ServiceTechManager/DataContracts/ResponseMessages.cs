/*
 * Carries a URL message string plus an array of SMSSTATUS entries, each pairing a receiver number
 * with its message text.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ResponseMessages
    {
        [DataMember]
        public string URLMESSAGES { get; set; }

        [DataMember]
        public SMSSTATUS[] messageStatus { get; set; }
    }
    public class SMSSTATUS
    {
        [DataMember]
        public string receiverNumber;
        [DataMember]
        public string message;
    }
}
