/*
 * Key and value string pair, marked both as a WCF data contract and as [Serializable].
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.IDMManager.DataContracts
{
    [DataContract, Serializable]
    public class DataList
    {
        [DataMember]
        public string AttributeType { get; set; }

        [DataMember]
        public string AttributeValue { get; set; }
    }
}
