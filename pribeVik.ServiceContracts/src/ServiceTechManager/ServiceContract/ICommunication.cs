/*
 * WCF contract for video calls between employees. GetUsersForVideoChat lists the people who can be
 * called for a service order, segment, service center and foreman. ConnectUsers and
 * DisConnectUsers both carry a communication id, a status, the company and the service order with
 * its segment. GetATForEmployee and DisConnectUsers also take a room name. SaveCallHistory stores
 * a call by the same communication id, and GetHistoryForVideoChat reads past calls page by page.
 */
using System;
using System.ServiceModel;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.ServiceTechManager.ServiceContract
{
    /// <summary>
    /// Video chat between employees, implemented by CommunicationService. No client in this
    /// repository calls it; the operations are the public methods of that class.
    /// </summary>
    [ServiceContract]
    public interface ICommunication
    {
        [OperationContract]
        VideoChatUserDetails[] GetUsersForVideoChat(string accesstoken, string employeecode, string Company, string ServiceOrder, string Segment, string ServiceCenter, string ForemanCode, string DataLanguage);

        /// <summary>
        /// Caller and receiver device info, estimated start and end times and the service center
        /// all travel as strings beside the numeric CommunicationID.
        /// </summary>
        [OperationContract]
        VideoChatDetails ConnectUsers(string accesstoken, string fromEmployeeCode, string toEmployeeCode, string fromEmployeeName, string toEmployeeName, string CommunicationType, string CallerDeviceInfo, string ReceiverDeviceInfo, int CommunicationID, string Status, string Company, string ServiceOrder, string ServiceOrderSeg, string EstStartTime, string EstEndTime, string serviceCenter);

        [OperationContract]
        VideoChatDetails GetATForEmployee(string accesstoken, string employeeNo, string toEmployeeCode, string RoomName);

        /// <summary>
        /// Duration is an int passed separately from StartTime and EndTime, so the caller supplies
        /// all three.
        /// </summary>
        [OperationContract]
        int SaveCallHistory(string accesstoken, string Caller, string Receiver, string CommunicationType, string CallerDeviceInfo, string ReceiverDeviceInfo, DateTime StartTime, DateTime EndTime, int Duration, int CommunicationID, string Status);

        /// <summary>
        /// index and PageSize choose the page of history returned for employeecode.
        /// </summary>
        [OperationContract]
        VideoChatHistory[] GetHistoryForVideoChat(string accesstoken, string employeecode, int index, int PageSize, string Company, string DataLanguage);

        [OperationContract]
        VideoChatDetails DisConnectUsers(string accesstoken, string fromEmployeeCode, string toEmployeeCode, string RoomName, int CommunicationID, string Status, string Company, string ServiceOrder, string ServiceOrderSeg, string serviceCenter);
    }
}
