/*
 * Holds service order default values as a data contract: model, manufacturer, job code and its
 * unique id, activity group, service type and its description, a worksite address and an
 * auto-release flag.
 */
namespace DataContracts.ServiceManager {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class SODefaultParameters
    {
        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public string JobCode { get; set; }

        [DataMember]
        public string JobCodeUniqueID { get; set; }

        [DataMember]
        public string ActivityGroup { get; set; }

        /// <summary>
        /// This is a public field rather than a property; DataContractSerializer accepts
        /// [DataMember] on fields, so it is still serialized.
        /// </summary>
        [DataMember]
        public string ServiceTypeDesc;

        [DataMember]
        public string ServiceType { get; set; }

        /// <summary>
        /// The fully qualified name is needed because this file imports no namespace for Address.
        /// </summary>
        [DataMember]
        public pribeVik.ServiceTechManager.DataContracts.Address WorksiteAddress { get; set; }

        [DataMember]
        public bool AutoReleaseON { get; set; }
    }
}
