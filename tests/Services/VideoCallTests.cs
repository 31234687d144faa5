/*
 * Runs one video call between a signed-in technician and a manager through CommunicationService:
 * connecting, issuing tokens for both sides, disconnecting and reading the call history. The
 * Android push setting in the shared configuration is pointed at a one-request listener, so each
 * push the service sends can be captured and its body checked. The finally block runs whether or
 * not an assert fails. It restores the push URL, saves the manager's device again with 0, logs the
 * manager out and deletes the technician's call history rows.
 */
using System;
using System.Linq;
using System.Text;
using MySqlConnector;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.Services;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.Services;
using Tests.ServiceTextBOI;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// A video call from the seeded technician to the manager (an Android device registered):
    /// the room made by the video service of the setting VideoServiceURL (its stand-in, which
    /// start.sh starts), signed access tokens, the call's history row, and the call's pushes given
    /// on 127.0.0.1:47313.
    /// </summary>
    [Collection("Services")]
    public class VideoCallTests
    {
        /// <summary>
        /// This is the local address each OneRequestServer listens on and the value
        /// AndroidNotifyURL is set to, so the two must stay equal.
        /// </summary>
        private const string Push = "http://127.0.0.1:47313/";

        public VideoCallTests(ServicesHost host)
        {
        }

        private static string Payload(string jwt)
        {
            // Takes the middle (payload) segment of a JWT and turns the URL-safe base64 characters
            // '-' and '_' back into '+' and '/'.
            string part = jwt.Split('.')[1].Replace('-', '+').Replace('_', '/');
            // Restores the '=' padding that JWTs drop. For a 22-character segment, 22 % 4 is 2 and
            // (4 - 2) % 4 is 2, so two '=' are added. A length that is already a multiple of 4
            // gets none.
            return Encoding.UTF8.GetString(Convert.FromBase64String(part.PadRight(part.Length + (4 - part.Length % 4) % 4, '=')));
        }

        [Fact]
        public void ACallIsConnectedInARoomOfTheVideoServiceAndDisconnectedWithAPushToTheCalled()
        {
            var configs = ApplicationParameters.Instance.AppConfigs;
            string pushUrl = configs.AndroidNotifyURL;
            string technician = ServicesHost.SignInTechnician();
            var authentication = new AuthenticationService();
            string manager = authentication.Authenticate("MGR01", "Manager#2024", "100", "SC01", "Web", DateTime.UtcNow, false, "quicklms", "Web", "").AccessToken;
            // Registers an Android device for the manager with 1 in this position; the finally
            // block saves the same details with 0.
            authentication.SaveDeviceDetails(manager, "MGR01-phone", "MGR01", new[] { "100" }, "android", 1, "", "Pixel", "14", "");
            // Sends the service's Android pushes to the local listener; the URL read above is put
            // back in finally.
            configs.AndroidNotifyURL = Push;
            var service = new CommunicationService();
            try
            {
                VideoChatDetails call;
                using (var push = new OneRequestServer(Push, "application/json", "{}"))
                {
                    // ConnectUsers runs while the listener is open, so the push it sends is
                    // captured, and that push's body must carry the new room name.
                    call = service.ConnectUsers(technician, "TECH01", "MGR01", "Tom Technician", "Mary Manager", "Video", "android", "", 0, "CallConnected", "100", "SO100002", "1", "", "", "SC01");
                    Assert.Contains(call.RoomName, push.RequestBody);
                }
                Assert.StartsWith("TECH01", call.RoomName);
                // Decodes the caller's access token and requires it to grant TECH01 the video room
                // just created.
                Assert.Contains("\"identity\":\"TECH01\",\"video\":{\"room\":\"" + call.RoomName + "\"}", Payload(call.AccessToken));
                // GetATForEmployee must issue a token for the called manager in the same room.
                Assert.Contains("\"identity\":\"MGR01\",\"video\":{\"room\":\"" + call.RoomName + "\"}", Payload(service.GetATForEmployee(technician, "TECH01", "MGR01", call.RoomName).AccessToken));

                using (var push = new OneRequestServer(Push, "application/json", "{}"))
                {
                    // Disconnecting must report the same communication id, and the push it sends
                    // must contain "Disconnect".
                    Assert.Equal(call.CommunicationID, service.DisConnectUsers(technician, "TECH01", "MGR01", call.RoomName, call.CommunicationID, "CallRejected", "100", "SO100002", "1", "SC01").CommunicationID);
                    Assert.Contains("Disconnect", push.RequestBody);
                }
                VideoChatHistory row = service.GetHistoryForVideoChat(technician, "TECH01", 0, 10, "100", "en_US").First();
                // The first history row for the technician must show the manager as receiver and
                // the CallRejected status passed to DisConnectUsers.
                Assert.Equal(("MGR01", (int)VideoCallStatus.CallRejected), (row.ReceiverEmployeeCode, row.Status));
            }
            finally
            {
                configs.AndroidNotifyURL = pushUrl;
                authentication.SaveDeviceDetails(manager, "MGR01-phone", "MGR01", new[] { "100" }, "android", 0, "", "Pixel", "14", "");
                authentication.Logout("MGR01", "100", "SC01", "Web");
                using (var connection = new MySqlConnection(ApplicationParameters.Instance.pribeVikConnectionString))
                using (var delete = new MySqlCommand("DELETE FROM CallHistory WHERE Caller = 'TECH01'", connection))
                {
                    connection.Open();
                    // Removes every CallHistory row with TECH01 as caller, so the history read
                    // above starts from this call alone on the next run.
                    delete.ExecuteNonQuery();
                }
            }
        }
    }
}
