using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using pribeVik.Common.Core;
using pribeVik.IDMManager.DataContracts;
using pribeVik.IDMManager.Helper;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.IDMManager.IdmManager
{
    /// <summary>
    /// Client of the document-management (IDM) services, whose token/attribute service also
    /// sends SMS. Documents are items of the entity InforServiceOrderLine in the document service
    /// (IdmDocumentManagemetService: POST items/search, GET items/{pid}, POST items, PUT
    /// items/{pid}); the token/attribute service (IdmTokenAttributeService) tells which document
    /// attribute holds the unit, order, segment, company, file type and source (getQueryMapping),
    /// and takes staged uploads (uploadFileToStaging) when EnableStagingUpload is set.
    /// </summary>
    public class IdmFileManager
    {
        private const string EntityName = "InforServiceOrderLine";

        /// <summary>
        /// The attribute mapping as JSON: a list of DataList, AttributeType the value's kind
        /// (UnitNo, ServiceOrder, Segment, Company, FileType, Source), AttributeValue the document
        /// attribute's name.
        /// </summary>
        public string getQueryMapping(string employeeNo)
        {
            return new RestClient(ApplicationParameters.Instance.AppConfigs.IdmTokenAttributeService + "/getQueryMapping", HttpVerb.GET, "", "?employeeNo=" + Uri.EscapeDataString(employeeNo ?? ""), true).MakeRequest();
        }

        /// <summary>
        /// The order segment's documents of the file type, as the JSON of Items.
        /// </summary>
        public string searchFileIntoIdm(string unitNo, string serviceOrderNo, string segmentNo, string company, string fileType, string attributes, string employeeNo)
        {
            return Search(unitNo, serviceOrderNo, segmentNo, company, fileType, attributes);
        }

        /// <summary>
        /// Like searchFileIntoIdm; the caller reads only the count (Items.searchCount).
        /// </summary>
        public string getFileCountFromIdm(string unitNo, string serviceOrderNo, string segmentNo, string company, string fileType, string attributes, string employeeNo)
        {
            return Search(unitNo, serviceOrderNo, segmentNo, company, fileType, attributes);
        }

        /// <summary>
        /// The document as the JSON of Item; "DocumentDeleted" when the service does not know the
        /// pid, "IDMDown" when it can't be reached or fails.
        /// </summary>
        public string searchFilebyPID(string pid, string employeeNo)
        {
            try
            {
                string response = new RestClient(ApplicationParameters.Instance.AppConfigs.IdmDocumentManagemetService + "/items/" + Uri.EscapeDataString(pid), HttpVerb.GET, "", "", true).MakeRequest();
                Item item = JsonConvert.DeserializeObject<searchDocumentResponseItem>(response)?.item;
                return item == null ? "DocumentDeleted" : JsonConvert.SerializeObject(item);
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return "DocumentDeleted";
            }
            catch (WebException)
            {
                return "IDMDown";
            }
        }

        /// <summary>
        /// Uploads the file as a document of the order segment (a new version of the document
        /// idmPid when one is given). Returns the service's JSON answer ({"item":{"pid":…}}), or,
        /// with EnableStagingUpload, the staging file id; the pid then comes later through the
        /// acknowledgement callback.
        /// </summary>
        public string uploadFileToIdmDirect(string unitNo, string serviceOrderNo, string segmentNo, byte[] fileData, string fileName, string fileType, string company, string idmPid, string employeeNo, string source)
        {
            var configs = ApplicationParameters.Instance.AppConfigs;
            var values = new Dictionary<string, string>
            {
                { "UnitNo", unitNo }, { "ServiceOrder", serviceOrderNo }, { "Segment", segmentNo },
                { "Company", company }, { "FileType", fileType }, { "Source", source },
            };
            var attrs = new uploadDocumentAttrs
            {
                attr = JsonConvert.DeserializeObject<List<DataList>>(getQueryMapping(employeeNo))
                    .Where(map => values.ContainsKey(map.AttributeType) && !string.IsNullOrEmpty(values[map.AttributeType]))
                    .Select(map => new uploadDocumentAttr { name = map.AttributeValue, value = values[map.AttributeType] }).ToList()
            };
            var resrs = new uploadDocumentResrs { res = new List<uploadDocumentRe> { new uploadDocumentRe { filename = fileName, base64 = Convert.ToBase64String(fileData) } } };
            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            if (string.IsNullOrEmpty(idmPid))
            {
                string body = JsonConvert.SerializeObject(new uploadDocumentRequest { item = new uploadDocumentItem { entityName = EntityName, attrs = attrs, resrs = resrs } }, settings);
                string url = Convert.ToBoolean(configs.EnableStagingUpload)
                    ? configs.IdmTokenAttributeService + "/uploadFileToStaging"
                    : configs.IdmDocumentManagemetService + "/items";
                return new RestClient(url, HttpVerb.POST, body, "", true).MakeRequest();
            }
            string update = JsonConvert.SerializeObject(new uploadUpdatedDocumentRequest { item = new uploadUpdatedDocumentItem { pid = idmPid, attrs = attrs, resrs = resrs } }, settings);
            return new RestClient(configs.IdmDocumentManagemetService + "/items/" + Uri.EscapeDataString(idmPid), HttpVerb.PUT, update, "", true).MakeRequest();
        }

        /// <summary>
        /// Searches the documents whose mapped attributes equal the given values (all of them).
        /// </summary>
        private static string Search(string unitNo, string serviceOrderNo, string segmentNo, string company, string fileType, string attributes)
        {
            var values = new Dictionary<string, string>
            {
                { "UnitNo", unitNo }, { "ServiceOrder", serviceOrderNo }, { "Segment", segmentNo },
                { "Company", company }, { "FileType", fileType },
            };
            var request = new searchDocumentRequest
            {
                queries = new searchDocumentQueries
                {
                    query = new List<searchDocumentQuery>
                    {
                        new searchDocumentQuery
                        {
                            entities = EntityName,
                            useTextSearch = false,
                            arguments = new searchDocumentArguments
                            {
                                argument = JsonConvert.DeserializeObject<List<DataList>>(attributes)
                                    .Where(map => values.ContainsKey(map.AttributeType) && !string.IsNullOrEmpty(values[map.AttributeType]))
                                    .Select(map => new searchDocumentArgument { key = map.AttributeValue, value = values[map.AttributeType], @operator = "=", LogicalType = "AND" })
                                    .ToList()
                            }
                        }
                    }
                }
            };
            string response = new RestClient(ApplicationParameters.Instance.AppConfigs.IdmDocumentManagemetService + "/items/search", HttpVerb.POST, JsonConvert.SerializeObject(request), "", true).MakeRequest();
            return JsonConvert.SerializeObject(JsonConvert.DeserializeObject<searchDocumentResponse>(response).items);
        }

        /// <summary>The answer of GET items/{pid}.</summary>
        private class searchDocumentResponseItem
        {
            public Item item { get; set; }
        }
        /// <summary>
        /// Sends the message to the comma-separated numbers through the sendSMS service and
        /// returns one notification per receiver, with Status "Success" or the service's message.
        /// </summary>
        public ServiceQuoteRequestNotification[] sendSMS(string messageBody, string contactNos)
        {
            Dictionary<string, string> smsData = new Dictionary<string, string>();
            smsData.Add("smsbody", JSONHelper.EncodeSpecialCharacter(messageBody));
            smsData.Add("numbers", contactNos);
            smsData.Add("url", "");
            string response = new RestClient(ApplicationParameters.Instance.AppConfigs.IdmTokenAttributeService + "/sendSMS", HttpVerb.POST, JSONHelper.DictionaryToJson(smsData), "", true).MakeRequest();
            if (response == "")
            {
                return new ServiceQuoteRequestNotification[0];
            }
            return JsonConvert.DeserializeObject<ResponseMessages>(response).messageStatus
                .Select(status => new ServiceQuoteRequestNotification
                {
                    Type = "SMS",
                    ReceiverID = status.receiverNumber,
                    Status = status.message == "" ? "Success" : status.message,
                }).ToArray();
        }
    }
}
