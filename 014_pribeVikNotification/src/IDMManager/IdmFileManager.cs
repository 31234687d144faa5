using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using pribeVik.Common.Core;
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
    }
}
