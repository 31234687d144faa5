/*
 * Builds the body for a document upload. uploadDocumentRequest wraps an uploadDocumentItem with an
 * entity name. uploadUpdatedDocumentRequest wraps an uploadUpdatedDocumentItem, which has pid in
 * place of entityName. Both items share the same acl, attribute list and resource list types. None
 * of these classes carries data contract attributes.
 */
using System.Collections.Generic;

namespace pribeVik.IDMManager.DataContracts
{
    public class uploadDocumentRequest
    {
        public uploadDocumentItem item { get; set; }
    }

    /// <summary>
    /// Differs from uploadDocumentRequest only in the item type it wraps.
    /// </summary>
    public class uploadUpdatedDocumentRequest
    {
        public uploadUpdatedDocumentItem item { get; set; }
    }
    public class uploadDocumentAcl
    {
        public string name { get; set; }
    }
    public class uploadDocumentAttr
    {
        public string name { get; set; }
        /// <summary>
        /// Attribute values are sent as plain strings, without the type and qual members that Attr
        /// has on the search response side.
        /// </summary>
        public string value { get; set; }
    }
    public class uploadDocumentAttrs
    {
        public List<uploadDocumentAttr> attr { get; set; }
    }
    public class uploadDocumentRe
    {
        public string filename { get; set; }
        /// <summary>
        /// File content travels as a string in the member named base64, next to its file name.
        /// </summary>
        public string base64 { get; set; }
    }
    public class uploadDocumentResrs
    {
        public List<uploadDocumentRe> res { get; set; }
    }
    
    public class uploadDocumentItem
    {
        public uploadDocumentAcl acl { get; set; }
        public string entityName { get; set; }
        public uploadDocumentAttrs attrs { get; set; }
        public uploadDocumentResrs resrs { get; set; }
    }
    /// <summary>
    /// Has the same members as uploadDocumentItem except that pid replaces entityName.
    /// </summary>
    public class uploadUpdatedDocumentItem
    {
        public uploadDocumentAcl acl { get; set; }
        public uploadDocumentAttrs attrs { get; set; }
        public uploadDocumentResrs resrs { get; set; }
        public string pid { get; set; }
    }
}
