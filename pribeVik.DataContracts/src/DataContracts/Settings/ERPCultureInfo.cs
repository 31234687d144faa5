using System.Runtime.Serialization;

namespace DataContracts.Settings
{
    /// <summary>
    /// Opt-in DataContract: only members marked DataMember are serialized.
    /// </summary>
    [DataContract]
    public class ERPCultureInfo
    {
        [DataMember]
        public int CultureID { get; set; }

        [DataMember]
        public string CultureDescription { get; set; }

        /// <summary>
        /// ERPCultureID maps the local CultureID to the ERP's own culture code (e.g. en_US).
        /// </summary>
        [DataMember]
        public string ERPCultureID { get; set; }
    }
}
