/*
 * Turns simple HTML paragraph markup into plain SMS text and sends it in one of two ways. sendSMS
 * passes the cleaned text and the number string to IdmFileManager and returns its notification
 * array. PrepareAndSendSMS instead packs the encoded text and a comma-separated number list into a
 * dictionary, which SendSMS posts as JSON to the /sendSMS endpoint of the configured
 * IdmTokenAttributeService, returning one "number:status" string per recipient. The methods
 * rethrow whatever fails.
 */
using pribeVik.Common.Core;
using pribeVik.IDMManager.IdmManager;
using pribeVik.IDMManager.Helper;
using pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;



namespace pribeVik.Notification
{
    public class SMS
    {
        static String className = "SMS";

        public pribeVik.ServiceTechManager.DataContracts.ServiceQuoteRequestNotification[] sendSMS(string messageBody, string contactNo)
        {
            try
            {
                IdmFileManager idm = new IdmFileManager();
                // The order of the cleanup matters. Each <p> first becomes a newline, then CR-LF
                // pairs from the source are removed, which leaves the inserted bare newlines
                // intact; "<p>Hi&nbsp;there</p>" ends as "\nHithere".
                if (messageBody.Contains("<p>"))
                {
                    messageBody = messageBody.Replace("<p>", "\n");
                }
                if (messageBody.Contains("\r\n"))
                {
                    messageBody = messageBody.Replace("\r\n", "");
                }
                if (messageBody.Contains("</p>"))
                {
                    messageBody = messageBody.Replace("</p>", "");
                }
                if (messageBody.Contains("&nbsp"))
                {
                    // The check looks for "&nbsp", but only "&nbsp;" with the semicolon is
                    // removed.
                    messageBody = messageBody.Replace("&nbsp;", "");
                }
                return idm.sendSMS(messageBody, contactNo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Applies the same text cleanup as sendSMS and returns SendSMS's status strings, or null
        /// when the service reply is empty.
        /// </summary>
        public string[] PrepareAndSendSMS(string messageBody, string contactNos)
        {
            string[] arrayOfContactNumbers = null;
            try
            {
                if (messageBody.Contains("<p>"))
                {
                    messageBody = messageBody.Replace("<p>", "\n");
                }
                if (messageBody.Contains("\r\n"))
                {
                    messageBody = messageBody.Replace("\r\n", "");
                }
                if (messageBody.Contains("</p>"))
                {
                    messageBody = messageBody.Replace("</p>", "");
                }
                if (messageBody.Contains("&nbsp"))
                {
                    messageBody = messageBody.Replace("&nbsp;", "");
                }

                // Semicolon lists become comma lists, so "111;222" is sent as "111,222"; other
                // separators pass through unchanged.
                contactNos = contactNos.Replace(';', ',');

                Dictionary<string, string> smsData = new Dictionary<string, string>();

                smsData.Add("smsbody", JSONHelper.EncodeSpecialCharacter(messageBody));

                smsData.Add("numbers", contactNos);
                smsData.Add("url", "");
                arrayOfContactNumbers = SendSMS(smsData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return arrayOfContactNumbers;
        }

        private string[] SendSMS(Dictionary<string, string> smsData)
        {
            string[] arrayOfContactNumbers = null;
            try
            {
                string serializedResult = JSONHelper.DictionaryToJson(smsData);
                // Posts the JSON holding smsbody, numbers and url to the service and waits for the
                // reply text.
                string strJSONResponse = new RestClient(pribeVik.Common.Core.ApplicationParameters.Instance.AppConfigs.IdmTokenAttributeService + "/sendSMS", pribeVik.IDMManager.Helper.HttpVerb.POST, serializedResult, "", true).MakeRequest();
                if (strJSONResponse != "")
                {
                    // Each messageStatus entry becomes receiverNumber, a colon, then "Success"
                    // when message is empty or otherwise the message itself; for example, 111 with
                    // no message gives "111:Success".
                    arrayOfContactNumbers = JsonConvert.DeserializeObject<ResponseMessages>(strJSONResponse).messageStatus.AsQueryable().Select(_ => _.receiverNumber + ":" + (_.message == "" ? "Success" : _.message)).ToArray();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return arrayOfContactNumbers;
        }
    }
}
