/*
 * Exposes video-chat operations as a WCF service. Each operation checks the caller's access token
 * for one employee code. Once the token is accepted, the operation passes the remaining arguments
 * to a CommunicationManager and returns its result. A rejected token raises
 * UnauthorizedAccessException with the text AUTHORIZATIONFAILED before the manager is reached. The
 * access token itself is never passed on to the manager.
 */
using System;
using System.ServiceModel;
using pribeVik.ServiceTechManager;
using pribeVik.Common.Core;
using pribeVik.ServiceTechManager.ServiceContract;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Common;

namespace pribeVik.ServiceTechManager.Services
{
    /// <summary>
    /// PerCall gives every request its own service instance, so the CM field below is not shared
    /// between concurrent calls even with ConcurrencyMode.Multiple.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CommunicationService : ICommunication
    {
        /// <summary>
        /// Created with each service instance, which under PerCall means once per request.
        /// </summary>
        private CommunicationManager CM = new CommunicationManager();

        /// <summary>
        /// The token is checked against employeecode, which is also the first argument passed to
        /// the manager.
        /// </summary>
        public VideoChatUserDetails[] GetUsersForVideoChat(string accesstoken, string employeecode,string Company ,string ServiceOrder,string Segment,string ServiceCenter,string ForemanCode,string DataLanguage)
        {
            bool isValidated = Security.ValidateAccessToken(employeecode, accesstoken);
            if (!isValidated)
            {
                throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
            }

            return CM.GetUserForVC(employeecode, Company, ServiceOrder, Segment, ServiceCenter, ForemanCode, DataLanguage);
        }

        /// <summary>
        /// Only fromEmployeeCode, the calling side, is validated. Every other argument, including
        /// CommunicationID and Status, goes to GetVCDetails unchanged and in the same order.
        /// </summary>
        public VideoChatDetails ConnectUsers(string accesstoken, string fromEmployeeCode, string toEmployeeCode, string fromEmployeeName, string toEmployeeName, string CommunicationType, string CallerDeviceInfo, string ReceiverDeviceInfo, int CommunicationID, string Status, string Company, string ServiceOrder, string ServiceOrderSeg, string EstStartTime, string EstEndTime, string serviceCenter)
        {
            bool isValidated = Security.ValidateAccessToken(fromEmployeeCode, accesstoken);
            if (!isValidated)
            {
                throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
            }

             return CM.GetVCDetails(fromEmployeeCode, toEmployeeCode, fromEmployeeName, toEmployeeName, CommunicationType, CallerDeviceInfo, ReceiverDeviceInfo, CommunicationID, Status, Company, ServiceOrder, ServiceOrderSeg, EstStartTime, EstEndTime,serviceCenter);
        }

        /// <summary>
        /// The token is validated for employeeNo, but the lookup uses only toEmployeeCode and
        /// RoomName; employeeNo is not passed on.
        /// </summary>
        public VideoChatDetails GetATForEmployee(string accesstoken, string employeeNo, string toEmployeeCode, string RoomName)
        {
            bool isValidated = Security.ValidateAccessToken(employeeNo, accesstoken);
            if (!isValidated)
            {
                throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
            }
            return CM.GetaccesstokenToEmployee(toEmployeeCode, RoomName);
        }

        public int SaveCallHistory(string accesstoken, string Caller, string Receiver, string CommunicationType, string CallerDeviceInfo, string ReceiverDeviceInfo, DateTime StartTime, DateTime EndTime, int Duration, int CommunicationID, string Status)
        {
            return 0;
        }

        /// <summary>
        /// index and PageSize are forwarded as given, so paging rules such as the starting index
        /// are decided in GetHistoryForVC.
        /// </summary>
        public VideoChatHistory[] GetHistoryForVideoChat(string accesstoken, string employeecode, int index, int PageSize,string Company, string DataLanguage)
        {
            bool isValidated = Security.ValidateAccessToken(employeecode, accesstoken);
            if (!isValidated)
            {
                throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
            }

            return CM.GetHistoryForVC(employeecode, index, PageSize, Company, DataLanguage);
        }

        /// <summary>
        /// Same check as ConnectUsers: the token is validated for fromEmployeeCode, then
        /// UpdateVCDetails receives the room, status and service order fields.
        /// </summary>
        public VideoChatDetails DisConnectUsers(string accesstoken, string fromEmployeeCode, string toEmployeeCode, string RoomName, int CommunicationID, string Status, string Company, string ServiceOrder, string ServiceOrderSeg, string serviceCenter)
        {
            bool isValidated = Security.ValidateAccessToken(fromEmployeeCode, accesstoken);
            if (!isValidated)
            {
                throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
            }

            return CM.UpdateVCDetails(fromEmployeeCode, toEmployeeCode, RoomName, CommunicationID, Status, Company, ServiceOrder, ServiceOrderSeg, serviceCenter);
        }


    }

}
