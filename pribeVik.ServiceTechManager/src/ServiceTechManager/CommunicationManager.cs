/*
 * Runs employee-to-employee video calls and the push notifications around them. User lists and
 * paged call history come from CommunicationDAL datasets, are copied into contract arrays, and
 * have their names replaced through a lookup in the requested data language. GetVCDetails and
 * UpdateVCDetails both save call history through SaveCallHistory first. They then use the
 * CommunicationID and ActionPerformed it returns to fill the reply and to decide whether to push
 * to the other party's iOS or Android device, which GetDeviceId looks up. The class keeps no
 * instance state: each method reads credentials from the application configuration singleton and
 * creates the DAL and PushMessage objects it needs per call. Tracing is switched on per employee,
 * and every method except GetDeviceId logs an exception and then rethrows it.
 */
#region "Reference"
using DataContracts.ServiceManager.DataContracts;
using pribeVik.PushNotification;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Twilio;
using Twilio.Http;
using Twilio.Jwt.AccessToken;
using Twilio.Rest.Video.V1;
using Twilio.TwiML;
using Twilio.Types;
using CommunicationOM = pribeVik.ServiceTechManager.DataContracts.VideoChatUserDetails;
using CommonCore = pribeVik.Common.Core;
using Logging = pribeVik.Logging;
#endregion

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Has no instance fields, so a fresh instance per request behaves the same as a reused one;
    /// results depend only on arguments, configuration and the DAL.
    /// </summary>
    public class CommunicationManager
    {

        /// <summary>
        /// Prefix for the log signatures, giving names such as CommunicationManager.GetUserForVC;
        /// the two push methods at the end write their own literal signatures without it.
        /// </summary>
        public static string className = "CommunicationManager";
        /// <summary>
        /// Returns the distinct users from the foreman's and the employee's datasets, or null when
        /// both are empty. ServiceOrder, Segment and ServiceCenter only appear in the log text;
        /// Company and DataLanguage drive the queries and the name lookup.
        /// </summary>
        public CommunicationOM[] GetUserForVC(string employeecode, string Company,string ServiceOrder, string Segment, string ServiceCenter, string ForemanCode, string DataLanguage)
        {
            string signature = CommunicationManager.className + ".GetUserForVC";
            string inputParam = string.Empty;

            CommunicationDAL commdal = new CommunicationDAL();
            try
            {
                // Tracing needs both the global switch and this employee being enabled for trace
                // logging; when it is off, inputParam stays empty and the catch blocks build it
                // only if an error occurs.
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog(employeecode);
                if (log)
                {
                    inputParam = "Parameters - employeecode:" + employeecode + ", ForemanCode:" + ForemanCode +
                        ", DataLanguage:" + DataLanguage + ", ServiceOrder:" + ServiceOrder + ", Segment:" + Segment +
                        ", Company:" + Company + ", ServiceCenter:" + ServiceCenter;
                    Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                int count = 0;
                DataSet userData = null;
                DataSet ForeManData = null;
                DataTable UserDt = null;
                string strUserCode;
                DataSet EmpSetNames;
                CommunicationOM[] users=null;
                // Foreman rows are fetched first so the employee's rows can be merged into that
                // dataset; DataSet.Merge matches tables by name, so Tables[0] gains the employee
                // rows only when both result tables share a name.
                ForeManData = commdal.GetForeManForVC(ForemanCode,Company);
                userData = commdal.GetUserForVC(employeecode,Company);
                // If either DataSet comes back without tables, Tables[0] throws an
                // IndexOutOfRangeException raised in DataTableCollection.get_Item, which the first
                // catch turns into the database fetch error.
                if (userData.Tables[0].Rows.Count > 0)
                {
                    ForeManData.Merge(userData);
                }
                // ToTable(true) keeps rows that are distinct across every column, so an employee
                // present in both results with identical values becomes one user; foreman rows F1
                // and E2 merged with an identical E2 row give two users.
                if (ForeManData.Tables[0].Rows.Count > 0)
                {
                    DataView dv = new DataView(ForeManData.Tables[0]);
                    UserDt = new DataTable();
                    UserDt= dv.ToTable(true);
                    // The array is sized to the distinct row count and filled by position through
                    // count; with no rows users stays null and null is returned, not an empty
                    // array.
                    users = new CommunicationOM[UserDt.Rows.Count];
                }
                if (ForeManData.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in UserDt.Rows)
                    {
                        users[count] = new CommunicationOM();
                        // Fields are copied as text; a DBNull column becomes an empty string here,
                        // because DBNull.ToString returns an empty string.
                        if (row["EmployeeId"].ToString() != null)
                        {
                            users[count].EmployeeCode = row["EmployeeId"].ToString();
                        }
                        if (row["EmployeeName"].ToString() != null)
                        {
                            users[count].EmployeeName = row["EmployeeName"].ToString();
                        }
                        if (row["Company"].ToString() != null)
                        {
                            users[count].Company = row["Company"].ToString();
                        }
                        // The two flags are converted only when their text is non-empty, so DBNull
                        // leaves the contract default; Convert.ToBoolean still throws
                        // FormatException for a string other than True or False, which ends in the
                        // general catch.
                        if (row["Logedin"].ToString() != null && row["Logedin"].ToString() != "")
                        {
                            users[count].IsLoggedIn = Convert.ToBoolean(row["Logedin"]);
                        }
                        if (row["Clockedin"].ToString() != null && row["Clockedin"].ToString() != "")
                        {
                            users[count].IsClockedIn = Convert.ToBoolean(row["Clockedin"]);
                        }
                        count++;
                    }
                   

                    // Codes are wrapped in single quotes and comma-joined into the form the DAL
                    // expects, e.g. users E1 and E2 give 'E1','E2'.
                    strUserCode = "'" + string.Join("','", users.Select(a => a.EmployeeCode)) + "'";
                    EmpSetNames = commdal.GetEmployeeNamesByEmployeeCodes(Company, strUserCode, DataLanguage);

                    // Names from this lookup, in DataLanguage, overwrite the names read from the
                    // user rows; a user whose code returns no row keeps the name from the first
                    // query.
                    if (EmpSetNames != null && EmpSetNames.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in EmpSetNames.Tables[0].Rows)
                        {
                            var EmployeeNo = dr["EmployeeNo"].ToString();
                            var EmployeeName = dr["EmployeeName"].ToString();
                            CommunicationOM VC = users.Where(c => c.EmployeeCode == EmployeeNo).Select(c => c).FirstOrDefault();
                            if (VC != null)
                            {
                                VC.EmployeeName = EmployeeName;
                            }
                        }
                    }

                }
                if (log)
                {
                    Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Null when no rows were found, otherwise one entry per distinct row.
                return users;                
            }
            catch (IndexOutOfRangeException iex)
            {
                // In the error path the end marker and the exception are logged whatever the trace
                // switch says, and the parameter text is rebuilt if tracing had not built it.
                Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - employeecode:" + employeecode + ", ForemanCode:" + ForemanCode +
                            ", DataLanguage:" + DataLanguage + ", ServiceOrder:" + ServiceOrder + ", Segment:" + Segment +
                            ", Company:" + Company + ", ServiceCenter:" + ServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", iex.Message, iex.StackTrace);

                // Only index errors thrown while reading DataSet.Tables become the generic
                // database error; any other IndexOutOfRangeException is rethrown with its original
                // stack.
                if (iex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - employeecode:" + employeecode + ", ForemanCode:" + ForemanCode +
                            ", DataLanguage:" + DataLanguage + ", ServiceOrder:" + ServiceOrder + ", Segment:" + Segment +
                            ", Company:" + Company + ", ServiceCenter:" + ServiceCenter;
                }
                Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                // Any other exception is logged with its message and stack trace and then thrown
                // again.
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of the employee's call history, passing index and PageSize to the DAL
        /// unchanged, or null when the page is empty. Company and DataLanguage are used only for
        /// the name lookups and the log.
        /// </summary>
        public VideoChatHistory[] GetHistoryForVC(string employeecode, int index, int PageSize, string Company, string DataLanguage)
        {
            string signature = CommunicationManager.className + ".GetHistoryForVC";
            string inputParam = string.Empty;

            CommunicationDAL commdal = new CommunicationDAL();
            try
            {
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog(employeecode);
                if (log)
                {
                    inputParam = "Parameters - employeecode:" + employeecode + ", index:" + index.ToString() +
                        ", PageSize:" + PageSize.ToString() + ", Company:" + Company + ", DataLanguage:" + DataLanguage;
                    Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                int count = 0;
                DataSet userData = null;
                VideoChatHistory[] history = null;
                string strCallerCode;
                DataSet EmpSetNames;
                string strReceiverpCode;
                DataSet ReceiverEmpSetNames;
                // The history query is filtered only by employee code and paging, not by Company.
                userData = commdal.GetHistoryForVC(employeecode,index,PageSize);
                if (userData.Tables[0].Rows.Count > 0)
                {
                    // As in GetUserForVC, the array exists only when rows exist; with no rows the
                    // loop below runs zero times and null is returned.
                    history = new VideoChatHistory[userData.Tables[0].Rows.Count];
                }
                foreach (DataRow row in userData.Tables[0].Rows)
                {
                    // Rows are copied in the order the DAL returns them, one VideoChatHistory per
                    // row at position count.
                    history[count] = new VideoChatHistory();
                    if (row["CallerEmployeeId"].ToString() != null)
                    {
                        history[count].CallerEmployeeCode = row["CallerEmployeeId"].ToString();
                    }
                    if (row["ReceiverEmployeeId"].ToString() != null)
                    {
                        history[count].ReceiverEmployeeCode = row["ReceiverEmployeeId"].ToString();
                    }
                    if (row["CallerEmployeeName"].ToString() != null)
                    {
                        history[count].CallerEmployeeName = row["CallerEmployeeName"].ToString();
                    }
                    if (row["ReceiverEmployeeName"].ToString() != null)
                    {
                        history[count].ReceiverEmployeeName = row["ReceiverEmployeeName"].ToString();
                    }
                    if (row["Company"].ToString() != null)
                    {
                        history[count].Company = row["Company"].ToString();
                    }
                    // Duration, StartTime, EndTime, NoOfRecords and Status are converted only when
                    // their text is non-empty, so DBNull leaves the contract default; non-numeric
                    // or non-date text throws FormatException and reaches the general catch.
                    if (row["Duration"].ToString() != null && row["Duration"].ToString() !="")
                    {
                        history[count].Duration = Convert.ToInt32(row["Duration"]);
                    }
                    if (row["StartTime"].ToString() != null && row["StartTime"].ToString() != "")
                    {
                        history[count].StartTime = Convert.ToDateTime(row["StartTime"]);
                    }
                    if (row["EndTime"].ToString() != null && row["EndTime"].ToString() != "")
                    {
                        history[count].EndTime = Convert.ToDateTime(row["EndTime"]);
                    }
                    if (row["Logedin"].ToString() != null && row["Logedin"].ToString() != "")
                    {
                        history[count].IsLoggedIn = Convert.ToBoolean(row["Logedin"]);
                    }
                    if (row["Clockedin"].ToString() != null && row["Clockedin"].ToString() != "")
                    {
                        history[count].IsClockedIn = Convert.ToBoolean(row["Clockedin"]);
                    }
                    if (row["NoOfRecords"].ToString() != null && row["NoOfRecords"].ToString() != "")
                    {
                        // NoOfRecords is copied from each row as it stands, so every entry carries
                        // the value of its own row.
                        history[count].NoofRecords = Convert.ToInt32(row["NoOfRecords"]);
                    }
                    if (row["Status"].ToString() != null && row["Status"].ToString() != "")
                    {
                        // The stored text is parsed as a VideoCallStatus member name or numeric
                        // string and kept as the enum's integer value; text matching neither
                        // throws ArgumentException.
                        history[count].Status = Convert.ToInt32(Enum.Parse(typeof(VideoCallStatus),row["Status"].ToString()));
                    }
                    count++;
                }

                // Name enrichment runs only for a non-empty page and makes two separate lookups,
                // one per side of the call.
                if (history != null && history.Count() > 0)
                {
                    // strCallerCode carries the receiver codes, quoted and comma-joined, e.g.
                    // receivers E2 and E3 give 'E2','E3'; the names returned overwrite
                    // ReceiverEmployeeName.
                    strCallerCode = "'" + string.Join("','", history.Select(a => a.ReceiverEmployeeCode)) + "'";
                    EmpSetNames = commdal.GetEmployeeNamesByEmployeeCodes(Company, strCallerCode, DataLanguage);

                    if (EmpSetNames != null && EmpSetNames.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in EmpSetNames.Tables[0].Rows)
                        {
                            var EmployeeNo = dr["EmployeeNo"].ToString();
                            var EmployeeName = dr["EmployeeName"].ToString();
                            VideoChatHistory VC = history.Where(c => c.ReceiverEmployeeCode == EmployeeNo).Select(c => c).FirstOrDefault();
                            if (VC != null)
                            {
                                VC.ReceiverEmployeeName = EmployeeName;
                            }
                        }
                    }

                    // The second pass does the same with the caller codes; a code present on
                    // several rows appears that many times in the quoted list.
                    strReceiverpCode = "'" + string.Join("','", history.Select(a => a.CallerEmployeeCode)) + "'";
                    ReceiverEmpSetNames = commdal.GetEmployeeNamesByEmployeeCodes(Company, strReceiverpCode, DataLanguage);

                    if (ReceiverEmpSetNames != null && ReceiverEmpSetNames.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ReceiverEmpSetNames.Tables[0].Rows)
                        {
                            var ReceiverEmployeeNo = dr["EmployeeNo"].ToString();
                            var ReceiverEmployeeName = dr["EmployeeName"].ToString();
                            VideoChatHistory RVC = history.Where(c => c.CallerEmployeeCode == ReceiverEmployeeNo).Select(c => c).FirstOrDefault();
                            if (RVC != null)
                            {
                                RVC.CallerEmployeeName = ReceiverEmployeeName;
                            }
                        }
                    }
                }
                if (log)
                {
                    Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return history;
            }
            catch (IndexOutOfRangeException iex)
            {
                // These catch blocks log the exception without an end marker, then apply the same
                // Tables conversion as GetUserForVC.
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - employeecode:" + employeecode + ", index:" + index.ToString() +
                            ", PageSize:" + PageSize.ToString() + ", Company:" + Company + ", DataLanguage:" + DataLanguage;
                }
                Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", iex.Message, iex.StackTrace);

                if (iex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - employeecode:" + employeecode + ", index:" + index.ToString() +
                            ", PageSize:" + PageSize.ToString() + ", Company:" + Company + ", DataLanguage:" + DataLanguage;
                }
                Logging.LogUtility.AddLogDetails(employeecode, signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw ex;
            }
        }

        /// <summary>
        /// Starts a call: it saves history, creates a peer-to-peer room, returns the caller's token
        /// and pushes the receiver's token. fromEmployeeName travels in the push; toEmployeeName is
        /// only written to the log.
        /// </summary>
        public VideoChatDetails GetVCDetails(string fromEmployeeCode, string toEmployeeCode, string fromEmployeeName, string toEmployeeName, string CommunicationType, string CallerDeviceInfo, string ReceiverDeviceInfo, int CommunicationID, string Status, string Company, string Serviceoder, string ServiceOrderSeg, string EstStartTime, string EstEndTime, string ServiceCenter)
        {
            string signature = CommunicationManager.className + ".GetVCDetails";
            string inputParam = string.Empty;
            PushMessage push = new PushMessage();
            Hashtable ht = null;
            var dtl = new VideoChatDetails();
            int Commid = 0;
            try
            {
                // The trace check uses the fixed key employee, not an employee code, so tracing
                // for this method follows that single setting.
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog("employee");
                if (log)
                {
                    inputParam = "Parameters - fromEmployeeCode:" + fromEmployeeCode + ", toEmployeeCode:" + toEmployeeCode + ", fromEmployeeName:" + fromEmployeeName + ", toEmployeeName:" + toEmployeeName + ", CommunicationType:" + CommunicationType + ", CallerDeviceInfo:" + CallerDeviceInfo + ", ReceiverDeviceInfo:" + ReceiverDeviceInfo + ", CommunicationID:" + CommunicationID.ToString() + ", Company:" + Company + ", Serviceoder:" + Serviceoder + ", ServiceOrderSeg:" + ServiceOrderSeg + ", Status:" + Status + ", EstStartTime:" + EstStartTime + ", EstEndTime:" + EstEndTime + ", ServiceCenter:" + ServiceCenter;
                    Logging.LogUtility.AddLogDetails("Employee", signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }

                // Credentials are read from configuration on every call: AccountSID and AuthToken
                // authenticate the REST request, while APIKey and APISecret sign the access
                // tokens.
                string AccountSID = CommonCore.ApplicationParameters.Instance.AppConfigs.AccountSID.ToString();
                string AuthToken = CommonCore.ApplicationParameters.Instance.AppConfigs.AuthToken.ToString();
                string APIKey = CommonCore.ApplicationParameters.Instance.AppConfigs.APIKey.ToString();
                string APISecret = CommonCore.ApplicationParameters.Instance.AppConfigs.APISecret.ToString();
                string actionPerformed;
                // History is saved before the room exists, so a later failure in room creation or
                // push leaves the saved record as it is; the first result row must carry
                // CommunicationID and ActionPerformed.
                DataSet dssios = SaveCallHistory(fromEmployeeCode, toEmployeeCode, CommunicationType, CallerDeviceInfo, ReceiverDeviceInfo, CommunicationID, Status, Company, Serviceoder, ServiceOrderSeg);
                // An empty result table throws IndexOutOfRangeException from the row collection,
                // not from DataTableCollection, so the first catch rethrows it unchanged; a
                // non-numeric id throws FormatException.
                Commid = Convert.ToInt32(dssios.Tables[0].Rows[0]["CommunicationID"].ToString());
                actionPerformed = dssios.Tables[0].Rows[0]["ActionPerformed"].ToString();
                string RoomIdentity = fromEmployeeCode;
                string RoomName;
                // Room name is the caller code plus a twelve-digit stamp in the order day, month,
                // two-digit year, minutes, 12-hour hour, seconds; caller E100 gives E100 followed
                // by those twelve digits.
                RoomName = RoomIdentity + DateTime.Now.ToString("ddMMyymmhhss");
                // Sets the library's default credentials; the room request below passes its own
                // client instead.
                TwilioClient.Init(AccountSID, AuthToken);

                // A dedicated client whose handler sends every request to VideoServiceURL, keeping
                // only the request's path and query.
                var videoService = new Twilio.Clients.TwilioRestClient(AccountSID, AuthToken, httpClient: new SystemNetHttpClient(new System.Net.Http.HttpClient(new VideoServiceHandler(CommonCore.ApplicationParameters.Instance.AppConfigs.VideoServiceURL))));
                // The room is created as peer-to-peer under RoomName; the UniqueName from the
                // response is what the caller receives.
                var room = RoomResource.Create(uniqueName: RoomName, type: RoomResource.RoomTypeEnum.PeerToPeer, client: videoService);

                // Two tokens are built for the same room with one VideoGrant each: this one for
                // the caller's identity, which is returned, and the second for the receiver, which
                // only travels by push.
                var identity = fromEmployeeCode;
                var grant1 = new VideoGrant();
                grant1.Room = RoomName;
                var grants1 = new HashSet<IGrant> { grant1 };
                
                var token = new Token(
                    AccountSID,
                    APIKey,
                    APISecret,
                    identity,
                    grants:grants1
                );
                var identity1 = toEmployeeCode;
                var grant2 = new VideoGrant();
                grant2.Room = RoomName;
                var grants2 = new HashSet<IGrant> { grant2 };
                
                var token1 = new Token(
                    AccountSID,
                    APIKey,
                    APISecret,
                    identity1,
                    grants:grants2
                );
            
                dtl.CommunicationID = Commid;
                // Only the caller's JWT goes into the reply; the receiver obtains token1 solely
                // through the notification, or later through GetaccesstokenToEmployee.
                dtl.AccessToken =token.ToJwt();
                dtl.RoomName = room.UniqueName;
                // The receiver's device record decides the push; a null table, such as after a
                // failure in GetDeviceId, or absent keys means no push, and the call details are
                // still returned.
                ht = GetDeviceId(toEmployeeCode);
                if(ht != null && ht.Contains("DeviceToken") && ht.Contains("DeviceType"))
                {
                    // DeviceType is compared case-sensitively to ios and android, and any other
                    // value sends nothing. iOS pushes only when ActionPerformed reads exactly True
                    // and go to the trimmed NewDeviceToken; Android pushes to DeviceToken whatever
                    // ActionPerformed says.
                    if (ht["DeviceType"].ToString() == "ios")
                    {
                        if (actionPerformed == "True")
                        {
                           if(ht["NewDeviceToken"].ToString() != null || ht["NewDeviceToken"].ToString() != "")
                            {
                                push.pushMessage(ht["NewDeviceToken"].ToString().Trim(), fromEmployeeCode, token1.ToJwt(), RoomName, fromEmployeeName, "Connect", Serviceoder, ServiceOrderSeg, Company, Commid, Status, EstStartTime, EstEndTime, ServiceCenter);

                            }
                        }
                    }
                    else if (ht["DeviceType"].ToString() == "android")
                    {
                        // The Android connect push carries the same call data as the iOS one:
                        // caller code and name, receiver token, room, order, company,
                        // CommunicationID, status and estimated times.
                        push.pushMessageAndroid(ht["DeviceToken"].ToString(), fromEmployeeCode, token1.ToJwt(), RoomName, fromEmployeeName, "Connect", Serviceoder, ServiceOrderSeg, Company, Commid, Status, EstStartTime, EstEndTime, ServiceCenter);
                    }
                }
                if (log)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return dtl;
            }
            catch (IndexOutOfRangeException iex)
            {
                // Parameter text is rebuilt from every argument in the catch, and the same Tables
                // conversion as GetUserForVC is applied.
                string strParameter = "fromEmployeeCode: " + fromEmployeeCode + ", toEmployeeCode: " + toEmployeeCode + ", fromEmployeeName: " + fromEmployeeName + ", toEmployeeName: " + toEmployeeName + ", CommunicationType: " + CommunicationType + ", CallerDeviceInfo: " + CallerDeviceInfo + ", ReceiverDeviceInfo: " + ReceiverDeviceInfo + ", CommunicationID: " + CommunicationID.ToString() + ", Status: " + Status + ", Company: " + Company + ", Serviceoder: " + Serviceoder + ", ServiceOrderSeg: " + ServiceOrderSeg + ", EstStartTime: " + EstStartTime + ", EstEndTime: " + EstEndTime + ", ServiceCenter: " + ServiceCenter;

                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - " + strParameter;
                }
                Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", iex.Message, iex.StackTrace);

                if (iex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                string strParameter = "fromEmployeeCode: " + fromEmployeeCode + ", toEmployeeCode: " + toEmployeeCode + ", fromEmployeeName: " + fromEmployeeName + ", toEmployeeName: " + toEmployeeName + ", CommunicationType: " + CommunicationType + ", CallerDeviceInfo: " + CallerDeviceInfo + ", ReceiverDeviceInfo: " + ReceiverDeviceInfo + ", CommunicationID: " + CommunicationID.ToString() + ", Status: " + Status + ", Company: " + Company + ", Serviceoder: " + Serviceoder + ", ServiceOrderSeg: " + ServiceOrderSeg + ", EstStartTime: " + EstStartTime + ", EstEndTime: " + EstEndTime + ", ServiceCenter: " + ServiceCenter;
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - " + strParameter;
                }
                Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw ex;
            }
        }


        /// <summary>
        /// Changes the status of an existing call and returns a token for toEmployeeCode, not for
        /// the caller, on the given RoomName; it creates no room.
        /// </summary>
        public VideoChatDetails UpdateVCDetails(string fromEmployeeCode, string toEmployeeCode,string RoomName,int CommunicationID,string Status, string Company, string Serviceoder, string ServiceOrderSeg,string ServiceCenter)
        {
            PushMessage push = new PushMessage();
            Hashtable ht = null;
            var dtl = new VideoChatDetails();
            int Commid = 0;
            string actionPerformed = string.Empty;
            DataSet dsios = null;
            string signature = CommunicationManager.className + ".UpdateVCDetails";
            string inputParam = string.Empty;
            try
            {
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog("employee");
                if (log)
                {
                    inputParam = "Parameters - fromEmployeeCode: " + fromEmployeeCode + ", toEmployeeCode: " + toEmployeeCode + ", RoomName: " + RoomName +  ", CommunicationID: " + CommunicationID.ToString() + ", Status: " + Status + ", Company: " + Company + ", Serviceoder: " + Serviceoder + ", ServiceOrderSeg: " + ServiceOrderSeg + ", ServiceCenter: " + ServiceCenter;
                    Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                
                string AccountSID = CommonCore.ApplicationParameters.Instance.AppConfigs.AccountSID.ToString();
                string AuthToken = CommonCore.ApplicationParameters.Instance.AppConfigs.AuthToken.ToString();
                string APIKey = CommonCore.ApplicationParameters.Instance.AppConfigs.APIKey.ToString();
                string APISecret = CommonCore.ApplicationParameters.Instance.AppConfigs.APISecret.ToString();

                TwilioClient.Init(AccountSID, AuthToken);

                
                // The receiver token is issued for the passed RoomName, and the same token is both
                // returned and sent in the disconnect push.
                var identity1 = toEmployeeCode;
                var grant1 = new VideoGrant();
                grant1.Room = RoomName;
                var grants1 = new HashSet<IGrant> { grant1 };
                
                var token1 = new Token(
                    AccountSID,
                    APIKey,
                    APISecret,
                    identity1,
                    grants: grants1
                );
                
                
                // Saves the new Status against the existing CommunicationID, passing empty strings
                // for communication type and both device-info fields.
                dsios = SaveCallHistory(fromEmployeeCode, toEmployeeCode, "", "", "", CommunicationID, Status, Company, Serviceoder, ServiceOrderSeg);
                
                // A null or empty result is tolerated here: Commid stays 0 and actionPerformed
                // stays empty, so CommunicationID 0 is returned and no push is sent.
                if (dsios != null && dsios.Tables[0].Rows.Count >0)
                {
                    Commid = Convert.ToInt32(dsios.Tables[0].Rows[0]["CommunicationID"].ToString());
                    actionPerformed = dsios.Tables[0].Rows[0]["ActionPerformed"].ToString();
                }
                dtl.CommunicationID = Commid;
                dtl.AccessToken = token1.ToJwt();
                dtl.RoomName = RoomName;
                ht = GetDeviceId(toEmployeeCode);
                // Here ActionPerformed must read True for both platforms. The push carries
                // Disconnect with an empty caller name and empty estimated times.
                if (ht != null && ht.Contains("DeviceToken") && ht.Contains("DeviceType") && actionPerformed == "True")
                {
                    if (ht["DeviceType"].ToString() == "ios")
                    {
                        if (ht["NewDeviceToken"].ToString() != null || ht["NewDeviceToken"].ToString() != "")
                        {
                            push.pushMessage(ht["NewDeviceToken"].ToString().Trim(), fromEmployeeCode, token1.ToJwt(), RoomName, "", "Disconnect", Serviceoder, ServiceOrderSeg, Company, Commid, Status,"","", ServiceCenter);
                        }
                    }
                    else if (ht["DeviceType"].ToString() == "android")
                    {
                        push.pushMessageAndroid(ht["DeviceToken"].ToString(), fromEmployeeCode, token1.ToJwt(), RoomName, "", "Disconnect", Serviceoder, ServiceOrderSeg, Company, Commid, Status, "", "", ServiceCenter);
                    }
                }

                if (log)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return dtl;
            }
            catch (IndexOutOfRangeException iex)
            {
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - fromEmployeeCode: " + fromEmployeeCode + ", toEmployeeCode: " + toEmployeeCode + ", RoomName: " + RoomName + ", CommunicationID: " + CommunicationID.ToString() + ", Status: " + Status + ", Company: " + Company + ", Serviceoder: " + Serviceoder + ", ServiceOrderSeg: " + ServiceOrderSeg + ", ServiceCenter: " + ServiceCenter;
                }
                Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", iex.Message, iex.StackTrace);

                if (iex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - fromEmployeeCode: " + fromEmployeeCode + ", toEmployeeCode: " + toEmployeeCode + ", RoomName: " + RoomName + ", CommunicationID: " + CommunicationID.ToString() + ", Status: " + Status + ", Company: " + Company + ", Serviceoder: " + Serviceoder + ", ServiceOrderSeg: " + ServiceOrderSeg + ", ServiceCenter: " + ServiceCenter;
                }
                Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw ex;
            }

        }

        /// <summary>
        /// Looks up the device record for a resource ID. Exceptions are logged and not rethrown, so
        /// after a failure callers get null and simply skip their push.
        /// </summary>
        public Hashtable GetDeviceId(string strResourceID)
        {
            string signature = CommunicationManager.className + ".GetDeviceId";
            string inputParam = string.Empty;
            Hashtable hashT = null;
            CommunicationDAL commdal = new CommunicationDAL();
            try
            {
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog("employee");
                if (log)
                {

                    inputParam = "Parameters - strResourceID:" + strResourceID;
                    pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                // Callers read the keys DeviceType, DeviceToken and NewDeviceToken from the
                // returned table.
                hashT = commdal.GetDeviceId(strResourceID);
                if (log)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {

                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters - strResourceID:" + strResourceID;
                }
                // The exception is logged whatever the trace switch says, and execution falls
                // through to return the null hashT.
                pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);


            }

            return hashT;

        }

        /// <summary>
        /// Issues a token for toEmployeeCode on an existing room name without contacting the video
        /// service or saving history; no check that the room exists is made here.
        /// </summary>
        public VideoChatDetails GetaccesstokenToEmployee(string toEmployeeCode, string RoomName)
        {
            string signature = CommunicationManager.className + ".GetaccesstokenToEmployee";
            string inputParam = string.Empty;
            var dtl = new VideoChatDetails();
            try
            {
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog("employee");
                if (log)
                {
                    inputParam = "Parameters - toEmployeeCode:" + toEmployeeCode + ", RoomName:" + RoomName;
                    pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                string AccountSID = CommonCore.ApplicationParameters.Instance.AppConfigs.AccountSID.ToString();
                string APIKey = CommonCore.ApplicationParameters.Instance.AppConfigs.APIKey.ToString();
                string APISecret = CommonCore.ApplicationParameters.Instance.AppConfigs.APISecret.ToString();


                var identity1 = toEmployeeCode;
                var grant1 = new VideoGrant();
                grant1.Room = RoomName;
                var grants1 = new HashSet<IGrant> { grant1 };

                // The JWT is signed with APISecret under APIKey; its single VideoGrant names
                // RoomName, and its identity is toEmployeeCode.
                var token1 = new Token(
                    AccountSID,
                    APIKey,
                    APISecret,
                    identity1,
                    grants: grants1
                ).ToJwt();
                dtl.AccessToken = token1.ToString();
                dtl.RoomName = RoomName;
                if (log)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return dtl;
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - toEmployeeCode:" + toEmployeeCode + ", RoomName:" + RoomName;
                }
                Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw ex;
            }
        }

        /// <summary>
        /// Returns the DAL's dataset unchanged; GetVCDetails and UpdateVCDetails read
        /// CommunicationID and ActionPerformed from its first row. There is no trace logging on
        /// success.
        /// </summary>
        public DataSet SaveCallHistory(string Caller, string Receiver, string CommunicationType, string CallerDeviceInfo, string ReceiverDeviceInfo, int CommunicationID, string Status, string Company, string Serviceoder, string ServiceOrderSeg)
        {
            CommunicationDAL commdal = new CommunicationDAL();
            string signature = CommunicationManager.className + ".SaveCallHistory";
            string inputParam = string.Empty;
            try
            {
                // Status is validated before any database write. An unknown name throws
                // ArgumentException, which is logged and rethrown, so nothing is saved with it.
                VideoCallStatus status = (VideoCallStatus)Enum.Parse(typeof(VideoCallStatus), Status);
                // The DAL receives the enum's own name, so a numeric string for a defined member,
                // or a name spelled exactly, reaches the database as the member name.
                return commdal.SaveCallHistory(Caller, Receiver, CommunicationType, CallerDeviceInfo, ReceiverDeviceInfo, CommunicationID, status.ToString(), Company, Serviceoder, ServiceOrderSeg);
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {
                    inputParam = "Parameters -Caller:" + Caller + " ,Receiver:" + Receiver + " ,CommunicationType:" + CommunicationType + " ,CallerDeviceInfo:" + CallerDeviceInfo + " ,ReceiverDeviceInfo:" + ReceiverDeviceInfo
                        + " ,CommunicationID:" + CommunicationID.ToString() + " ,Company:" + Company + " ,ServiceOrder:" + Serviceoder;
                }
                Logging.LogUtility.AddLogDetails("employee", signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                throw ex;
            }
        }

        /// <summary>
        /// Send push notification for IDM upload
        /// </summary>
        public void SendPushForIDMUpload(string ServiceOrder, string SegmentNo, string EmpNo, string FileName, string Idm_PID, bool IsIDMUpload)
        {

            // Logged under this literal signature, without the className prefix.
            string signature = "SendPushForIDMUPload";
            string inputParam = string.Empty;

            // Built before the try with newline separators so the catch can log the same text; it
            // is used only in log entries.
            string parameters = "EmpId:" + EmpNo + System.Environment.NewLine + "Serviceorder:" + ServiceOrder + System.Environment.NewLine + "SegmentNo:" + SegmentNo + System.Environment.NewLine + "FileName:"
                + FileName + System.Environment.NewLine + "Idm_PID:" + Idm_PID;

            try
            {
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog(EmpNo);
                if (log)
                {
                    inputParam = "Parameters - " + parameters;
                    pribeVik.Logging.LogUtility.AddLogDetails(EmpNo, signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                PushMessage objPushMsg = new PushMessage();
                Hashtable ht = null;
                // Device lookup for the employee being notified; a null result or absent keys
                // means nothing is sent and the method returns normally.
                ht = GetDeviceId(EmpNo);

                if (ht != null && ht.Contains("DeviceToken") && ht.Contains("DeviceType"))
                {
                    // The iOS IDM push goes to DeviceToken, not NewDeviceToken as the call pushes
                    // do, and no ActionPerformed value gates it.
                    if (ht["DeviceType"].ToString() == "ios")
                    {
                        if (ht["NewDeviceToken"].ToString() != null || ht["NewDeviceToken"].ToString() != "")
                        {
                            objPushMsg.pushMessageiOS(ht["DeviceToken"].ToString(), ServiceOrder, SegmentNo, EmpNo, FileName, Idm_PID, IsIDMUpload);

                        }
                    }
                    else if (ht["DeviceType"].ToString() == "android")
                    {
                        objPushMsg.PushForIDMUploadAndroid(ht["DeviceToken"].ToString(), ServiceOrder, SegmentNo, EmpNo, FileName, Idm_PID, IsIDMUpload);
                    }
                }

                if (log)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(EmpNo, signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputParam == string.Empty)
                {

                    inputParam = "Parameters - " + parameters;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(EmpNo, signature, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, inputParam, "", ex.Message, ex.StackTrace);

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Send push notification for Eforms Report Data
        /// </summary>
        public void SendPushForEFormsReport(string EmpNo, string Company, string ServiceOrder, string SegmentNo, string TransactionId, string TemplateName, string ActivityName, List<DownloadUrl> ReportURL)
        {

            // Logged under this literal signature, without the className prefix.
            string signature = "SendPushForEFormsReportData";
            string inputParam = string.Empty;
            try
            {
                bool log = Logging.LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog(EmpNo);
                if (log)
                {
                    inputParam = "Parameters - Company:" + Company + ", EmpNo:" + EmpNo + ", TransactionId:" + TransactionId + ", TemplateName:" + TemplateName + ", ReportURL:" + ReportURL + ", Serviceorder:" + ServiceOrder + ", SegmentNum:" + SegmentNo;
                    pribeVik.Logging.LogUtility.AddLogDetails(EmpNo, signature, Logging.LoggingConstants.MSG_METHOD_START, inputParam, "", "", "");
                }
                PushMessage objPushMsg = new PushMessage();
                Hashtable ht = null;
                string fileurl = string.Empty;
                // Download URLs are joined with each one followed by a pipe, e.g. entries a and b
                // give a|b| and an empty list gives an empty string; a null list throws when
                // enumerated.
                foreach (DownloadUrl item in ReportURL)
                {
                    fileurl = fileurl + item.fileurl +  "|";
                }
                ht = GetDeviceId(EmpNo);

                // Same device routing as the IDM push: iOS or Android by DeviceType, both
                // addressed by DeviceToken.
                if (ht != null && ht.Contains("DeviceToken") && ht.Contains("DeviceType"))
                {
                    if (ht["DeviceType"].ToString() == "ios")
                    {
                        if (ht["NewDeviceToken"].ToString() != null || ht["NewDeviceToken"].ToString() != "")
                        {
                            // Both platforms receive the same pipe-joined URL string alongside the
                            // order, segment, transaction and template.
                            objPushMsg.PushForEFormsReportiOS(ht["DeviceToken"].ToString(), EmpNo, Company, ServiceOrder, SegmentNo, TransactionId, TemplateName, fileurl);

                        }
                    }
                    else if (ht["DeviceType"].ToString() == "android")
                    {
                        objPushMsg.PushForEFormsReportAndroid(ht["DeviceToken"].ToString(), EmpNo, Company, ServiceOrder, SegmentNo, TransactionId, TemplateName, fileurl);
                    }
                }

                if (log)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(EmpNo, signature, Logging.LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception)
            {
                inputParam = "Parameters - Company:" + Company + ", EmpNo:" + EmpNo + ", TransactionId:" + TransactionId + ", TemplateName:" + TemplateName + ", ReportURL:" + ReportURL + ", Serviceorder:" + ServiceOrder + ", SegmentNum:" + SegmentNo;

                // Rethrows the original exception unchanged to the caller.
                throw;
            }
        }


    }

    /// <summary>Sends the video service's requests to its address in the setting VideoServiceURL.</summary>
    internal class VideoServiceHandler : System.Net.Http.HttpClientHandler
    {
        /// <summary>
        /// Absolute base address read on every request; only its scheme, host and port survive into
        /// the final URI.
        /// </summary>
        private readonly string serviceURL;

        /// <summary>
        /// Stores the address without checking it, so a malformed value fails only when the first
        /// request is sent, as a UriFormatException.
        /// </summary>
        public VideoServiceHandler(string serviceURL)
        {
            this.serviceURL = serviceURL;
        }

        /// <summary>
        /// Rewrites the target of every request before the normal HttpClientHandler sends it.
        /// </summary>
        protected override System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            // Combining a base with a PathAndQuery that starts with a slash replaces any path in
            // serviceURL rather than appending to it; a base ending in /proxy/ with request path
            // /v1/Rooms gives the service host plus /v1/Rooms.
            request.RequestUri = new Uri(new Uri(serviceURL), request.RequestUri.PathAndQuery);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
