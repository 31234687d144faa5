/*
 * Provides three data-access methods. Two of them read lookup lists from SQL through
 * SqlHelper.ExecuteDataset: lines of business, and addresses. The third gets a bearer token from a
 * REST service, posts a segment assignment for a service order and turns the per-segment results
 * into a fixed array of key/value pairs. All three use the same logging scheme. Start and end
 * entries are written only when logging is enabled and the employee is flagged for trace. On any
 * exception the method logs its parameters with the message and stack trace, then rethrows. The
 * two SQL readers pick a multi-language query variant whenever the data language is not en_US.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.IDMManager.Helper;
using pribeVik.Logging;
using pribeVik.ServiceTechManager.DataContracts;
using Address = pribeVik.ServiceTechManager.DataContracts.Address;
using pribeVik.ServiceTechManager.eSchedulerAssignment;
using Newtonsoft.Json;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        public LineOfBusiness[] GetLineOfBusinesses(string employeeNo, string company, string searchText, string DataLanguage)
        {
            // Qualified name used as the method tag in every log entry this method writes.
            string method = className + ".GetLineOfBusinesses";
            string parameters = string.Empty;
            System.Data.DataSet ds = null;
            LineOfBusiness[] lines = null;

            try
            {
                // Evaluated once so that the start and end entries are either both written or both
                // skipped for this call.
                bool isEmpLogForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEmpLogForTrace)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "company:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // A null or empty language falls back to en_US, and that resolved value is also
                // sent as the DLCode parameter.
                string pDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;

                // Only the exact string en_US selects the base query; any other code, for example
                // de_DE, selects the _ML variant.
                string getLOBQuery = pDataLanguage == "en_US" ? LocalDBProperties.GET_ALL_LINE_OF_BUSINESS : LocalDBProperties.GET_ALL_LINE_OF_BUSINESS_ML;

                System.Data.SqlClient.SqlParameter[] p = {
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Company, company),
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_SearchText, searchText),
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_DLCode, pDataLanguage)
                };
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, getLOBQuery, p);
                // When no table or no rows come back, lines stays null, so callers receive null
                // rather than an empty array.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one LineOfBusiness read from the LineOfBusiness and
                        // Description columns; a DBNull value turns into an empty string through
                        // ToString.
                        lines = ds.Tables[0].AsEnumerable().Select(row => new LineOfBusiness
                        {
                            LineOfBusinessCode = row["LineOfBusiness"].ToString(),
                            LineOfBusinessDesc = row["Description"].ToString()
                        }).ToArray();
                    }
                }

                if (isEmpLogForTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Parameters is still empty when trace logging was off, so a shorter text is built
                // here for the exception entry; it leaves out DataLanguage.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "company:" + company + Environment.NewLine + "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace after the log
                // entry has been written.
                throw;
            }
            return lines;
        }

        /// <summary>
        /// Works like GetLineOfBusinesses with a different query pair and an extra isLookup value
        /// passed to SQL; returns null when nothing is found.
        /// </summary>
        public Address[] GeAllAddresses(string employeeNo, string businessPartnerID, string company, string searchText, int isLookup, string DataLanguage)
        {
            string method = className + ".GeAllAddresses";
            string parameters = string.Empty;
            System.Data.DataSet ds = null;
            Address[] address = null;

            try
            {
                bool isEmpLogForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEmpLogForTrace)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "businessPartnerID:" + businessPartnerID + Environment.NewLine + "company:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                string pDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;

                // en_US selects GET_ALL_ADDRESSES, and every other resolved language selects
                // GET_ALL_ADDRESSES_ML.
                string getAddressQuery = pDataLanguage == "en_US" ? LocalDBProperties.GET_ALL_ADDRESSES : LocalDBProperties.GET_ALL_ADDRESSES_ML;

                System.Data.SqlClient.SqlParameter[] p = {
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Company, company),
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_SearchText, searchText),
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_IsLookup, isLookup),
                                    new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_DLCode, pDataLanguage)
                };
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, getAddressQuery, p);
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Maps eight columns by name into each Address; if any of those columns is
                        // missing from the result set, the indexer throws and the catch block
                        // handles it.
                        address = ds.Tables[0].AsEnumerable().Select(row => new Address
                        {
                            AddressCode = row["AddressCode"].ToString(),
                            AddressLine = row["AddressLine"].ToString(),
                            City = row["City"].ToString(),
                            Country = row["Country"].ToString(),
                            Name = row["Name"].ToString(),
                            State = row["State"].ToString(),
                            ZipCode = row["ZipCode"].ToString(),
                            DisplayWorksiteAddress = row["DisplayWorksiteAddress"].ToString()
                        }).ToArray();
                    }
                }

                if (isEmpLogForTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "businessPartnerID:" + businessPartnerID + Environment.NewLine + "company:" + company + Environment.NewLine + "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return address;
        }

        /// <summary>
        /// Returns a seven-slot array. Slots 0 to 2 hold Status, succeededAssignments and
        /// failedAssignments in every non-throwing path. Slots 3 to 6 hold dates and are filled
        /// only when the overall status is Success, so they stay null otherwise.
        /// </summary>
        public KeyValuePair[] AssignServiceOrderSegmentePriroRia(string employeeNo, string company, string servicecenter, string employeeTimeZone, string serviceOrder, string sos, string sourceApp, string deviceType, string deviceToken, string dataLangauge, string clientId, string tenantCode, string clientSecretKey, bool sendNotification,bool isStandardAlloc, string ePriroRiaBaseURL)
        {
            string method = className + ".AssignServiceOrderSegmentePriroRia";
            string parameters = string.Empty;
            // Fixed size of seven matches the highest index written; any slot the chosen path does
            // not set stays null in the returned array.
            KeyValuePair[] kvpS = new KeyValuePair[7];
            try
            {
                bool isEmpLogForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEmpLogForTrace)
                {
                    // The client secret is written as asterisks in the trace text, while the other
                    // inputs appear as given.
                    parameters = "Parameters - Company:" + company + Environment.NewLine + "ServiceCenter:" + servicecenter
                        + Environment.NewLine + "SO:" + serviceOrder + Environment.NewLine + "Segment(s):" + sos + Environment.NewLine + "Technician:" + employeeNo + Environment.NewLine + "employeeTimeZone:" + employeeTimeZone + Environment.NewLine + "sourceApp:" + sourceApp + Environment.NewLine + "deviceType:" + deviceType + Environment.NewLine + "deviceToken:" + deviceToken + Environment.NewLine + "dataLangauge:"
                        + dataLangauge + Environment.NewLine + "clientId:" + clientId + Environment.NewLine + "tenantCode:" + tenantCode + Environment.NewLine + "clientSecretKey:***" + Environment.NewLine
                        + "sendNotification:" + sendNotification.ToString() + Environment.NewLine + "isStandardAlloc:" + isStandardAlloc.ToString();
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                Dictionary<string, string> kv = new Dictionary<string, string>();

                string bearerToken = string.Empty;
                // These three credentials form the JSON body of the authenticate call.
                kv.Add("ClientId", clientId);
                kv.Add("TenantCode", tenantCode);
                kv.Add("ClientSecretKey", clientSecretKey);

                string requestDataSr = JSONHelper.DictionaryToJson(kv);

                // The base URL is concatenated directly with the route, so it must already end
                // with a path separator.
                string getBearerToken = new RestClient(ePriroRiaBaseURL + "User/Authenticate", HttpVerb.POST, requestDataSr, "", true).MakeRequest();

                if (getBearerToken != null && getBearerToken != "")
                {
                    // The authenticate response is a JSON string literal, which is deserialized
                    // into the raw token text.
                    bearerToken = JsonConvert.DeserializeObject<string>(getBearerToken);  // authToken
                }
                // Without a token, no assignment request is sent, and the result reports failure
                // with an Empty JWT Token message.
                if (!string.IsNullOrEmpty(bearerToken))
                {
                    ServiceOrderAssignmentReqPriroRia serviceOrderAssignmentReq = new ServiceOrderAssignmentReqPriroRia();
                    serviceOrderAssignmentReq.companyNo = company;
                    serviceOrderAssignmentReq.serviceCenterCode = servicecenter;
                    serviceOrderAssignmentReq.workOrderNo = serviceOrder;
                    // Segments arrive comma-separated and are split without trimming, so "10,20"
                    // becomes ["10","20"] and "10, 20" keeps the leading space; a null sos throws
                    // here and is handled by the catch block.
                    serviceOrderAssignmentReq.segments = sos.Split(',');
                    serviceOrderAssignmentReq.timeZone = employeeTimeZone;
                    serviceOrderAssignmentReq.technicianCode = employeeNo;
                    serviceOrderAssignmentReq.deviceType = deviceType;
                    serviceOrderAssignmentReq.deviceToken = deviceToken;
                    serviceOrderAssignmentReq.createdBy = employeeNo;
                    serviceOrderAssignmentReq.source = sourceApp;
                    serviceOrderAssignmentReq.erpDataLang = dataLangauge;
                    // The booleans are sent as strings, which ToString renders as "True" or
                    // "False".
                    serviceOrderAssignmentReq.sendNotification = sendNotification.ToString();
                    serviceOrderAssignmentReq.isStandardAlloc = isStandardAlloc.ToString();
                    serviceOrderAssignmentReq.tenantCode = tenantCode;
                    string requestDataSOA = JSONHelper.JsonSerializer<ServiceOrderAssignmentReqPriroRia>(serviceOrderAssignmentReq);


                    // This MakeRequest overload receives the bearer token, the body and the full
                    // route again along with the constructor values.
                    string soaResponse = new RestClient(ePriroRiaBaseURL+"Scheduling/InsertAssignments", HttpVerb.POST, requestDataSOA, "", true).MakeRequest(bearerToken, requestDataSOA, ePriroRiaBaseURL + "Scheduling/InsertAssignments", true);

                    if (soaResponse != null && soaResponse != "")
                    {
                        // The body is expected to be a JSON array with one AssignmentResponse per
                        // segment.
                        AssignmentResponse[] assignmentResponses = JsonConvert.DeserializeObject<AssignmentResponse[]>(soaResponse);

                        if (assignmentResponses != null && assignmentResponses.Length > 0)
                        {
                            // Status matching is case-insensitive through ToLower. For example,
                            // responses {10: success} and {20: failure, "busy"} give failed
                            // "20:busy" and succeeded "10"; entries with any other status appear
                            // in neither list.
                            string allFailures = string.Join(", ", assignmentResponses.Where(resp => resp.AssignmentStatus.ToLower() == "failure").Select(row => row.Segment + ":" + row.ValidationMessage));
                            string succeededAssignments = string.Join(", ", assignmentResponses.Where(resp => resp.AssignmentStatus.ToLower() == "success").Select(row => row.Segment));

                            // A single failure makes the whole call Failure, even when other
                            // segments succeeded.
                            string apiStatus = string.IsNullOrEmpty(allFailures) ? "Success" : "Failure";
                            DateTime[] assignmentStartDates = null;
                            DateTime[] assignmentEndDates = null;

                            kvpS[0] = new KeyValuePair() { Key = "Status", Value = apiStatus };
                            kvpS[1] = new KeyValuePair() { Key = "succeededAssignments", Value = succeededAssignments };
                            kvpS[2] = new KeyValuePair() { Key = "failedAssignments", Value = allFailures };


                            // Dates are computed only for an all-success result, so a partial
                            // failure returns nulls in slots 3 to 6.
                            if (apiStatus == "Success")
                            {
                                // A missing AssignmentDate or AssignmentEndDate is replaced by the
                                // local current time before aggregation.
                                assignmentStartDates = assignmentResponses.Where(resp => resp.AssignmentStatus.ToLower() == "success").Select(row => row.AssignmentDate == null ? DateTime.Now : (DateTime)row.AssignmentDate).ToArray();
                                assignmentEndDates = assignmentResponses.Where(resp => resp.AssignmentStatus.ToLower() == "success").Select(row => row.AssignmentEndDate == null ? DateTime.Now : (DateTime)row.AssignmentEndDate).ToArray();
                                // Reports the earliest start and the latest end across the
                                // successful segments, in invariant culture and without a zone
                                // offset. For example, starts of 09:00 and 11:00 yield 09:00.
                                kvpS[3] = new KeyValuePair() { Key = "assignmentStartDate", Value = assignmentStartDates.Min().ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) };
                                kvpS[4] = new KeyValuePair() { Key = "assignmentEndDate", Value = assignmentEndDates.Max().ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) };


                                // Picks the first successful entry in response order and uses its
                                // FirstAssignedStartDate, or the current time if that date is
                                // null.
                                var firstAssignmentRes = assignmentResponses.Where(resp => resp.AssignmentStatus.ToLower() == "success").FirstOrDefault();
                                DateTime firstSegStartDt = firstAssignmentRes != null ? firstAssignmentRes.FirstAssignedStartDate ?? DateTime.Now : DateTime.Now;
                                kvpS[5] = new KeyValuePair() { Key = "firstSegStartDate", Value = firstSegStartDt.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) };

                                // Repeats the same lookup, so the end date comes from the same
                                // first successful entry as the start date.
                                firstAssignmentRes = assignmentResponses.Where(resp => resp.AssignmentStatus.ToLower() == "success").FirstOrDefault();
                                DateTime firstSegEndDt = firstAssignmentRes != null ? firstAssignmentRes.FirstAssignedEndDate ?? DateTime.Now : DateTime.Now;
                                kvpS[6] = new KeyValuePair() { Key = "firstSegEndDate", Value = firstSegEndDt.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) };
                            }

                        }
                        else
                        {
                            // Reached when the body deserializes to null or to an empty array,
                            // which is treated as a failure of the whole order.
                            kvpS[0] = new KeyValuePair() { Key = "Status", Value = "Failure" };
                            kvpS[1] = new KeyValuePair() { Key = "succeededAssignments", Value = "" };
                            kvpS[2] = new KeyValuePair() { Key = "failedAssignments", Value = serviceOrder + "-Segments(" + sos + ") : Empty Response from eService+" };
                        }
                    }
                    else
                    {
                        // An empty HTTP body is reported the same way as an empty array, with
                        // slightly different spacing in the message.
                        kvpS[0] = new KeyValuePair() { Key = "Status", Value = "Failure" };
                        kvpS[1] = new KeyValuePair() { Key = "succeededAssignments", Value = "" };
                        kvpS[2] = new KeyValuePair() { Key = "failedAssignments", Value = serviceOrder + "-Segments(" + sos + "): Empty Response from eService+" };
                    }
                }

                else
                {
                    kvpS[0] = new KeyValuePair() { Key = "Status", Value = "Failure" };
                    kvpS[1] = new KeyValuePair() { Key = "succeededAssignments", Value = "" };
                    kvpS[2] = new KeyValuePair() { Key = "failedAssignments", Value = serviceOrder + "-Segments(" + sos + ") : Empty JWT Token" };
                }
                // The end entry is written only on the non-throwing path, whatever Status was set.
                if (isEmpLogForTrace)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Without trace logging the parameters are still empty here, so a short form
                // without device, token or client details is logged.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company:" + company + Environment.NewLine + "ServiceCenter:" + servicecenter
                        + Environment.NewLine + "SO:" + serviceOrder + Environment.NewLine + "Segment(s):" + sos + Environment.NewLine + "Technician:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Rethrowing means callers never receive a partially filled array from a call that
                // threw.
                throw;
            }
            // Callers should read entries by Key and expect null slots beyond index 2 whenever
            // Status is not Success.
            return kvpS;
        }
    }
}
