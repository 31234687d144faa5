/*
 * Describes one customer contact as five string data members, with no format checking on the email
 * or phone values.
 */
namespace DataContracts.ServiceManager {
    using System.Runtime.Serialization;

    [DataContract]
    public class CustomerContact
    {
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string ContactCode { get; set; }

        [DataMember]
        public string EmailID { get; set; }

        [DataMember]
        public string Telephone { get; set; }

        [DataMember]
        public string Cellnumber { get; set; }
    }
}
