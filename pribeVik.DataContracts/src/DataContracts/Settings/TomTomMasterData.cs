/*
 * Holds one key and value pair tagged with a group ID and group name, all serialized as string
 * data members.
 */
using System.Runtime.Serialization;

namespace DataContracts.Settings
{
    [DataContract]
    public class TomTomMasterData
    {
        [DataMember]
        public string GroupID { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string MasterKey { get; set; }

        [DataMember]
        public string MasterValue { get; set; }
    }
}
