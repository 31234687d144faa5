/*
 * Serves the lookup and service-order actions of ServiceOrderManager as static methods. Every
 * method follows the same pattern: it decides once per call whether to trace, logs a start entry
 * with its parameters, does its work, logs an end entry, and on any exception logs the inputs with
 * the error before rethrowing. Most methods pass their filters straight to a new ServiceOrderDAL
 * and return its array. GetOrdersForSOSRetry runs two DAL queries and stamps retry details onto
 * the orders it builds. GetAlarmDetailsForSOS parses alarm JSON into a sorted list, and
 * ChangeServiceOrder posts an XML request to the ERP integrator and reads the XML envelope it
 * returns.
 */
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings;
using System;
using System.Data;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Logging;
using pribeVik.Common.Core;
using System.Xml.Serialization;
using System.Collections.Generic;
using pribeVik.IDMManager.Helper;
using System.Data.SqlClient;
using pribeVik.LaborManager.DataContracts;
using System.Linq;

using DataContracts.ServiceManager;
using Newtonsoft.Json;
using pribeVik.Common;
using Newtonsoft.Json.Linq;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        #region IServiceOrder Members

        /// <summary>
        /// Hands every filter unchanged to ServiceOrderDAL.GetJobGroups and returns that array as
        /// it comes, null included. DataLanguage reaches the DAL but is not written into the trace
        /// text.
        /// </summary>
        public static pribeVik.ServiceTechManager.DataContracts.JobGroup[] GetJobGroups(string employeeNo, string company, int byModel,
             string model, string manufacturer, string searchText, string DataLanguage)
        {
            // This class-qualified name keys the start, end and exception log entries, so all
            // three entries for one call can be matched.
            string method = className + "." + "GetJobGroups";
            string strTraceMessage = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.JobGroup[] jobGrp = null;
            try
            {
                // The flag is computed inside the try, so if GetEmpForTraceLog itself throws, the
                // catch still logs the call with rebuilt parameters.
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    // model and manufacturer are concatenated directly, so null values are traced
                    // as empty here and again in the catch block.
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "byModel:" + byModel.ToString() + Environment.NewLine +
                        "model:" + model + Environment.NewLine +
                        "manufacturer:" + manufacturer + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;

                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                jobGrp = serviceOrderDAL.GetJobGroups(employeeNo, company, byModel, model, manufacturer, searchText, DataLanguage);

                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }
            }
            catch (Exception ex)
            {
                // The message is only non-empty when tracing was on, so this rebuild ensures the
                // exception entry always carries the inputs, even for employees who are not
                // traced.
                if ((strTraceMessage == string.Empty))
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "byModel:" + byModel.ToString() + Environment.NewLine +
                        "model:" + model + Environment.NewLine +
                        "manufacturer:" + manufacturer + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace, so callers see the DAL's exception
                // unchanged after it has been logged.
                throw;
            }
            return jobGrp;
        }


        /// <summary>
        /// Same wrapper pattern as GetJobGroups, narrowed to company and search text, and returns
        /// the DAL's JobCodes array as it is.
        /// </summary>
        public static pribeVik.ServiceTechManager.DataContracts.JobCodes[] GetJobCodes(string employeeNo,
             string company, string searchText, string DataLanguage)
        {
            string method = className + "." + "GetJobCodes";
            string strTraceMessage = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.JobCodes[] jobcode = null;
            try
            {
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;

                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                jobcode = serviceOrderDAL.GetJobCodes(employeeNo, company, searchText, DataLanguage);

                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }

            }
            catch (Exception ex)
            {
                if ((strTraceMessage == string.Empty))
                {
                    strTraceMessage = strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return jobcode;
        }

        /// <summary>
        /// Same wrapper pattern, returning the DAL's ServiceTypes array; DataLanguage is forwarded
        /// but not traced.
        /// </summary>
        public static pribeVik.ServiceTechManager.DataContracts.ServiceTypes[] GetServiceTypes(string employeeNo, string company,
             string searchText, string DataLanguage)
        {
            string method = className + "." + "GetServiceTypes";
            string strTraceMessage = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.ServiceTypes[] servicetype = null;
            try
            {
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                servicetype = serviceOrderDAL.GetServiceTypes(employeeNo, company, searchText, DataLanguage);

                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }

            }
            catch (Exception ex)
            {
                if ((strTraceMessage == string.Empty))
                {
                    strTraceMessage = strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return servicetype;
        }

        /// <summary>
        /// Same wrapper pattern, returning the DAL's LineOfBusiness array for the company and
        /// search text.
        /// </summary>
        public static pribeVik.ServiceTechManager.DataContracts.LineOfBusiness[] GetLineOfBusinesses(string employeeNo, string company,
            string searchText, string DataLanguage)
        {
            string method = className + "." + "GetLineOfBusinesses";
            string strTraceMessage = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.LineOfBusiness[] lineOfBusiness = null;
            try
            {
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                lineOfBusiness = serviceOrderDAL.GetLineOfBusinesses(employeeNo, company, searchText, DataLanguage);

                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }

            }
            catch (Exception ex)
            {
                if ((strTraceMessage == string.Empty))
                {
                    strTraceMessage = strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                        "company:" + company + Environment.NewLine +
                                        "searchText:" + searchText;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return lineOfBusiness;
        }

        /// <summary>
        /// Returns the DAL's Address array for one business partner; isLookup and DataLanguage are
        /// forwarded to the DAL but left out of the trace text.
        /// </summary>
        public static pribeVik.ServiceTechManager.DataContracts.Address[] GetAllAddresses(string employeeNo,string businessPartnerID, string company,
            string searchText,int isLookup, string DataLanguage)
        {
            string method = className + "." + "GetAllAddresses";
            string strTraceMessage = string.Empty;
            pribeVik.ServiceTechManager.DataContracts.Address[] skills = null;

            try
            {
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "businessPartnerID:" + businessPartnerID + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;

                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // The local named skills holds the Address array that the DAL returns, and that
                // array is returned unchanged.
                skills = serviceOrderDAL.GeAllAddresses(employeeNo,businessPartnerID, company, searchText, isLookup,DataLanguage);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }
            }
            catch (Exception ex)
            {
                if ((strTraceMessage == string.Empty))
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "businessPartnerID:" + businessPartnerID + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "searchText:" + searchText;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return skills;
        }

        /// <summary>
        /// Writes a creation-status record through the DAL and returns nothing; a DAL failure is
        /// logged with all seven inputs and then propagates to the caller.
        /// </summary>
        public static void LogSOCreationStatus(string so, string soNos, string company, string servicecenter, string employeeNo, string action, string status)
        {
            string method = className + "." + "LogSOCreationStatus";
            string strTraceMessage = string.Empty;

            try
            {
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "so:" + so + Environment.NewLine +
                        "soNos:" + soNos + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "action:" + action + Environment.NewLine +
                        "status:" + status;

                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                serviceOrderDAL.LogSOCreationStatus(so, soNos, company, servicecenter, employeeNo, action, status);

                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }
            }
            catch (Exception ex)
            {
                if ((strTraceMessage == string.Empty))
                {
                    strTraceMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "so:" + so + Environment.NewLine +
                        "soNos:" + soNos + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "action:" + action + Environment.NewLine +
                        "status:" + status;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Builds the service orders queued for a retry in two steps. The first query returns retry
        /// rows holding ServiceOrder, RetrySegmentNo and RetryAction. Those rows are turned into
        /// order-segment keys for GetSOSSegments, and each resulting order is then stamped with its
        /// retry action and segment list.
        /// </summary>
        public static ServiceOrder[] GetOrdersForSOSRetry(Employee employee, string company, string servicecenter)
        {
            string method = className + "." + "GetOrdersForSOSRetry";
            string strTraceMessage = string.Empty;
            DataSet ds = null;
            DataSet dsSeg = null;

            ServiceOrder[] so = null;

            try
            {
                // All tracing and logging in this method use the employee's EmployeeNo, and
                // ERPDataLang is read later for the segment query.
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter;

                    LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // Collects keys in the form order-segment, each followed by a comma, across all
                // retry rows.
                string segmentlist = "";

                ds = serviceOrderDAL.GetOrdersForSOSRetry(employee.EmployeeNo, company, servicecenter);
                // With no tables or no rows, the segment query is skipped, so so stays null.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Splits the comma list of segment numbers and trims each one. For
                        // example, ServiceOrder 100 with RetrySegmentNo "1, 2" appends
                        // "100-1,100-2,".
                        segmentlist += string.Join("", dr["RetrySegmentNo"].ToString().Split(',').Select(a => dr["ServiceOrder"].ToString() + "-" + a.Trim() + ","));
                    }


                    // TrimEnd removes the trailing comma left by the last key, so "100-1,100-2,"
                    // is passed as "100-1,100-2".
                    dsSeg = serviceOrderDAL.GetSOSSegments(company, segmentlist.TrimEnd(','), employee.EmployeeNo, employee.ERPDataLang);

                    if (dsSeg != null && dsSeg.Tables[0].Rows.Count > 0)
                    {
                        // Orders are only built when the segment query returned rows; otherwise so
                        // stays null.
                        so = GetServiceOrdersFromDataSet(dsSeg, employee, company, servicecenter, false);
                        // This second pass over the retry rows copies per-order retry details onto
                        // the matching built orders by ServiceOrderNo.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The Select lambda assigns as a side effect, and ToArray forces the
                            // deferred query to run; without it no assignment happens. Enum.Parse
                            // is case-sensitive and throws ArgumentException when the trimmed
                            // RetryAction does not name an OrderCreationAction member, which ends
                            // the whole call in the catch.
                            so.Where(ord => ord.ServiceOrderNo == dr["ServiceOrder"].ToString()).Select(ord => { ord.OrderCreationAction = (OrderCreationAction)Enum.Parse(typeof(OrderCreationAction), dr["RetryAction"].ToString().Trim()); return ord; }).ToArray();
                            // The raw comma list is stored untrimmed. If several retry rows share
                            // one ServiceOrder, the last row processed sets the values.
                            so.Where(so => so.ServiceOrderNo == dr["ServiceOrder"].ToString()).Select(so => { so.AllSoSegmentNo = dr["RetrySegmentNo"].ToString(); return so; }).ToArray();
                        }
                    }
                }

                if (traceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }

                // Both returns hand back the same so; this one only runs after the end entry has
                // been logged.
                if (so?.Length > 0)
                {
                    return so;
                }
            }
            catch (Exception ex)
            {
                if (strTraceMessage == string.Empty)
                {
                    strTraceMessage = "Parameters - employeeNo:" + employee.EmployeeNo + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "servicecenter:" + servicecenter;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Reached with null when there are no retry rows or no segment rows, and with an empty
            // array when no orders were built.
            return so;
        }

        /// <summary>
        /// A thin pass-through that returns the culture entries SettingsClass holds for the given
        /// culture id.
        /// </summary>
        private static pribeVik.Settings.DataContracts.CustomeCultureInfo[] GetCultureSpecMsg(int cultureId)
        {
            return SettingsClass.GetAllCultureInfo(cultureId);
        }

        /// <summary>
        /// Get Alarm Code details
        /// </summary>
        public static AlarmCode[] GetAlarmDetailsForSOS(string company, string SO, string SOS, bool jsonPassed, string alarmJson, string employeeNo)
        {
            // Log entries for this method are keyed as GetAlarmCodeDetailsForSOS. employeeNo is
            // used for logging and for the DAL lookup, but it is not part of the traced
            // parameters.
            string method = className + "." + "GetAlarmCodeDetailsForSOS";
            string strTraceMessage = string.Empty;
            AlarmCode[] alarmCodes = null;
            string strAlarmJson = string.Empty;
            try
            {
                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - company:" + company + Environment.NewLine +
                        "SO:" + SO + Environment.NewLine +
                        "SOS:" + SOS;

                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                // The JSON comes from the stored AlarmJson column only when the caller did not
                // pass it; otherwise alarmJson is used as given, even when it is empty.
                if (!jsonPassed)
                {
                    DataSet ds = serviceOrderDAL.GetAlarmCodes(company, SO, SOS, employeeNo);
                    if (ds != null && ds.Tables != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is read. Convert.ToString turns a DBNull column into
                        // an empty string, so a missing value skips parsing and ends in a null
                        // return.
                        strAlarmJson = Convert.ToString(ds.Tables[0].Rows[0]["AlarmJson"]);
                    }
                }
                else
                {
                    strAlarmJson = alarmJson;
                }

                if (!string.IsNullOrEmpty(strAlarmJson))
                {
                    // Malformed JSON makes Json.NET throw, which is logged and rethrown. The
                    // literal text null deserializes to a null object and leads to a null return.
                    AlarmData alarmData = Newtonsoft.Json.JsonConvert.DeserializeObject<AlarmData>(strAlarmJson);
                    if (alarmData != null && alarmData.Complaint != null)
                    {
                        // The deserialized AlarmCodes list is used directly, so the reason entries
                        // below are appended to that same list instance.
                        List<AlarmCode> alarmList = (alarmData.Complaint.AlarmCodes != null && alarmData.Complaint.AlarmCodes.Count > 0) ?
                            alarmData.Complaint.AlarmCodes : new List<AlarmCode>();

                        if (alarmData.Complaint.AlarmReasonTexts != null && alarmData.Complaint.AlarmReasonTexts.Count > 0)
                        {
                            foreach (string alarmReasonText in alarmData.Complaint.AlarmReasonTexts)
                            {
                                // Each free-text reason becomes an entry with an empty Code and
                                // Color 4, so it sorts alongside coded alarms of the same color.
                                AlarmCode alarmCode = new AlarmCode()
                                {
                                    Code = string.Empty,
                                    Description = alarmReasonText,
                                    Color = 4
                                };
                                alarmList.Add(alarmCode);
                            }
                        }

                        // The end entry is only logged on this path. A call with no JSON or no
                        // Complaint returns null without an end entry.
                        if (traceLog)
                        {
                            LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                        }

                        // OrderBy sorts ascending and is stable. For example, codes with colors 5
                        // and 2 plus one reason text come out as 2, 4, 5, and ties keep coded
                        // alarms ahead of reason entries.
                        return alarmList.OrderBy(a => a.Color).ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                if (strTraceMessage == string.Empty)
                {
                    strTraceMessage = "Parameters - company:" + company + Environment.NewLine +
                        "SO:" + SO + Environment.NewLine +
                        "SOS:" + SOS;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Still null here, so callers receive null when there is no alarm JSON or it holds no
            // Complaint.
            return alarmCodes;
        }

        /// <summary>
        /// Sends a change-service-order request to the ERP integrator and reads its verdict. It
        /// returns true when the response status is Success, throws the ERP error message when it
        /// is Failure, and returns false when the response has any other status or no order
        /// details.
        /// </summary>
        public static bool ChangeServiceOrder(string employeeNo, string company, string cultureID, string ChangeUnitOnSOHeader, string serviceOrderNo, string serviceOrderSegmentNo, string customerCode, string unitNo, string modelNo, string serialNo,string dataLang)
        {
            getRequestXMLResponseDataAreaChangeServiceOrderResponse DataAreaResponse = null;
            string method = className + "." + "ChangeServiceOrder";
            string strTraceMessage = string.Empty;
            Envelope erpResponse = null;

            bool blnResponse = false;
            try
            {

                bool traceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (traceLog)
                {
                    strTraceMessage = "Parameters - Company:" + company + Environment.NewLine + "SO Number: " + serviceOrderNo + Environment.NewLine +
                      "Segment: " + serviceOrderSegmentNo;

                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_START, strTraceMessage, "", "", "");
                }

                // The endpoint is the configured integrator base plus the interface id, with the
                // company appended as a query value exactly as passed in.
                string esrvcUrl = ApplicationParameters.Instance.AppConfigs.ERPIntegratorService + ApplicationParameters.Instance.AppConfigs.ESTInterfaceID + "?Company=" + company;

                // This table maps application culture ids and ERP data-language codes to ERP
                // culture ids. Both lookups below read it.
                DataSet erpCulTable = SettingsClass.GetERPCultureID();
                // Matches rows whose integer CultureID, as text, equals cultureID. The query is
                // deferred and only runs when the request is built.
                var lstSyslanguage = erpCulTable.Tables[0].AsEnumerable().Where(a => a.Field<int>("CultureID").ToString() == cultureID).Select(a => a.Field<object>("ERPCultureID").ToString());
                string ERPDataLang = "";
                if (!string.IsNullOrEmpty(dataLang))
                {
                    ERPDataLang = dataLang;
                }
                else
                {
                    // An empty or null dataLang falls back to en_US for the data-language lookup.
                    ERPDataLang = "en_US";
                }
                // Selects the ERP culture id whose ERPDataLang equals the chosen code, for example
                // en_US.
                var lstDatalanguage = erpCulTable.Tables[0].AsEnumerable().Where(a => a.Field<string>("ERPDataLang").ToString() == ERPDataLang).Select(a => a.Field<object>("ERPCultureID").ToString());


                // Both lookups must find a row: FirstOrDefault yields null when nothing matches,
                // and calling ToString on that null throws, which sends the call to the catch.
                ChangeServiceOrderRequest erpRequest = new ChangeServiceOrderRequest()
                {
                    CompanyNo = company,
                    Source = sourceApp,
                    Language = cultureID,
                    ApplicationUser = employeeNo,
                    DataLanguage = lstDatalanguage.FirstOrDefault().ToString(),
                    SysLanguage = lstSyslanguage.FirstOrDefault().ToString(),

                    OrderDetails = new OrderDetails
                    {
                        ServiceOrderNo = serviceOrderNo,
                        SegmentNo = serviceOrderSegmentNo,
                        Customer = customerCode,
                        UnitNo = unitNo,
                        ChangeUnitOnSOHeader = ChangeUnitOnSOHeader,
                        ModelCode = modelNo,
                        SerialNumber = serialNo,
                        Technician = employeeNo,
                    }
                };

                // The request object is serialized to XML and sent as the body of the POST.
                string erpRequestParamter = RestClient.ToXML(erpRequest);
                RestClient restClient = new RestClient(esrvcUrl, HttpVerb.POST, erpRequestParamter);

                // This assignment is process-wide, so it sets TLS 1.2 for every later connection
                // made through ServicePointManager, not just this call.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                string response = restClient.MakeRequest();

                // A blank or whitespace-only body is reported as NORESPONSERECEIVED before any
                // parsing is attempted.
                if (response.Trim() == "")
                {
                    throw new Exception("NORESPONSERECEIVED");
                }

                // Any body that contains the text Exception anywhere is treated as an integrator
                // error, even if it would parse, and GenericBDEError is thrown.
                if (response.Contains("Exception"))
                {
                    throw new Exception("GenericBDEError");
                }
                // The XML is mapped onto the Envelope type, and the nested DataArea is then
                // checked level by level.
                erpResponse = (Envelope)RestClient.XMLToObject(response, new Envelope());

                // Each level is checked before the next is read, so a partial envelope leaves
                // DataAreaResponse null and the call returns false.
                if (erpResponse != null && erpResponse.Body != null && erpResponse.Body.getRequestXMLResponse != null &&
                   erpResponse.Body.getRequestXMLResponse.getRequestXMLResponse1 != null &&
                   erpResponse.Body.getRequestXMLResponse.getRequestXMLResponse1.DataArea != null &&
                   erpResponse.Body.getRequestXMLResponse.getRequestXMLResponse1.DataArea.ChangeServiceOrderResponse != null)
                {
                    DataAreaResponse = erpResponse.Body.getRequestXMLResponse.getRequestXMLResponse1.DataArea.ChangeServiceOrderResponse;
                }

                // The status is compared as an exact, case-sensitive string; only the value
                // Success produces a true result.
                if (DataAreaResponse != null && DataAreaResponse.OrderDetails != null && DataAreaResponse.OrderDetails.Status == "Success")
                {
                    ServiceOrder objNewServiceOrder = new ServiceOrder();
                    objNewServiceOrder.ServiceOrderNo = DataAreaResponse.OrderDetails.ServiceOrderNo;
                    objNewServiceOrder.ServiceOrderSegmentNo = DataAreaResponse.OrderDetails.SegmentNo;
                    objNewServiceOrder.CustomerCode = DataAreaResponse.OrderDetails.Customer;
                    objNewServiceOrder.UnitNo = DataAreaResponse.OrderDetails.UnitNo;
                    objNewServiceOrder.ModelNo = DataAreaResponse.OrderDetails.ModelCode;
                    objNewServiceOrder.SerialNo = DataAreaResponse.OrderDetails.SerialNumber;
                    objNewServiceOrder.Status = DataAreaResponse.OrderDetails.Status;
                    blnResponse = true;
                }
                else if (DataAreaResponse != null && DataAreaResponse.OrderDetails != null && DataAreaResponse.OrderDetails.Status == "Failure")
                {
                    // The ERP error text becomes the exception message, so it reaches the
                    // exception log entry and the caller.
                    blnResponse = false;
                    throw new Exception(DataAreaResponse.OrderDetails.ErrorMessage);
                }

                // Reached on success and for any unrecognized status. In the unrecognized case
                // blnResponse is still false.
                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_END, String.Empty, "", "", "");
                }
                return blnResponse;

            }
            catch (Exception ex)
            {
                // This also catches the exceptions thrown inside the try, such as
                // NORESPONSERECEIVED, GenericBDEError and ERP failure messages, and logs them with
                // company, order and segment before rethrowing.
                if (strTraceMessage == string.Empty)
                {
                    strTraceMessage = "Parameters - Company:" + company + Environment.NewLine + "SO Number: " + serviceOrderNo + Environment.NewLine +
                         "Segment: " + serviceOrderSegmentNo;
                }

                LogUtility.AddLogDetails(employeeNo, method, LoggingConstants.MSG_METHOD_EXCEPTION, strTraceMessage, "", ex.Message, ex.StackTrace);
                throw;
            }

        }
        #endregion
    }
}
