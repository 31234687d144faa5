/*
 * Carries the access token, room name and communication ID for one video chat session.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    public class VideoChatDetails
    {
        [DataMember]
        public String AccessToken { get; set; }
        [DataMember]
        public String RoomName { get; set; }
        [DataMember]
        public int CommunicationID { get; set; }
    }
}
