using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using pribeVik.Common.Core;
using pribeVik.IDMManager.DataContracts;
using pribeVik.IDMManager.Helper;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.IDMManager.IdmManager
{
    /// <summary>
    /// Client of the document-management (IDM) services, whose token/attribute service also
    /// sends SMS.
    /// </summary>
    public class IdmFileManager
    {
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

        /// <summary>
        /// Uploads one file to the document service as an item of the file type, with the order's
        /// attributes; with a pid the file goes in as a new version of that item. Returns the
        /// service's reply: the stored item (whose pid the callers read) or, with staging, the
        /// staging file id.
        /// </summary>
        public string uploadFileToIdmDirect(string unitNo, string serviceOrder, string segment, byte[] fileData, string fileName, string fileType, string company, string pid, string employeeNo, string source)
        {
            uploadDocumentAttrs attrs = new uploadDocumentAttrs
            {
                attr = new List<uploadDocumentAttr>
                {
                    new uploadDocumentAttr { name = "UnitNo", value = unitNo },
                    new uploadDocumentAttr { name = "ServiceOrder", value = serviceOrder },
                    new uploadDocumentAttr { name = "Segment", value = segment },
                    new uploadDocumentAttr { name = "Company", value = company },
                    new uploadDocumentAttr { name = "EmployeeNo", value = employeeNo },
                    new uploadDocumentAttr { name = "Source", value = source },
                }
            };
            uploadDocumentResrs resrs = new uploadDocumentResrs
            {
                res = new List<uploadDocumentRe> { new uploadDocumentRe { filename = fileName, base64 = Convert.ToBase64String(fileData) } }
            };
            object request = string.IsNullOrEmpty(pid)
                ? (object)new uploadDocumentRequest { item = new uploadDocumentItem { entityName = fileType, attrs = attrs, resrs = resrs } }
                : new uploadUpdatedDocumentRequest { item = new uploadUpdatedDocumentItem { pid = pid, attrs = attrs, resrs = resrs } };
            return new RestClient(ApplicationParameters.Instance.AppConfigs.IdmDocumentManagemetService + "/uploadFileToIdmDirect", HttpVerb.POST, JsonConvert.SerializeObject(request), "", true).MakeRequest();
        }

        /// <summary>
        /// The attribute mapping of the document service as JSON: a list of DataList, AttributeType
        /// the kind of value (UnitNo, ServiceOrder, Segment, Company), AttributeValue the name of the
        /// document attribute that holds it; a kind the mapping leaves out keeps its own name, the
        /// name uploadFileToIdmDirect writes.
        /// </summary>
        public string getQueryMapping(string employeeNo)
        {
            return new RestClient(ApplicationParameters.Instance.AppConfigs.IdmTokenAttributeService + "/getQueryMapping", HttpVerb.GET, "", "?employeeNo=" + Uri.EscapeDataString(employeeNo ?? ""), true).MakeRequest();
        }

        /// <summary>
        /// The order segment's items of the file type, as the JSON of Items.
        /// </summary>
        public string searchFileIntoIdm(string unitNo, string serviceOrder, string segment, string company, string fileType, string attributes, string employeeNo)
        {
            return Search(unitNo, serviceOrder, segment, company, fileType, attributes);
        }

        /// <summary>
        /// Like searchFileIntoIdm; the caller reads only the count (Items.searchCount).
        /// </summary>
        public string getFileCountFromIdm(string unitNo, string serviceOrder, string segment, string company, string fileType, string attributes, string employeeNo)
        {
            return Search(unitNo, serviceOrder, segment, company, fileType, attributes);
        }

        /// <summary>
        /// The item as the JSON of Item; "DocumentDeleted" when the service does not know the pid,
        /// "IDMDown" when it can't be reached or fails.
        /// </summary>
        public string searchFilebyPID(string pid, string employeeNo)
        {
            try
            {
                string response = new RestClient(ApplicationParameters.Instance.AppConfigs.IdmDocumentManagemetService + "/items/" + Uri.EscapeDataString(pid), HttpVerb.GET, "", "", true).MakeRequest();
                Item item = JsonConvert.DeserializeObject<searchDocumentResponseItem>(response)?.item;
                return item == null ? "DocumentDeleted" : JsonConvert.SerializeObject(item);
            }
            catch (System.Net.WebException ex) when ((ex.Response as System.Net.HttpWebResponse)?.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                return "DocumentDeleted";
            }
            catch (System.Net.WebException)
            {
                return "IDMDown";
            }
        }

        /// <summary>
        /// Searches the items of the file type whose attributes equal the given values (all of them).
        /// </summary>
        private static string Search(string unitNo, string serviceOrder, string segment, string company, string fileType, string attributes)
        {
            Dictionary<string, string> mapping = (JsonConvert.DeserializeObject<List<DataList>>(string.IsNullOrEmpty(attributes) ? "[]" : attributes) ?? new List<DataList>())
                .ToDictionary(map => map.AttributeType, map => map.AttributeValue);
            var values = new Dictionary<string, string> { { "UnitNo", unitNo }, { "ServiceOrder", serviceOrder }, { "Segment", segment }, { "Company", company } };
            var request = new searchDocumentRequest
            {
                queries = new searchDocumentQueries
                {
                    query = new List<searchDocumentQuery>
                    {
                        new searchDocumentQuery
                        {
                            entities = fileType,
                            useTextSearch = false,
                            arguments = new searchDocumentArguments
                            {
                                argument = values.Where(value => !string.IsNullOrEmpty(value.Value))
                                    .Select(value => new searchDocumentArgument { key = mapping.ContainsKey(value.Key) ? mapping[value.Key] : value.Key, value = value.Value, @operator = "=", LogicalType = "AND" })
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
    }
}
