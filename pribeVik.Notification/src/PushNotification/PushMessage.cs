/*
 * Each public method builds a payload with one of three private builders and hands it to Send with
 * a platform flag and a title. Send reads the push settings from the ApplicationParameters
 * singleton, picks the key and sender id for the platform, serializes the message with
 * Newtonsoft.Json and posts it with HttpWebRequest. Nothing is returned and the instance holds no
 * state. A failed push shows up only as an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using pribeVik.Common.Core;

namespace pribeVik.PushNotification
{
    /// <summary>
    /// Sends push notifications to the technician's device through the push service at
    /// AndroidNotifyURL (FCM-style JSON: "to" the device token, "data" the values of the event).
    /// Android uses NotificationAPIKey/NotificationSenderID; iOS goes the same way with
    /// IOSNotificationAPIKey/IOSNotificationSenderID when PushIOSFCM is set.
    /// </summary>
    public class PushMessage
    {
        /// <summary>Video call connect/disconnect to an iOS device.</summary>
        public void pushMessage(string deviceToken, string fromEmployeeCode, string accessToken, string roomName, string fromEmployeeName, string callAction, string serviceOrder, string segmentNo, string company, int communicationID, string status, string estStartTime, string estEndTime, string serviceCenter)
        {
            // callAction is used twice: as the iOS notification title and as the "action" value in
            // the data. The true flag selects the iOS key pair and adds the visible notification
            // block.
            Send(deviceToken, true, callAction, VideoCallData(fromEmployeeCode, accessToken, roomName, fromEmployeeName, callAction, serviceOrder, segmentNo, company, communicationID, status, estStartTime, estEndTime, serviceCenter));
        }

        /// <summary>Video call connect/disconnect to an Android device.</summary>
        public void pushMessageAndroid(string deviceToken, string fromEmployeeCode, string accessToken, string roomName, string fromEmployeeName, string callAction, string serviceOrder, string segmentNo, string company, int communicationID, string status, string estStartTime, string estEndTime, string serviceCenter)
        {
            // The payload is the same as in pushMessage; only the platform flag differs. An
            // Android message therefore carries only the data block and no notification block.
            Send(deviceToken, false, callAction, VideoCallData(fromEmployeeCode, accessToken, roomName, fromEmployeeName, callAction, serviceOrder, segmentNo, company, communicationID, status, estStartTime, estEndTime, serviceCenter));
        }

        /// <summary>Document-management upload finished, to an iOS device.</summary>
        public void pushMessageiOS(string deviceToken, string serviceOrder, string segmentNo, string employeeNo, string fileName, string idmPID, bool isIDMUpload)
        {
            // The title is the fixed "IDMUpload", the same text as the "type" value inside the
            // data.
            Send(deviceToken, true, "IDMUpload", IdmUploadData(serviceOrder, segmentNo, employeeNo, fileName, idmPID, isIDMUpload));
        }

        /// <summary>Document-management upload finished, to an Android device.</summary>
        public void PushForIDMUploadAndroid(string deviceToken, string serviceOrder, string segmentNo, string employeeNo, string fileName, string idmPID, bool isIDMUpload)
        {
            Send(deviceToken, false, "IDMUpload", IdmUploadData(serviceOrder, segmentNo, employeeNo, fileName, idmPID, isIDMUpload));
        }

        /// <summary>eForms report ready, to an iOS device; fileUrls are separated by '|'.</summary>
        public void PushForEFormsReportiOS(string deviceToken, string employeeNo, string company, string serviceOrder, string segmentNo, string transactionId, string templateName, string fileUrls)
        {
            // fileUrls travels as one string, with its '|' separators left in the value for the
            // device to split.
            Send(deviceToken, true, "EFormsReport", EFormsReportData(employeeNo, company, serviceOrder, segmentNo, transactionId, templateName, fileUrls));
        }

        /// <summary>eForms report ready, to an Android device; fileUrls are separated by '|'.</summary>
        public void PushForEFormsReportAndroid(string deviceToken, string employeeNo, string company, string serviceOrder, string segmentNo, string transactionId, string templateName, string fileUrls)
        {
            Send(deviceToken, false, "EFormsReport", EFormsReportData(employeeNo, company, serviceOrder, segmentNo, transactionId, templateName, fileUrls));
        }

        /// <summary>
        /// Values keep their .NET types when serialized: communicationID becomes a JSON number and
        /// the other values become JSON strings.
        /// </summary>
        private static Dictionary<string, object> VideoCallData(string fromEmployeeCode, string accessToken, string roomName, string fromEmployeeName, string callAction, string serviceOrder, string segmentNo, string company, int communicationID, string status, string estStartTime, string estEndTime, string serviceCenter)
        {
            return new Dictionary<string, object>
            {
                { "type", "VideoCall" }, { "action", callAction }, { "fromEmployeeCode", fromEmployeeCode }, { "fromEmployeeName", fromEmployeeName },
                { "accessToken", accessToken }, { "roomName", roomName }, { "communicationID", communicationID }, { "status", status },
                { "company", company }, { "serviceOrder", serviceOrder }, { "segmentNo", segmentNo }, { "serviceCenter", serviceCenter },
                { "estStartTime", estStartTime }, { "estEndTime", estEndTime },
            };
        }

        /// <summary>
        /// isIDMUpload is written as a JSON boolean (true/false), not as a string.
        /// </summary>
        private static Dictionary<string, object> IdmUploadData(string serviceOrder, string segmentNo, string employeeNo, string fileName, string idmPID, bool isIDMUpload)
        {
            return new Dictionary<string, object>
            {
                { "type", "IDMUpload" }, { "serviceOrder", serviceOrder }, { "segmentNo", segmentNo }, { "employeeNo", employeeNo },
                { "fileName", fileName }, { "idmPID", idmPID }, { "isIDMUpload", isIDMUpload },
            };
        }

        private static Dictionary<string, object> EFormsReportData(string employeeNo, string company, string serviceOrder, string segmentNo, string transactionId, string templateName, string fileUrls)
        {
            return new Dictionary<string, object>
            {
                { "type", "EFormsReport" }, { "employeeNo", employeeNo }, { "company", company }, { "serviceOrder", serviceOrder },
                { "segmentNo", segmentNo }, { "transactionId", transactionId }, { "templateName", templateName }, { "fileUrls", fileUrls },
            };
        }

        /// <summary>Posts one message to the push service; a status other than 200 throws.</summary>
        private static void Send(string deviceToken, bool iOS, string title, Dictionary<string, object> data)
        {
            // The settings are read on every call and not cached in this class.
            var configs = ApplicationParameters.Instance.AppConfigs;
            // This check runs before anything is built or sent. An iOS call with IsPushIOSFCM off
            // sends nothing and throws NotSupportedException.
            if (iOS && !configs.IsPushIOSFCM)
            {
                throw new NotSupportedException("iOS push goes through the push service only with PushIOSFCM set; APNs is not reachable from here.");
            }
            // Both platforms post to the same URL; only the credentials differ.
            string apiKey = iOS ? configs.IOSNotificationAPIKey : configs.NotificationAPIKey;
            string senderId = iOS ? configs.IOSNotificationSenderID : configs.NotificationSenderID;

            // Trim strips surrounding whitespace from a stored token, so " abc\n" is sent as
            // "abc". "priority" is always "high".
            var message = new Dictionary<string, object> { { "to", deviceToken.Trim() }, { "priority", "high" }, { "data", data } };
            // Only iOS messages get content_available and a notification title. Android receives
            // the data alone.
            if (iOS)
            {
                message.Add("content_available", true);
                message.Add("notification", new Dictionary<string, string> { { "title", title } });
            }
            // The body is encoded as UTF-8 so that ContentLength counts bytes, not characters: "é"
            // is one character but two bytes.
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(configs.AndroidNotifyURL);
            request.Method = "POST";
            request.ContentType = "application/json";
            // Both headers use the "key=" and "id=" prefixes the push service expects in front of
            // the configured values.
            request.Headers.Add(HttpRequestHeader.Authorization, "key=" + apiKey);
            request.Headers.Add("Sender", "id=" + senderId);
            // ContentLength must be set before the request stream is opened.
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // For error statuses, HttpWebRequest throws a WebException from GetResponse itself.
            // The check below therefore only catches non-error codes other than 200. The response
            // body is never read; the response is only disposed.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException("Push failed. Received HTTP " + (int)response.StatusCode);
                }
            }
        }
    }
}
