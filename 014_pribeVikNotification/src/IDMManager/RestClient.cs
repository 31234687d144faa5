using System;
using System.IO;
using System.Net;
using System.Text;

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
        /// Sends the request to EndPoint followed by Parameters; a status other than 200 throws.
        /// </summary>
        public string MakeRequest()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(EndPoint + Parameters);
            request.Method = Method.ToString();
            request.ContentType = ContentType;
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
    }
}
