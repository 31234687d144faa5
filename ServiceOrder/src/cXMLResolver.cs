using System;
using System.IO;
using System.Xml;
using System.Web;

namespace ServiceOrder
{
    /// <summary>
    /// The XmlResolver class and its child classes are used to resolve external resources. 
    /// The only public member of the XmlResolver class is the ResolveUri method. This method can be overridden in order to resolve an external item.
    /// The XmlUrlResolver class is derived from XmlResolver. 
    /// The XmlUrlResolver class extends XmlResolver to resolve external items with a URL or URI. 
    /// This is also the default resolver class used by the XmlReader and XmlValidatingReader classes.
    /// </summary>
    public class cXMLResolver : XmlUrlResolver
    {
        string DTDfilepath;
        string cacheName = "cXMLDTD";
        /// <summary>
        /// Stores the given DTD file path for this resolver instance.
        /// </summary>
        public cXMLResolver(string dtdfilepath)
        {
            DTDfilepath = dtdfilepath;
        }

        /// <summary>
        /// The cXML DTD that a document names (DOCTYPE) is read from the site's own copy at
        /// DTDfilepath, kept in the cache under cacheName, instead of being fetched from its URL.
        /// </summary>
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            byte[] dtd = HttpRuntime.Cache[cacheName] as byte[];
            if (dtd == null)
            {
                dtd = File.ReadAllBytes(DTDfilepath);
                HttpRuntime.Cache.Insert(cacheName, dtd, new System.Web.Caching.CacheDependency(DTDfilepath));
            }
            return new MemoryStream(dtd);
        }
    }
}
