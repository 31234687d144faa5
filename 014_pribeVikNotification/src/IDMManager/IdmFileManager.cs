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
    }
}
