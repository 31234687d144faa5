/*
 * Runs database lookups and writes for a calling feature between employees. It covers the current
 * user, group history, foremen, dispatchers, device tokens, call history records and employee
 * names. Each method builds a SqlParameter array and runs one command through SqlHelper, using a
 * connection string taken from the ApplicationParameters singleton. It returns the raw DataSet, a
 * scalar converted to bool, or a Hashtable built from the first row. The only shared state is the
 * static className used to label log entries, so the methods can be called in any order. On
 * failure GetDeviceId logs and returns what it has built so far; every other method logs the
 * arguments through LogUtility and throws.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using EngDAL = pribeVik.DataLibrary;

namespace pribeVik.ServiceTechManagerDAL
{
    /// <summary>
    /// The methods read no instance fields, so a fresh instance per call behaves the same as a
    /// shared one.
    /// </summary>
    public class CommunicationDAL
    {

        #region Private Variables
        //To Log Exception Details
        private static string className="CommunicationDAL";
        #endregion

        #region Public Methods


        /// <summary>
        /// Function Name: GetUserForVC
        /// Get current Logged in user details
        /// </summary>
        /// <param name="EmployeeCode">Logged in Employee Code</param>
        /// <param name="Company">Company Name</param>
        /// <returns>List of Logged in Employee Details</returns>
        public DataSet GetUserForVC(string EmployeeCode, string Company)
        {
            // Stays empty through the try block, so the empty test in the catch block always
            // passes and the parameter text is built only when a call fails.
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "GetUserForVC";
            try
            {
                // The array length matches the number of slots filled below; each method sizes its
                // array the same way.
                SqlParameter[] sqlParams = new SqlParameter[2];
                // A null argument leaves the parameter's Value null, which ADO.NET treats as not
                // supplied rather than as SQL NULL.
                sqlParams[0] = new SqlParameter(EngDAL.LocalDBProperties.Param_EmployeeCode, EmployeeCode);
                sqlParams[1] = new SqlParameter(EngDAL.LocalDBProperties.Param_Company, Company);
                // The DataSet is returned as the command produced it, with no check on table count
                // or columns, so callers must inspect the tables themselves.
                return SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_USERFORVC, sqlParams);
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters - EmployeeCode:" + EmployeeCode + @" ,Company" + Company;                    
                }
                // The first argument is the user recorded with the log entry, here the employee
                // whose lookup failed; the empty string fills the slot between the parameter text
                // and the message.
                pribeVik.Logging.LogUtility.AddLogDetails(EmployeeCode, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);

                // A bare throw keeps the original exception and its stack trace, so the caller
                // sees the database error itself.
                throw;
            }

        }


        /// <summary>
        /// Function Name: GetHistoryForVC
        /// Get Group History for VC
        /// </summary>
        /// <param name="EmployeeCode">Logged in Employee Code</param>
        /// <returns>List of Employee Details</returns>
        public DataSet GetHistoryForVC(string EmployeeCode, int index, int PageSize)
        {
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "GetHistoryForVC";
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[3];
                sqlParams[0] = new SqlParameter(EngDAL.LocalDBProperties.Param_EmployeeCode, EmployeeCode);
                // Index and PageSize are passed on unchecked; a zero or negative page size reaches
                // the command as is.
                sqlParams[1] = new SqlParameter(EngDAL.LocalDBProperties.Param_Index, index);
                sqlParams[2] = new SqlParameter(EngDAL.LocalDBProperties.Param_PageSize, PageSize);

                return SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_HISTORYFORVC, sqlParams);
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters - EmployeeCode: " + EmployeeCode + @" ,index: " + index + @" ,PageSize: " + PageSize;                    
                }
                pribeVik.Logging.LogUtility.AddLogDetails(EmployeeCode, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
                
                throw;
            }

        }

        /// <summary>
        /// Function Name: GetForeManForVC
        /// Get Foreman list for VC
        /// </summary>
        /// <param name="ForeMan">ForeManCode</param>
        /// <param name="Company">Company Name</param>
        /// <returns>List of Employee Details</returns>
        public DataSet GetForeManForVC(string ForeMan, string Company)
        {
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "GetForeManForVC";
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[2];
                // The foreman code is sent under the Param_EmployeeCode name, the same name
                // GetUserForVC uses for the logged-in employee.
                sqlParams[0] = new SqlParameter(EngDAL.LocalDBProperties.Param_EmployeeCode, ForeMan);
                sqlParams[1] = new SqlParameter(EngDAL.LocalDBProperties.Param_Company, Company);

                return SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_FOREMENFORVC, sqlParams);
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters - ForeMan:" + ForeMan + @"Company:" + Company;
                }
                // The user field of this entry is the fixed text "employee", not the foreman code.
                pribeVik.Logging.LogUtility.AddLogDetails("employee", strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
                
                throw;
            }
        }

        /// <summary>
        /// Function Name:GetDispatcherForVC
        /// Get Dispatcher List for VC
        /// </summary>
        /// <param name="EmployeeCode">EmployeeCode</param>
        /// <param name="Company">Company</param>
        /// <param name="ServiceOrder">Service Order</param>
        /// <param name="Segment">Service Segment</param>
        /// <param name="ServiceCenter">Service Center</param>
        /// <returns>List of Employee Details</returns>
        public DataSet GetDispatcherForVC(string EmployeeCode, string Company, string ServiceOrder, string Segment, string ServiceCenter)
        {
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "GetDispatcherForVC";
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[5];
                sqlParams[0] = new SqlParameter(EngDAL.LocalDBProperties.Param_EmployeeCode, EmployeeCode);
                // Param_company is a separate constant from the Param_Company used in GetUserForVC
                // and GetForeManForVC; both come from LocalDBProperties.
                sqlParams[1] = new SqlParameter(EngDAL.LocalDBProperties.Param_company, Company);
                sqlParams[2] = new SqlParameter(EngDAL.LocalDBProperties.Param_ServiceOrder, ServiceOrder);
                sqlParams[3] = new SqlParameter(EngDAL.LocalDBProperties.Param_ServiceSegment, Segment);
                sqlParams[4] = new SqlParameter(EngDAL.LocalDBProperties.Param_ServiceCenter, ServiceCenter);

                // This lookup uses the eScheduler connection string. The other methods in this
                // class, apart from the name lookup, use the pribeVik connection string.
                return SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_DISPATCHERFORVC, sqlParams);
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters - EmployeeCode:" + EmployeeCode + @" ,Company:" + Company + @" ,ServiceOrder:" + ServiceOrder + @" ,Segment:" + Segment + @" ,ServiceCenter:" + ServiceCenter;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(EmployeeCode, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
                
                throw;
            }
        }

        /// <summary>
        /// Function Name:GetDispatcherExistForVC
        /// Checks if dispatcher exist
        /// </summary>
        /// <param name="EmployeeCode">EmployeeCode</param>
        /// <param name="Company">Company</param>
        /// <returns>true if the dispatcher exists</returns>
        public bool GetDispatcherExistForVC(string EmployeeCode, string Company)
        {
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "GetDispatcherExistForVC";
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[2];
                sqlParams[0] = new SqlParameter(EngDAL.LocalDBProperties.Param_EmployeeCode, EmployeeCode);
                sqlParams[1] = new SqlParameter(EngDAL.LocalDBProperties.Param_company, Company);

                // Convert.ToBoolean maps a null scalar (no rows) to false, 1 to true and 0 to
                // false. A DBNull result throws InvalidCastException, and text such as "1" throws
                // FormatException; either lands in the catch below.
                return Convert.ToBoolean(SqlHelper.ExecuteScalar(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_ISDISPATCHER_EXIST_FORVC, sqlParams));
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters - EmployeeCode:" + EmployeeCode + @"Company:" + Company;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(EmployeeCode, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
                
                throw;
            }
        }

        /// <summary>
        /// Funciton Name: GetDeviceId
        /// gets the Device Id for each employee
        /// </summary>
        /// <param name="ResourceId">Logged-in Username</param>
        /// <returns>Hashtable- Name and the DeviceID</returns>
        public Hashtable GetDeviceId(string ResourceId)
        {
            string message = string.Empty;
            DataSet dsResults = null;
            // Stays null unless the command returns at least one row, so callers must handle null
            // as well as a table with missing keys.
            Hashtable htDeviceInfo = null;
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "GetDeviceId";
            try
            {
                SqlParameter[] sqlParams = new SqlParameter[1];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_ResourceId, ResourceId);

                dsResults = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_DEVICEID, sqlParams);

                // Tables[0] throws IndexOutOfRangeException when the DataSet has no tables; that
                // is caught below and the method returns null.
                if (dsResults != null && dsResults.Tables[0] != null && dsResults.Tables[0].Rows.Count > 0)
                {
                    htDeviceInfo = new Hashtable();
                    // Only the first row is read. A DBNull column converts to an empty string, so
                    // its key is left out rather than added with an empty value.
                    if (dsResults.Tables[0].Rows[0]["DeviceToken"] != null && dsResults.Tables[0].Rows[0]["DeviceToken"].ToString() != string.Empty)
                        htDeviceInfo.Add("DeviceToken", dsResults.Tables[0].Rows[0]["DeviceToken"].ToString());
                    // A missing column throws at the indexer after the Hashtable was created. The
                    // catch then returns the partly filled table, e.g. holding DeviceToken but no
                    // NewDeviceToken.
                    if (dsResults.Tables[0].Rows[0]["NewDeviceToken"] != null && dsResults.Tables[0].Rows[0]["NewDeviceToken"].ToString() != string.Empty)
                        htDeviceInfo.Add("NewDeviceToken", dsResults.Tables[0].Rows[0]["NewDeviceToken"].ToString());
                    // DeviceType is lowercased with the current culture, so "Android" is stored as
                    // "android"; the two token values keep their case.
                    if (dsResults.Tables[0].Rows[0]["DeviceType"] != null && dsResults.Tables[0].Rows[0]["DeviceType"].ToString() != string.Empty)
                        htDeviceInfo.Add("DeviceType", dsResults.Tables[0].Rows[0]["DeviceType"].ToString().ToLower());
                }
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters - ResourceId: " + ResourceId;
                }
                // No rethrow here: the failure is only logged, and control falls through to the
                // return.
                pribeVik.Logging.LogUtility.AddLogDetails("employee", strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
            }

            // Returns null (no rows or an early failure), an empty table (all three columns
            // blank), a partial table, or all three keys.
            return htDeviceInfo;
        }

        /// <summary>
        /// Function Name: SaveCallHistory
        /// Create an environment for the communication
        /// </summary>
        /// <param name="Caller">Caller</param>
        /// <param name="Receiver">Receiver</param>
        /// <param name="CommunicationType">CommunicationType</param>
        /// <param name="CallerDeviceInfo">CallerDeviceInfo</param>
        /// <param name="ReceiverDeviceInfo">ReceiverDeviceInfo</param>
        /// <param name="CommunicationID">CommunicationID, will be "0" for new</param>
        /// <param name="Status">Status of Request : initiated,ringing,completed,declined,cancelled,busy</param>
        /// <param name="Company">Company</param>
        /// <param name="ServiceOrder">ServiceOrder</param>
        /// <param name="ServiceOrderSeg">ServiceOrderSeg</param>
        /// <returns>returns if of the environment created</returns>
        public DataSet SaveCallHistory(string Caller, string Receiver, string CommunicationType, string CallerDeviceInfo,
                                    string ReceiverDeviceInfo, int CommunicationID, string Status, string Company, string ServiceOrder, string ServiceOrderSeg)
        {
            string strParameterDetails = string.Empty;
            string strMethodName = className + "." + "SaveCallHistory";
            DataSet dsResults = null;
            try
            {
                // The ten slots follow the method's parameter order; the segment value goes into
                // slot 9 under Param_ServiceSegment.
                SqlParameter[] sqlParams = new SqlParameter[10];
                sqlParams[0] = new SqlParameter(LocalDBProperties.Param_Caller, Caller);
                sqlParams[1] = new SqlParameter(LocalDBProperties.Param_Receiver, Receiver);
                sqlParams[2] = new SqlParameter(LocalDBProperties.Param_CommunicationType, CommunicationType);
                sqlParams[3] = new SqlParameter(LocalDBProperties.Param_CallerDeviceInfo, CallerDeviceInfo);
                sqlParams[4] = new SqlParameter(LocalDBProperties.Param_ReceiverDeviceInfo, ReceiverDeviceInfo);
                // CommunicationID is an int variable, not the literal 0, so the (string, object)
                // constructor is chosen and the value is sent, not read as a SqlDbType.
                sqlParams[5] = new SqlParameter(LocalDBProperties.Param_CommunicationID, CommunicationID);
                sqlParams[6] = new SqlParameter(LocalDBProperties.Param_Status, Status);
                sqlParams[7] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                sqlParams[8] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, ServiceOrder);
                sqlParams[9] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, ServiceOrderSeg);

                dsResults = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SAVE_CALLHISTORY, sqlParams);

                // The null test guards only the DataSet. A DataSet with no tables throws
                // IndexOutOfRangeException at Tables[0], which the first catch below handles.
                if (dsResults != null && (dsResults.Tables[0].Rows.Count > 0))
                {
                    // A missing CommunicationID column or a value that isn't an integer (DBNull
                    // becomes "" and fails parsing) throws here and goes to the general catch. So
                    // a DataSet comes back only when a returned first row carries a parsable id.
                    Convert.ToInt32(dsResults.Tables[0].Rows[0]["CommunicationID"].ToString());
                }

                // When the first table has no rows, the DataSet is still returned, without the id
                // check.
                return dsResults;
            }
            catch (System.IndexOutOfRangeException ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters -Caller:" + Caller + @" ,Receiver:" + Receiver + @" ,CommunicationType:" + CommunicationType + @" ,CallerDeviceInfo:" + CallerDeviceInfo + @" ,ReceiverDeviceInfo:" + ReceiverDeviceInfo + @" ,CommunicationID:" + CommunicationID + @" ,Company:" + Company + @" ,ServiceOrder:" + ServiceOrder;
                }
                pribeVik.Logging.LogUtility.AddLogDetails("employee", strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
                // The stack trace text decides the outcome. An index error raised by the DataSet's
                // table indexer becomes a plain Exception with a generic message, dropping the
                // original as inner exception. Any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (strParameterDetails == string.Empty)
                {
                    strParameterDetails = @"Parameters -Caller:" + Caller + @" ,Receiver:" + Receiver + @" ,CommunicationType:" + CommunicationType + @" ,CallerDeviceInfo:" + CallerDeviceInfo + @" ,ReceiverDeviceInfo:" + ReceiverDeviceInfo + @" ,CommunicationID:" + CommunicationID + @" ,Company:" + Company + @" ,ServiceOrder:" + ServiceOrder;
                }
                // Same logging as the branch above, but every other exception type, including
                // parse failures from the id check, is rethrown unchanged.
                pribeVik.Logging.LogUtility.AddLogDetails("employee", strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails,"", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Function Name: GetEmployeeNamesByEmployeeCodes
        /// gets employee names using employee codes(needed for failure communication in some cases)
        /// </summary>
        /// <param name="company">company</param>
        /// <param name="employeeNo">employeeNo</param>
        /// <param name="DataLanguage">DataLanguage</param>
        /// <returns>returns the names of employees from employee codes</returns>
        public DataSet GetEmployeeNamesByEmployeeCodes(string company, string employeeNo, string DataLanguage)
        {
            string strMethodName = className + "." + "GetEmployeeNamesByEmployeeCodes";
            string strParameterDetails = string.Empty;
            try
            {
                // The start entry is written only when logging is enabled and this employee is
                // selected for tracing. In that case strParameterDetails is already filled, and
                // the catch block reuses this fuller text.
                if (LoggingConstants.EnableLog == true && LogUtility.GetEmpForTraceLog(employeeNo) == true)
                {
                    strParameterDetails = @"Company: " + company + ", EmployeeNo: " + employeeNo + @"DataLanguage:" + DataLanguage;
                    pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterDetails, "", "", "");
                }

                // A null or empty DataLanguage falls back to "en_US"; any other value is passed on
                // as given.
                string lang = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;//use default language

                // The comparison is exact and case-sensitive, so "en_US" selects the plain query
                // while "en_us" or "fr_FR" selects the ML variant.
                string dbQuery = (lang == "en_US") ? LocalDBProperties.GET_EMPLOYEENAMES_BY_EMPLOYEECODES : LocalDBProperties.GET_EMPLOYEENAMES_BY_EMPLOYEECODES_ML;
                // The language code is sent as DLCode even when the plain query is chosen;
                // employeeNo goes in as a single string under Param_employeeList.
                SqlParameter[] sqlParams = { new SqlParameter(LocalDBProperties.Param_companyname, company), new SqlParameter(LocalDBProperties.Param_employeeList, employeeNo), new SqlParameter(LocalDBProperties.Param_DLCode, lang) };
                // Names are resolved against the eXtend database, not the pribeVik database used
                // for call records.
                return SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, dbQuery, sqlParams);
            }
            catch (Exception ex)
            {
                if (strParameterDetails == string.Empty)
                {
                    // Reached only when tracing was off, so the entry carries just the employee
                    // number followed by a line break.
                    strParameterDetails = @"Parameters - employeeNo:" + employeeNo + System.Environment.NewLine;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);
                pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterDetails, "", ex.Message, ex.StackTrace);

                // The caller receives the original exception after logging.
                throw;
            }
        }

        #endregion
    }
}
