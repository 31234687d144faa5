/*
 * Describes one search condition as four strings: key, value, operator and logical type. It has
 * the same members as searchDocumentArgument, but the two types are separate.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.IDMManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class SearchDataItem
    {
        [DataMember]
        public string key { get; set; }
        [DataMember]
        public string value { get; set; }
        /// <summary>
        /// The @ prefix allows the C# keyword operator as a property name; the data member is
        /// serialized under the name "operator".
        /// </summary>
        [DataMember]
        public string @operator { get; set; }
        [DataMember]
        public string LogicalType { get; set; }
    }
}
