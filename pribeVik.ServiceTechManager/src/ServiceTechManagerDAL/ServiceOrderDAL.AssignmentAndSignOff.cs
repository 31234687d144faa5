/*
 * Data-access methods for service-order assignment and sign-off. One method sends segment
 * assignments to a remote assignment service and condenses its per-segment replies into key/value
 * pairs. Another writes a creation/retry log row, and the rest run stored procedures and return
 * DataSets or a single template string. Every method decides once whether trace logging is on for
 * the employee, builds a parameter summary only in that case, does its work, and logs start and
 * end. On an exception the catch builds the summary if tracing had not, then logs it;
 * AssignServiceOrderSegment, LogSOCreationStatus, GetOrdersForSOSRetry and
 * GetSegmentDetailsForAutoSuggest rethrow, while the other four return null or an empty string
 * instead.
 */
using pribeVik.CommonComponents.DataContracts;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.ServiceTechManager.eSchedulerAssignment;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        /// <summary>
        /// Assigns the comma-separated segments in sos on serviceOrder to employeeNo through the
        /// assignment service and returns a fixed seven-slot array. Slots 0-2 (status and the
        /// succeeded and failed segment lists) are filled whenever the service replies with at
        /// least one entry. Slots 3-6 (the overall date range and the first segment's dates) are
        /// filled only when no segment failed. With no reply every slot stays null, so callers must
        /// null-check entries rather than rely on the array length.
        /// </summary>
        public KeyValuePair[] AssignServiceOrderSegment(string employeeNo, string company, string servicecenter, string employeeTimeZone, string serviceOrder, string sos, string sourceApp, string deviceType, string deviceToken, string dataLangauge)
        {
            String methodName = className + ".AssignServiceOrderSegment";
            String methodParms = string.Empty;
            // Length stays seven even when fewer slots are filled.
            KeyValuePair[] keyValuePairs = new KeyValuePair[7];

            try
            {
                // Evaluated once so the start and end log entries agree; when false, methodParms
                // stays empty and the catch block builds it instead.
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters - Company:" + company + Environment.NewLine
                        + "ServiceCenter:" + servicecenter + Environment.NewLine
                        + "SO:" + serviceOrder + Environment.NewLine
                        + "Segment(s):" + sos + Environment.NewLine
                        + "Technician:" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }                

                // employeeNo fills both CreatedBy and TechnicianCode, so the request assigns the
                // segments to the same employee who creates it.
                pribeVik.ServiceTechManager.eSchedulerAssignment.AssignmentRequest request = new AssignmentRequest();
                request.CompanyNo = company;
                request.CreatedBy = employeeNo;
                request.DeviceToken = deviceToken;
                request.DeviceType = deviceType;
                request.ServiceCenterCode = servicecenter;
                request.Source = sourceApp;
                request.TechnicianCode = employeeNo;
                request.TimeZone = employeeTimeZone;
                request.WorkOrderNo = serviceOrder;
                // Splits on commas without trimming: "01,02" gives ["01","02"], while "01, 02"
                // keeps the leading space in " 02". A null sos throws here and reaches the catch,
                // which logs and rethrows.
                request.Segments = sos.Split(',');
                request.ErpDataLang = dataLangauge;

                // Open, the call and Close run in sequence; if InsertAssignments throws, Close is
                // not reached and the exception goes straight to the catch block.
                AssignmentsClient client = new AssignmentsClient();
                client.Open();
                AssignmentResponse[] assignmentresponse = client.InsertAssignments(request);
                client.Close();
                // A null or empty reply leaves all seven slots null and the method still returns
                // normally.
                if (assignmentresponse != null && assignmentresponse.Length > 0)
                {
                    // The reply status is lowercased before comparing, so "Failure" and "FAILURE"
                    // both match, and each failed segment becomes "segment:message". Example:
                    // replies {01, success} and {02, failure, "X"} give failedAssignments "02:X"
                    // and succeededAssignments "01".
                    string failedAssignments = string.Join(", ", assignmentresponse.Where(resp => resp.AssignmentStatus.ToLower() == "failure").Select(row => row.Segment + ":" + row.ValidationMessage));
                    string succeededAssignments = string.Join(", ", assignmentresponse.Where(resp => resp.AssignmentStatus.ToLower() == "success").Select(row => row.Segment));
                    // A single failure makes the overall Status "Failure"; a reply whose status is
                    // neither success nor failure lands in neither list and does not change
                    // Status.
                    string status = String.IsNullOrEmpty(failedAssignments) ? "Success" : "Failure";
                    DateTime[] dtStartDatesArray = null;
                    DateTime[] dtEndDatesArray = null;
                    // Keys are fixed strings, and Status is exactly "Success" or "Failure", never
                    // the raw reply value.
                    keyValuePairs[0] = new KeyValuePair { Key = "Status", Value = status };
                    keyValuePairs[1] = new KeyValuePair { Key = "succeededAssignments", Value = succeededAssignments };
                    keyValuePairs[2] = new KeyValuePair { Key = "failedAssignments", Value = failedAssignments };

                    // Date slots are computed only when no failure was reported, so a partial
                    // success returns just slots 0-2.
                    if (status == "Success")
                    {
                        // A missing start or end date falls back to the current local time, which
                        // can widen the range computed below.
                        dtStartDatesArray = assignmentresponse.Where(resp => resp.AssignmentStatus.ToLower() == "success").Select(row => row.AssignmentDate ?? DateTime.Now).ToArray();
                        dtEndDatesArray = assignmentresponse.Where(resp => resp.AssignmentStatus.ToLower() == "success").Select(row => row.AssignmentEndDate ?? DateTime.Now).ToArray();
                        // The span runs from the earliest start to the latest end across
                        // successful segments; starts 09:00 and 11:00 with ends 10:00 and 13:00
                        // give 09:00 to 13:00. The invariant-culture format has no fractional
                        // seconds and no offset.
                        keyValuePairs[3] = new KeyValuePair { Key = "assignmentStartDate", Value = dtStartDatesArray.Min().ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) };
                        keyValuePairs[4] = new KeyValuePair { Key = "assignmentEndDate", Value = dtEndDatesArray.Max().ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) };

                        // Takes the first successful reply in the service's order, not the one
                        // with the earliest date, so these values can differ from slots 3 and 4.
                        keyValuePairs[5] = new KeyValuePair { Key = "firstSegStartDate", Value = (assignmentresponse.Where(resp => resp.AssignmentStatus.ToLower() == "success").FirstOrDefault().FirstAssignedStartDate ?? DateTime.Now).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) };
                        keyValuePairs[6] = new KeyValuePair { Key = "firstSegEndDate", Value = (assignmentresponse.Where(resp => resp.AssignmentStatus.ToLower() == "success").FirstOrDefault().FirstAssignedEndDate ?? DateTime.Now).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) };
                    }
                }
                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Empty here means tracing was off, or the trace check itself threw, so the
                // parameters are built now to put them in the exception log.
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters - Company:" + company + Environment.NewLine
                            + "ServiceCenter:" + servicecenter + Environment.NewLine
                            + "SO:" + serviceOrder + Environment.NewLine
                            + "Segment(s):" + sos + Environment.NewLine
                            + "Technician:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
                // Rethrows with the original stack after logging, so callers see the service or
                // split exception.
                throw;
            }
            return keyValuePairs;
        }

        /// <summary>
        /// Writes one status row for a service order's segment creation or retry through the
        /// INSERT_UPDATE_SOCREATIONLOG procedure; it returns nothing and rethrows any failure after
        /// logging it.
        /// </summary>
        public void LogSOCreationStatus(string so, string soNos, string company, string servicecenter, string employeeNo, string action, string status)
        {
            String methodName = className + ".LogSOCreationStatus";
            String methodParms = string.Empty;            

            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters - employeeNo:" + employeeNo +
                                                                    Environment.NewLine + "so:" + so +
                                                                    Environment.NewLine + "soNos:" + soNos +
                                                                    Environment.NewLine + "company:" + company +
                                                                    Environment.NewLine + "servicecenter:" + servicecenter +
                                                                    Environment.NewLine + "action:" + action +
                                                                    Environment.NewLine + "status:" + status;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
                
                // Seven parameters bound by LocalDBProperties names; soNos goes in as the segment
                // number and action as the retry action, each passed unchanged.
                SqlParameter[] spArgs = new SqlParameter[7];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, so);
                spArgs[2] = new SqlParameter(LocalDBProperties.Param_SegmentNo, soNos);
                spArgs[3] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                spArgs[4] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo);
                spArgs[5] = new SqlParameter(LocalDBProperties.Param_RetryAction, action);
                spArgs[6] = new SqlParameter(LocalDBProperties.Param_Status, status);

                // This writes to the pribeVik database. The next two readers use the same
                // connection, while the detail readers below use other connection strings.
                SqlHelper.ExecuteNonQuery(Common.Core.ApplicationParameters.Instance.pribeVikConnectionString, 
                                                                LocalDBProperties.INSERT_UPDATE_SOCREATIONLOG, spArgs);

                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters - employeeNo:" + employeeNo +
                                                                    Environment.NewLine + "so:" + so +
                                                                    Environment.NewLine + "soNos:" + soNos +
                                                                    Environment.NewLine + "company:" + company +
                                                                    Environment.NewLine + "servicecenter:" + servicecenter +
                                                                    Environment.NewLine + "action:" + action +
                                                                    Environment.NewLine + "status:" + status;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the DataSet the GET_ORDERS_FOR_SOS_RETRY procedure yields for this employee,
        /// company and service center; errors are logged and rethrown rather than turned into a
        /// null return.
        /// </summary>
        public DataSet GetOrdersForSOSRetry(string employeeNo, string company, string servicecenter)
        {
            String methodName = className + ".GetOrdersForSOSRetry";
            String methodParms = string.Empty;
            DataSet ds = null;
            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters - employeeNo:" + employeeNo +
                                                                    Environment.NewLine + "company:" + company +
                                                                    Environment.NewLine + "servicecenter:" + servicecenter;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
                
                SqlParameter[] spArgs = new SqlParameter[3];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, servicecenter);
                spArgs[2] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo);

                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_ORDERS_FOR_SOS_RETRY, spArgs);

                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters - employeeNo:" + employeeNo +
                                                                    Environment.NewLine + "company:" + company +
                                                                    Environment.NewLine + "servicecenter:" + servicecenter ;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Looks up a sign-off template text by resource key and culture and returns it, or
        /// string.Empty when no row is found or any error occurs, since this catch does not
        /// rethrow.
        /// </summary>
        public string getSignoffTemplate(string resourceKey, int CultureID, string employeeNo)
        {
            String methodName = className + ".getSignoffTemplate";
            String methodParms = string.Empty;
            String TemplateText = string.Empty;
            DataSet ds = null;
            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters -resourceKey" + resourceKey +
                                                                    Environment.NewLine + "CultureID" + CultureID .ToString() +
                                                                    Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
               
                SqlParameter[] spArgs = new SqlParameter[2];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_ResourceKey, resourceKey);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_CultureID, CultureID);

                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.pribeVikConnectionString,
                    LocalDBProperties.GET_SIGNOFFTEMPLATE, spArgs);
                // Guards against a null DataSet, no tables and no rows; only the first row of the
                // first table is read and any further rows are ignored.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Reads the Attrib1 column; a DBNull value becomes an empty string through
                    // ToString, and a missing column throws and is caught below, also yielding an
                    // empty string.
                    TemplateText = ds.Tables[0].Rows[0]["Attrib1"].ToString();                  
                    
                }
                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters -resourceKey" + resourceKey +
                                                                    Environment.NewLine + "CultureID" + CultureID.ToString() +
                                                                    Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
            }
            // Still string.Empty when the lookup failed, so callers cannot tell a missing template
            // from an error.
            return TemplateText;
        }

        /// <summary>
        /// Returns service center details for SC and Company from the eXtend database, or null if
        /// the query throws, because the exception is logged but not rethrown.
        /// </summary>
        public DataSet getSCAddressDetails(string SC, string Company, string employeeNo,string DataLanguage)
        {
            String methodName = className + ".getSCAddressDetails";
            String methodParms = string.Empty;
            DataSet ds = null;
            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters -SC" + SC +
                                                                    Environment.NewLine + "Company" + Company +
                                                                    Environment.NewLine ;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
                // A null or empty language falls back to en_US; only the exact, case-sensitive
                // value "en_US" picks the base procedure, and any other code, such as "fr_FR",
                // picks the ML variant. The chosen code is passed as the language parameter in
                // both cases.
                string dataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string storedProc = dataLanguage == "en_US" ? LocalDBProperties.GET_SC_Details : LocalDBProperties.GET_SC_Details_ML;
                                                                    

                SqlParameter[] spArgs = new SqlParameter[3];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, SC);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                spArgs[2] = new SqlParameter(LocalDBProperties.Param_DLCode, dataLanguage);

                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString, storedProc, spArgs);

                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters -SC" + SC +
                                                                    Environment.NewLine + "Company" + Company +
                                                                    Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
            }
            return ds;
        }

        /// <summary>
        /// Returns extra details for one segment (SOS) of service order SO from the eXtend
        /// database; like getSCAddressDetails it picks the base or ML procedure by language and
        /// returns null when the query throws.
        /// </summary>
        public DataSet GetServiceOrderOtherInfo(string Company, string SO, string SOS, string employeeNo, string DataLanguage)
        {
            String methodName = className + ".GetServiceOrderInfo";
            String methodParms = string.Empty;
            DataSet ds = null;
            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters - employeeNo:" + employeeNo +
                                                                    Environment.NewLine + "company:" + Company +
                                                                    Environment.NewLine + "SO:" + SO +
                                                                    Environment.NewLine + "SOS:" + SOS;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
                // Same fallback as getSCAddressDetails: an empty language means en_US and the base
                // procedure.
                string dataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;

                string storedProc = dataLanguage == "en_US" ? LocalDBProperties.GET_SERVICE_ORDER_OTHER_INFO : LocalDBProperties.GET_SERVICE_ORDER_OTHER_INFO_ML;

                SqlParameter[] spArgs = new SqlParameter[4];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_SONumber, SO);
                spArgs[2] = new SqlParameter(LocalDBProperties.Param_SOSegment, SOS);
                spArgs[3] = new SqlParameter(LocalDBProperties.Param_DLCode, dataLanguage);

                // Binds SO and SOS under the SONumber and SOSegment parameter names, distinct from
                // the SONum and SOSNum names GetAlarmCodes uses.
                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString, storedProc, spArgs);

                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters - employeeNo:" + employeeNo +
                                                                    Environment.NewLine + "company:" + Company +
                                                                    Environment.NewLine + "SO:" + SO +
                                                                    Environment.NewLine + "SOS:" + SOS;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
            }
            return ds;
        }

        /// <summary>
        /// Reads alarm codes from the ePriroRia database, with parameter names from
        /// LocalDBProperties. It returns null on failure instead of throwing.
        /// </summary>
        public DataSet GetAlarmCodes(string Company,string SO,string SOS, string employeeNo)
        {
            String methodName = className + ".GetAlarmCodes";
            String methodParms = string.Empty;
            DataSet ds = null;
            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters -Company: " + Company + ", SO: " + SO + ", SOS: " + SOS;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
                SqlParameter[] spArgs = new SqlParameter[3];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_SONum, SO);
                spArgs[2] = new SqlParameter(LocalDBProperties.Param_SOSNum, SOS);
                // This is the only method here that runs against the ePriroRia connection.
                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.ePriroRiaConnectionString,
                    LocalDBProperties.GET_ALARM_CODES, spArgs);

                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters -Company: " + Company + ", SO: " + SO + ", SOS: " + SOS;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
            }
            return ds;
        }

        /// <summary>
        /// Returns autosuggest rows for segments matching searchText, scoped by company, order,
        /// segment, unit and warranty category, from the eXtend database; errors are logged and
        /// rethrown. NoofRecords is passed as a string and showAll as a bool, both unchanged.
        /// </summary>
        public DataSet GetSegmentDetailsForAutoSuggest(string searchText, string NoofRecords, bool showAll, string serviceOrderNo,
                                                    string segmentNo, string unitNo, string segmentType,
                                                    string companyNo, string employeeNo, string dataLanguage)
        {
            String methodName = className + ".GetSegmentDetailsForAutoSuggest";
            String methodParms = string.Empty;
            DataSet ds = null;
            string WarrantyCategory = string.Empty;
            try
            {
                bool traceLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (traceLogFlag)
                {
                    methodParms = "Parameters - employeeNo:" + ", searchText:" + searchText 
                                                                + ", serviceOrderNo:" + "" 
                                                                + ", segmentNo:" + segmentNo 
                                                                + ", searchText:" + searchText 
                                                                + ", unitNo:" + unitNo 
                                                                + ", segmentType:" + segmentType
                                                                + ", companyName:" + companyNo
                                                                + ", DataLanguage:" + dataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, methodParms);
                }
                // Same en_US default and base-versus-ML procedure choice as the other
                // language-aware readers.
                string dataLang = string.IsNullOrEmpty(dataLanguage) ? "en_US" : dataLanguage;
                string storedProc = dataLang == "en_US" ? LocalDBProperties.GET_SEGMENTDETAILS_FOR_AUTOSUGGEST : LocalDBProperties.GET_SEGMENTDETAILS_FOR_AUTOSUGGEST_ML;

                // segmentType must be non-null, since ToLower is called on it; the match ignores
                // case, so "Policy Warranty" also sets the category, while any other value,
                // including one with extra spaces, sends an empty string.
                if (segmentType.ToLower() == "policy warranty")
                {
                    WarrantyCategory = "5";
                }
                else {
                    WarrantyCategory = "";
                }


                // Nine parameters; companyNo is bound under the company-name parameter, and
                // WarrantyCategory is always a string, possibly empty.
                SqlParameter[] spArgs = new SqlParameter[9];
                spArgs[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyNo);
                spArgs[1] = new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrderNo);
                spArgs[2] = new SqlParameter(LocalDBProperties.Param_ServiceSegment, segmentNo);
                spArgs[3] = new SqlParameter(LocalDBProperties.Param_WarrantyCategory, WarrantyCategory);
                spArgs[4] = new SqlParameter(LocalDBProperties.Param_UnitNo, unitNo);
                spArgs[5] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                spArgs[6] = new SqlParameter(LocalDBProperties.Param_NoOfRecords, NoofRecords);
                spArgs[7] = new SqlParameter(LocalDBProperties.Param_ShowAll, showAll);
                spArgs[8] = new SqlParameter(LocalDBProperties.Param_DLCode, dataLang);

                ds = SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString, storedProc, spArgs);

                if (traceLogFlag)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (methodParms == string.Empty)
                {
                    methodParms = "Parameters - employeeNo:" + ", searchText:" + searchText
                                                                + ", serviceOrderNo:" + ""
                                                                + ", segmentNo:" + segmentNo
                                                                + ", searchText:" + searchText
                                                                + ", unitNo:" + unitNo
                                                                + ", segmentType:" + segmentType
                                                                + ", companyName:" + companyNo
                                                                + ", DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodParms, "", ex.Message, ex.StackTrace);
                // Rethrows, so unlike getSCAddressDetails, GetServiceOrderOtherInfo and
                // GetAlarmCodes this reader never hides a failed query behind a null DataSet.
                throw;
            }
            return ds;
        }
      
    }
}
