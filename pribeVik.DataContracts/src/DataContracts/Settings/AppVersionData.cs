/*
 * Describes one app version record for a platform, with every property opted into data-contract
 * serialization through DataMember; UpdateDate is a DateTime value and holds DateTime.MinValue
 * when it is never set.
 */
using System.Runtime.Serialization;

namespace DataContracts.Settings
{
    [DataContract]
    public class AppVersionData
    {
        [DataMember]
        public int AppVersionId { get; set; }

        [DataMember]
        public string AppPlatform { get; set; }

        [DataMember]
        public string VersionId { get; set; }

        [DataMember]
        public string BuildNo { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public System.DateTime UpdateDate { get; set; }

        [DataMember]
        public string AppDownloadURL { get; set; }

        [DataMember]
        public bool VersionMisMatch { get; set; }
    }
}
