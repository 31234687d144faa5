using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace pribeVik.IDMManager.Helper
{
    /// <summary>
    /// Sends one request to a REST endpoint of the document-management (IDM) and ERP services and
    /// returns the response text. The body is sent as JSON or as XML.
    /// </summary>
    public class RestClient
    {
        public string EndPoint { get; set; }
        public HttpVerb Method { get; set; }
        public string ContentType { get; set; }
        public string PostData { get; set; }
        public string Parameters { get; set; }

        public RestClient(string endpoint, HttpVerb method, string postData, string parameters, bool isJson)
        {
            EndPoint = endpoint;
            Method = method;
            PostData = postData;
            Parameters = parameters;
            ContentType = isJson ? "application/json" : "text/xml";
        }

        /// <summary>
        /// A request with an XML body (the ERP integrator's requests built by ToXML).
        /// </summary>
        public RestClient(string endpoint, HttpVerb method, string postData)
            : this(endpoint, method, postData, "", false)
        {
        }

        /// <summary>
        /// Sends the request to EndPoint followed by Parameters; a status other than 200 throws.
        /// </summary>
        public string MakeRequest()
        {
            return Send(null);
        }

        /// <summary>
        /// Sends postData to endpoint with the bearer token in the Authorization header, as JSON
        /// or XML; a status other than 200 throws.
        /// </summary>
        public string MakeRequest(string bearerToken, string postData, string endpoint, bool isJson)
        {
            EndPoint = endpoint;
            PostData = postData;
            Parameters = "";
            ContentType = isJson ? "application/json" : "text/xml";
            return Send(bearerToken);
        }

        private string Send(string bearerToken)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(EndPoint + Parameters);
            request.Method = Method.ToString();
            request.ContentType = ContentType;
            if (!string.IsNullOrEmpty(bearerToken))
            {
                request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + bearerToken);
            }
            if (!string.IsNullOrEmpty(PostData) && Method != HttpVerb.GET)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(PostData);
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException("Request failed. Received HTTP " + (int)response.StatusCode);
                }
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// The object as XML (no declaration, no xsi/xsd namespace declarations), the body of an
        /// ERP integrator request.
        /// </summary>
        public static string ToXML(object value)
        {
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                serializer.Serialize(writer, value, namespaces);
            }
            return xml.ToString();
        }

        /// <summary>
        /// Reads the XML as an object of target's type. When the document is not of that type but
        /// holds a list of it (an xsd class named after its parent type and list element, e.g.
        /// ServiceOrderCreationReleaseResponseInformationArea for the InformationArea list of a
        /// ServiceOrderCreationReleaseResponse), the list's entries come back as an array of that
        /// type. Null when the document has neither.
        /// </summary>
        public static object XMLToObject(string xml, object target)
        {
            Type type = target.GetType();
            XDocument document = XDocument.Parse(xml);
            XmlSerializer serializer = new XmlSerializer(type);
            using (XmlReader reader = document.CreateReader())
            {
                if (serializer.CanDeserialize(reader))
                {
                    return serializer.Deserialize(reader);
                }
            }
            XElement list = document.Root.Descendants()
                .Where(element => type.Name.EndsWith(element.Name.LocalName, StringComparison.Ordinal))
                .OrderByDescending(element => element.Name.LocalName.Length)
                .FirstOrDefault();
            if (list == null)
            {
                return null;
            }
            XElement[] entries = list.Elements().ToArray();
            Array result = Array.CreateInstance(type, entries.Length);
            for (int i = 0; i < entries.Length; i++)
            {
                XmlSerializer entrySerializer = new XmlSerializer(type, new XmlRootAttribute(entries[i].Name.LocalName) { Namespace = entries[i].Name.NamespaceName });
                using (XmlReader reader = entries[i].CreateReader())
                {
                    result.SetValue(entrySerializer.Deserialize(reader), i);
                }
            }
            return result;
        }
    }
}
