using System;
using System.Runtime.Serialization;

namespace pribeVik.IDMManager.DataContracts
{
    /// <summary>
    /// Generic key/value pair. Serializable as well as DataContract, so it also works with binary
    /// and other serializers.
    /// </summary>
    [DataContract, Serializable]
    public class DataItem
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
