/*
 * Holds one argument of a document search query as four strings. It sits inside
 * searchDocumentArguments.argument, which sits inside searchDocumentQuery.arguments.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.IDMManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class searchDocumentArgument
    {
        [DataMember]
        public string key { get; set; }
        [DataMember]
        public string value { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword serve as a name; the serialized member name is plain
        /// "operator".
        /// </summary>
        [DataMember]
        public string @operator { get; set; }
        [DataMember]
        public string LogicalType { get; set; }
    }
}
