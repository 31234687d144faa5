/*
 * Each method here runs one database query and turns the result into a string, flag, DataSet or
 * dictionary. The one exception builds its result from data fetched through ServiceQuoteDAL. The
 * queries use one of three connection strings from ApplicationParameters.Instance: eXtend,
 * pribeVik or eScheduler. Every method follows the same frame: it works out a per-call trace flag,
 * writes start and end entries when that flag is set, and on any exception logs the parameters
 * with the message and stack trace before rethrowing. The methods share no state except the
 * className field used to prefix log entries, and none depends on another having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using pribeVik.DataLibrary;
using pribeVik.Common.Core;
using pribeVik.Common;
using pribeVik.Logging;
using DataContracts;
using pribeVik.Settings;



namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        #region GetSOSPercentage
        /// <summary>
        /// Returns the scalar from the pribeVik_GetSOSPercentage procedure as a string for one
        /// service order segment. It uses the eXtend connection, and the query is filtered by
        /// company, employee, order and segment.
        /// </summary>
        public string GetSOSPercentage(string Company, string EmployeeNo, string SO, string SOS)
        {
            string methodName = className + ".GetSOSPercentage";
            string _logParam = string.Empty;
            
            
            try
            {
                // Both conditions must hold for tracing. Because && short-circuits,
                // GetEmpForTraceLog is not called at all when logging is globally disabled.
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters - Company:" + Company + Environment.NewLine + "EmployeeNo :" + EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }
                                   
                object result = string.Empty;
                SqlParameter[] _params =
                    {
                   new SqlParameter(LocalDBProperties.Param_Company, Company),
                   new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmployeeNo),
                   new SqlParameter(LocalDBProperties.Param_ServiceOrder, SO),
                   new SqlParameter(LocalDBProperties.Param_ServiceSegment, SOS)
                    };

                // result starts as string.Empty, but it is overwritten here, so the earlier value
                // never reaches the caller.
                result =  SqlHelper.ExecuteScalar(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.pribeVik_GetSOSPercentage, _params);

                // A null scalar becomes "0", so callers get a numeric-looking string instead of an
                // empty one. A DBNull value is not null, so it passes this check and
                // Convert.ToString turns it into an empty string.
                if(result==null)
                {
                    result = "0";
                }
                    
                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return Convert.ToString(result);
            }

            catch (Exception ex)
            {
                // _logParam is still empty when tracing was off or when the exception came before
                // it was built. The parameters are built here so the exception entry always
                // carries them.
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - Company:" + Company + Environment.NewLine + "EmployeeNo :" + EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, after
                // the log entry has been written.
                throw;
            }
        }
        #endregion

        # region GetSOSStatus
        /// <summary>
        /// Reads the status of one service order segment from GET_SOS_STATUS on the eXtend
        /// connection. It returns the first column of the first row, or an empty string when there
        /// is no row.
        /// </summary>
        public string GetSOSStatus(string companyName, string SONumber, string SOSNumber, string employeeNo)
        {
            string methodName = className + ".GetSOSStatus";
            string _logParam = string.Empty;
            string SosStatus = string.Empty;
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters - companyName:" + companyName + Environment.NewLine + "SOS:" + SOSNumber + Environment.NewLine + "SONumbers:" + SONumber;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }

                // These parameter names are written as literals rather than taken from
                // LocalDBProperties, so they must match the procedure's declared names exactly.
                SqlParameter[] _params = 
                        { 
                            new SqlParameter("@CompanyName", companyName), 
                            new SqlParameter("@serviceorder", SONumber), 
                            new SqlParameter("@SOSegment", SOSNumber)
                        }; 

                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_SOS_STATUS, _params);

                // Tables[0] throws IndexOutOfRangeException if the DataSet has no tables. That
                // case is handled by the first catch block below.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // ItemArray[0] is the first column whatever its name. For example, a row
                        // ("Closed", ...) gives "Closed".
                        SosStatus = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                    }
                }

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (IndexOutOfRangeException ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - companyName:" + companyName + Environment.NewLine + "SOS:" + SOSNumber + Environment.NewLine + "SONumbers:" + SONumber;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                // The stack trace text decides which error the caller sees. A failed table lookup
                // on the DataTableCollection becomes a generic "Failed to fetch" exception, which
                // is thrown after the original was logged. Any other index error is rethrown
                // unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - companyName:" + companyName + Environment.NewLine + "SOS:" + SOSNumber + Environment.NewLine + "SONumbers:" + SONumber;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // This is reached only when no exception was thrown, so an empty string means no row
            // came back, not an error.
            return SosStatus;
        }

        #endregion
        #region GetServiceContacts
        /// <summary>
        /// Returns the Telephone column of the first contact row from GET_SERVICE_CONTACTS on the
        /// eXtend connection. It returns an empty string when the DataSet, its first table or its
        /// rows are missing.
        /// </summary>
        public string GetServiceContacts(string SONumber, string company, string employeeNo)
        {
            string methodName = className + ".GetServiceContacts";
            string _logParam = string.Empty;
            DataSet ds = null;
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters - ServiceOrder: " + SONumber + Environment.NewLine + "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }
                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_Company, company), 
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, SONumber)
                        };

                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_SERVICE_CONTACTS, _params);

                // The end entry is written before the Telephone value is read, so an error while
                // reading it is logged after a method-end entry.
                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // All three checks are needed before Rows[0] is read. Null, no tables and no rows
                // each fall through to the empty-string return instead of throwing.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return Convert.ToString(ds.Tables[0].Rows[0]["Telephone"]);
                }
                else
                {
                    return "";
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - ServiceOrder: " + SONumber + Environment.NewLine + "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - ServiceOrder: " + SONumber + Environment.NewLine + "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
        #region GetIsTaskStartedEarlier
        /// <summary>
        /// Asks the CheckIsTaskStartedEarlier procedure whether a task on a segment was already
        /// started by this employee, and returns its scalar as a bool.
        /// </summary>
        public bool GetIsTaskStartedEarlier(string company, string EmpNo, string SONumber, string SOSNumber, string TaskId)
        {
            string methodName = className + ".GetIsTaskStartedEarlier";
            string _logParam = string.Empty;

            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters - Emp No: " + EmpNo + Environment.NewLine + "ServiceOrder:" + SONumber + Environment.NewLine + "ServiceOrderSegment:" + SOSNumber + Environment.NewLine + "TaskID:" + TaskId;
                    LogUtility.AddLogDetails(EmpNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }

                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_Company, company), 
                            new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmpNo), 
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, SONumber),     
                            new SqlParameter(LocalDBProperties.Param_ServiceSegment, SOSNumber), 
                            new SqlParameter(LocalDBProperties.Param_task, TaskId)
                        };

                // This query uses the pribeVik connection, while the existence check in
                // GetIsTaskExists uses the eXtend connection. Each must keep the connection that
                // holds its procedure.
                object result = SqlHelper.ExecuteScalar(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.CheckIsTaskStartedEarlier, _params);

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(EmpNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Convert.ToBoolean turns a null scalar into false, so a query that returns
                // nothing reads as "not started". A DBNull value throws instead.
                return Convert.ToBoolean(result);


            }

            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - Emp No: " + EmpNo + Environment.NewLine + "ServiceOrder:" + SONumber + Environment.NewLine + "ServiceOrderSegment:" + SOSNumber + Environment.NewLine + "TaskID:" + TaskId;
                }
                LogUtility.AddLogDetails(EmpNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }

        }
        #endregion
        #region GetIsTaskExists
        /// <summary>
        /// Checks through pribeVik_IsTaskExists whether a task exists on a segment. The task is
        /// matched by both TaskId and TaskCode.
        /// </summary>
        public bool GetIsTaskExists(string company, string SONumber, string SOSNumber, string TaskId,string TaskCode, string employeeNo)
        {
            string methodName = className + ".GetIsTaskExists";
            string _logParam = string.Empty;

            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters -ServiceOrder:" + SONumber + Environment.NewLine + "ServiceOrderSegment:" + SOSNumber + Environment.NewLine + "TaskID:" + TaskId +Environment.NewLine+ "TaskCode:"+TaskCode;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }

                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_Company, company), 
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, SONumber),     
                            new SqlParameter(LocalDBProperties.Param_ServiceSegment, SOSNumber), 
                            new SqlParameter(LocalDBProperties.Param_task, TaskId),
                            new SqlParameter(LocalDBProperties.Param_TaskCode, TaskCode)
                        };

                // The scalar goes through Convert.ToBoolean as in GetIsTaskStartedEarlier, so a
                // null result also reads as false here.
                object result = SqlHelper.ExecuteScalar(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.pribeVik_IsTaskExists, _params);

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return Convert.ToBoolean(result);
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters -ServiceOrder:" + SONumber + Environment.NewLine + "ServiceOrderSegment:" + SOSNumber + Environment.NewLine + "TaskID:" + TaskId+ Environment.NewLine + "TaskCode:" + TaskCode;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion 

        /// <summary>
        /// Returns the raw DataSet from GET_SMSBODY on the eScheduler connection for a resource key
        /// and culture, scoped by company and service center. The caller picks the body out of the
        /// tables.
        /// </summary>
        public DataSet GetSMSBody(string ResourceKey, int CultureID, string Company, string ServiceCenter, string employeeNo)
        {
            string methodName = className + ".GetSMSBody";
            string _logParam = string.Empty;
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    // Only ResourceKey and CultureID are logged; Company and ServiceCenter are
                    // sent to the query but do not appear in the log.
                    _logParam = "Parameters - ResourceKey:" + ResourceKey + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }

                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_ResourceKey, ResourceKey),  
                            new SqlParameter(LocalDBProperties.Param_CultureID, CultureID),  
                             new SqlParameter(LocalDBProperties.Param_Company, Company),
                                new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter)
                        };

                // The DataSet is returned as the helper gives it, with no null or row checks.
                // Callers must handle an empty or null result themselves.
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString , LocalDBProperties.GET_SMSBODY, _params);

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return ds;



            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - ResourceKey:" + ResourceKey + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// This method will pull the SMS body and the general-to recipients for the given functional point
        /// </summary>
        /// <param name="FunctionalPointID">string</param>
        /// <param name="CultureID">int</param>
        /// <param name="Company"></param>
        /// <param name="ServiceCenter"></param>
        /// <param name="employeeNo"></param>
        /// <param name="SendTo"></param>
        /// <returns></returns>
        public Dictionary<string,string> GetePriroRiaSMSBody(string FunctionalPointID, int CultureID, string Company, string ServiceCenter, string employeeNo, string SendTo)
        {
            string methodName = className + ".GetePriroRiaSMSBody";
            string _logParam = string.Empty;
            // The dictionary gets four keys, SMSBody, SMSBodyGeneralToCC, GeneralToSMS and
            // GeneralToCCSMS, but only when the source data passes the check below. Otherwise it
            // is returned empty.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The subject and body data come from ServiceQuoteDAL rather than a query in this
            // class. A new instance is created on every call.
            ServiceQuoteDAL obj = new ServiceQuoteDAL();
            string result = "";
            string subresult = "";
            string generaltoSMS = "";
            string generaltoCCEmail = "";
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters - ResourceKey:" + FunctionalPointID + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine
                        + "FunctionalPointID:" + FunctionalPointID + Environment.NewLine + "Company:" + Company + Environment.NewLine + "SendTo:" + SendTo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }
                DataSet ds = obj.GetEpriroRiaEMAILSMSSubjectBody(FunctionalPointID, CultureID, Company, ServiceCenter, employeeNo);

                // Both tables must have rows. Table 0 holds per-recipient settings, with
                // SendToName, SMS, SMSGenTo and SMSGenCc. Table 1 holds bodies by SendToName and
                // Type.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                {
                    DataTable SMSdtUser = null;
                    // Recipient names are compared after ToLower on both sides, so "Customer"
                    // matches "CUSTOMER". Only rows whose SMS setting is "immediate" count toward
                    // the main body.
                    var existing = ds.Tables[0].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == SendTo.ToLower() && r.Field<string>("SMS").ToLower() == ("immediate"));
                    if (existing.Any())
                    {
                        // CopyToDataTable throws InvalidOperationException on an empty sequence,
                        // which is why Any() is checked first.
                        SMSdtUser = existing.CopyToDataTable();
                    }

                    if (SMSdtUser != null && SMSdtUser.Rows.Count > 0)
                    {
                        // The body is looked up by the same recipient name, with Type "sms". If
                        // several rows match, the first one's Body is used.
                        var drSMSBody = ds.Tables[1].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == SendTo.ToLower() && r.Field<string>("Type").ToLower().ToLower() == ("sms"));
                        if (drSMSBody.Any())
                        {
                            DataTable dtSMSBody = drSMSBody.CopyToDataTable();
                            result = dtSMSBody.Rows[0]["Body"].ToString();
                        }
                    }

                    // SMSBody is always added inside this branch. It stays an empty string when
                    // the recipient has no immediate row or no SMS body.
                    dic.Add("SMSBody", result);

                    #region  for another recipient, the general to
                    // This second pass ignores the SMS setting. It takes the first row for the
                    // recipient and copies its SMSGenTo and SMSGenCc values when they are
                    // non-empty.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (Convert.ToString(ds.Tables[0].Rows[i]["SendToName"]).ToLower() == SendTo.ToLower())
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(ds.Tables[0].Rows[i]["SMSGenTo"])))
                            {
                                generaltoSMS = Convert.ToString(ds.Tables[0].Rows[i]["SMSGenTo"]);
                            }
                            if (!string.IsNullOrEmpty(Convert.ToString(ds.Tables[0].Rows[i]["SMSGenCc"])))
                            {
                                generaltoCCEmail = Convert.ToString(ds.Tables[0].Rows[i]["SMSGenCc"]);
                            }
                            // Only the first matching row is read. For example, with two
                            // "Customer" rows, the second row's SMSGenTo is never used.
                            break;
                        }
                    }
                    // if their a user for another recipient, the general to
                    if (!string.IsNullOrEmpty(generaltoSMS) || !string.IsNullOrEmpty(generaltoCCEmail))
                    {
                        // The "general to" SMS body is fetched only when the recipient has a
                        // general-to or general-cc value. For example, SMSGenTo "x" with SMSGenCc
                        // empty still loads it.
                        var drSMSBody = ds.Tables[1].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "general to" && r.Field<string>("Type").ToLower().ToLower() == ("sms"));
                        if (drSMSBody.Any())
                        {
                            DataTable dtSMSBody = drSMSBody.CopyToDataTable();
                            subresult = dtSMSBody.Rows[0]["Body"].ToString();
                        }
                    }

                    // The general-cc value from SMSGenCc is stored under GeneralToCCSMS, and the
                    // variable generaltoCCEmail carries it.
                    dic.Add("SMSBodyGeneralToCC", subresult);
                    dic.Add("GeneralToSMS", generaltoSMS);
                    dic.Add("GeneralToCCSMS", generaltoCCEmail);
                    #endregion

                    // The end entry is written only on the branch where data was found. An empty
                    // result returns without a method-end log.
                    if (_writeTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - ResourceKey:" + FunctionalPointID + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine
                    + "FunctionalPointID:" + FunctionalPointID + Environment.NewLine + "Company:" + Company + Environment.NewLine + "SendTo:" + SendTo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dic;
        }

        #region UpdateSOS
        /// <summary>
        /// Runs UPDATE_SOS on the pribeVik connection for one segment and stamps it with an updated
        /// date.
        /// </summary>
        public string UpdateSOS(string company, string SO, string SOS, string EmployeeNo)
        {
            string methodName = className + ".UpdateSOS";
            string _logParam = string.Empty;
            string updateStatus = string.Empty;
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters -SO:" + SO + Environment.NewLine + "Company:" + company;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }
                // The UpdatedDate value is whatever CurrentContext.GetUtctime returns for the
                // local DateTime.Now and this employee and company. That call runs before the
                // update.
                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_CompanyName, company), 
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, SO),
                            new SqlParameter(LocalDBProperties.Param_ServiceSegment, SOS),
                            new SqlParameter(LocalDBProperties.Param_UpdatedDate, CurrentContext.GetUtctime(DateTime.Now,EmployeeNo,company,"",""))
                           
                        };

                // ExecuteNonQuery's affected-row count is not read, so the method cannot tell a
                // matched update from one that touched no rows.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.UPDATE_SOS, _params);

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters -SO:" + SO + Environment.NewLine + "Company:" + company;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // updateStatus is never assigned, so a successful call always returns an empty string.
            // Failures reach the caller only as exceptions.
            return updateStatus;
        }
        #endregion

        /// <summary>
        /// Returns customer contact data for a service order and business partner from the eXtend
        /// connection. The procedure used depends on the data language.
        /// </summary>
        public DataSet GetCustomerContact(string SO, string BPid, string company,string employeeNo,string DataLanguage)
        {
            DataSet ds;
            string methodName = className + ".GetCustomerContact";
            string _logParam = string.Empty;
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters -SO" + SO + Environment.NewLine + "BPID:" + BPid+ Environment.NewLine + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }

                // A null or empty DataLanguage falls back to "en_US", so the language parameter is
                // never empty.
                string DLCode = string.IsNullOrEmpty(DataLanguage) == true ? "en_US" : DataLanguage;
                // Any code other than "en_US" selects the multi-language procedure. For example,
                // "de_DE" uses GET_CUSTOMERCONTACT_ML, while "" and "en_US" use
                // GET_CUSTOMERCONTACT. DLCode is passed to either one.
                string strSQL = DLCode != "en_US" ? LocalDBProperties.GET_CUSTOMERCONTACT_ML : LocalDBProperties.GET_CUSTOMERCONTACT;
                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_Company, company), 
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, SO),
                            new SqlParameter(LocalDBProperties.Param_BusinessPartnerId, BPid),
                            new SqlParameter(LocalDBProperties.Param_DLCode, DLCode)

                        };

                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strSQL, _params);

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    // The exception log here carries SO and BPID but not DataLanguage, unlike the
                    // start entry built when tracing is on.
                    _logParam = "Parameters -SO" + SO + Environment.NewLine + "BPID:" + BPid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Returns the raw DataSet from GET_EMAILBODY on the eScheduler connection for a resource
        /// key and culture, scoped by company and service center.
        /// </summary>
        public DataSet GetEmailNotificationDetails(string cultureID, string resourceKey, string company, string serviceCenter, string employeeNo)
        {
            DataSet ds = null;
            string methodName = className + ".GetEmailNotificationDetails";
            string _logParam = string.Empty;
            try
            {
                Boolean _writeTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (_writeTraceLog)
                {
                    _logParam = "Parameters - ResourceKey:" + resourceKey + Environment.NewLine + "CultureID:" + cultureID + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, _logParam, "", "", "");
                }
                // cultureID arrives as a string here, while GetSMSBody takes an int. The value is
                // passed to the parameter as it is given, with no conversion.
                SqlParameter[] _params = 
                        { 
                            new SqlParameter(LocalDBProperties.Param_ResourceKey, resourceKey),  
                            new SqlParameter(LocalDBProperties.Param_CultureID, cultureID),
                            new SqlParameter(LocalDBProperties.Param_Company, company),
                                new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter)
                        };

                // No checks follow, so a null DataSet from the helper is returned unchanged to the
                // caller.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString , LocalDBProperties.GET_EMAILBODY, _params);

                if (_writeTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (_logParam == string.Empty)
                {
                    _logParam = "Parameters - ResourceKey:" + resourceKey + Environment.NewLine + "CultureID:" + cultureID + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, _logParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            return ds;

        }
    }
}
