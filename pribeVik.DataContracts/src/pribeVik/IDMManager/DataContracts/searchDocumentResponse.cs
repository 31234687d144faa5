/*
 * Maps the result of a document search into nested data contract types. searchDocumentResponse
 * holds one Items, which carries the query text, the result count and a list of Item. Each Item
 * keeps its metadata as strings, plus an Attrs with a list of Attr, a Resrs with a list of Re and
 * an Acl. Every value here, sizes, counts and timestamps included, is a string, so callers must
 * parse any numbers or dates themselves.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pribeVik.IDMManager.DataContracts
{
    [DataContract]
    public class searchDocumentResponse
    {
        [DataMember]
        public Items items { get; set; }
    }

    [DataContract]
    public class Attr
    {
        /// <summary>
        /// One named attribute of an item; type and qual are kept as the strings received, with no
        /// checks.
        /// </summary>
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string type { get; set; }
        [DataMember]
        public string qual { get; set; }
        [DataMember]
        public string value { get; set; }
    }

    [DataContract]
    public class Attrs
    {
        [DataMember]
        public List<Attr> attr { get; set; }
    }

    [DataContract]
    public class Re
    {
        [DataMember]
        public string name { get; set; }
        /// <summary>
        /// The size comes back as a string; parse it before using it as a number.
        /// </summary>
        [DataMember]
        public string size { get; set; }
        [DataMember]
        public string mimetype { get; set; }
        [DataMember]
        public string filename { get; set; }
        [DataMember]
        public string url { get; set; }
        /// <summary>
        /// Holds the sha256 value exactly as received; nothing here computes or checks it.
        /// </summary>
        [DataMember]
        public string sha256 { get; set; }
    }

    [DataContract]
    public class Resrs
    {
        /// <summary>
        /// If the serialized data has no res member, this list stays null after deserialization, so
        /// check for null before looping over it.
        /// </summary>
        [DataMember]
        public List<Re> res { get; set; }
    }

    [DataContract]
    public class Acl
    {
        [DataMember]
        public string name { get; set; }
    }

    [DataContract]
    public class Item
    {
        [DataMember]
        public string createdBy { get; set; }
        [DataMember]
        public string createdByName { get; set; }
        /// <summary>
        /// Timestamps are strings, not DateTime, so their format depends on the sender and has to
        /// be parsed by the caller.
        /// </summary>
        [DataMember]
        public string createdTS { get; set; }
        [DataMember]
        public string lastChangedBy { get; set; }
        [DataMember]
        public string lastChangedByName { get; set; }
        [DataMember]
        public string lastChangedTS { get; set; }
        [DataMember]
        public string filename { get; set; }
        [DataMember]
        public string size { get; set; }
        /// <summary>
        /// Has the same member name as uploadUpdatedDocumentItem.pid in the upload types.
        /// </summary>
        [DataMember]
        public string pid { get; set; }
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string version { get; set; }
        [DataMember]
        public string reprItem { get; set; }
        [DataMember]
        public string displayName { get; set; }
        [DataMember]
        public string entityName { get; set; }
        [DataMember]
        public Attrs attrs { get; set; }
        [DataMember]
        public Resrs resrs { get; set; }
        [DataMember]
        public Acl acl { get; set; }
    }

    [DataContract]
    public class Items
    {
        [DataMember]
        public string searchXQuery { get; set; }
        /// <summary>
        /// The count is a string; convert it before comparing it to item.Count.
        /// </summary>
        [DataMember]
        public string searchCount { get; set; }
        [DataMember]
        public List<Item> item { get; set; }
    }
}
