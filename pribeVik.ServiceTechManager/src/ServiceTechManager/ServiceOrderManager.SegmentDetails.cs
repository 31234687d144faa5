/*
 * Reads segment lookup data and service order segment details from the database through
 * ServiceOrderDAL, and sends segment changes to an ERP interface as XML over REST. Each public
 * method follows the same pattern. It writes a start trace entry only when logging is enabled for
 * the employee, then makes one DAL or REST call and maps the result into arrays, lists or
 * dictionaries. It writes an end trace entry only on the success path. Every catch block writes
 * the parameters and the exception to the log and then rethrows, so callers always see the
 * failure. The instance and static fields hold shared state for the partial class, and the static
 * ones are shared by every instance.
 */
using pribeVik.ServiceTechManagerDAL;
using System;
using System.Collections.Generic;
using System.Data;
using DataContracts.ServiceManager;
using pribeVik.IDMManager.Helper;
using pribeVik.Common.Core;
using pribeVik.Logging;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        public string Source = string.Empty;
        private string filepath = string.Empty;
        private string BHLfilepath = string.Empty;
        private string httppath = string.Empty;
        private string finalDirPath = string.Empty;
        private string ThumbnaildataPath = string.Empty;
        /// <summary>
        /// SortedDictionary keeps entries in ascending DateTime key order, so enumerating any of
        /// these three visits entries in time order; each instance gets its own empty set.
        /// </summary>
        private SortedDictionary<DateTime, int> BreakDictionary = new SortedDictionary<DateTime, int>();
        private SortedDictionary<DateTime, int> newBreakDictionary = new SortedDictionary<DateTime, int>();
        private SortedDictionary<DateTime, int> TempDictionary = new SortedDictionary<DateTime, int>();
        /// <summary>
        /// The folder credentials are read from application configuration when each instance is
        /// constructed, because field initializers run before the constructor body; a null
        /// configuration value would make ToString throw during construction.
        /// </summary>
        private string domain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
        private string usr = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
        private string pwd = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
        public string methodName = string.Empty;

        /// <summary>
        /// These static fields are shared by every ServiceOrderManager instance, so a value written
        /// through one instance is seen by all others.
        /// </summary>
        private static double FileLength = 0d;
        private static double chunkLength = 0d;
        private static int ProcessfileCount = 0;
        private static string chunkFileName = "";
        /// <summary>
        /// Read once when the type is initialized; UpdateSegmentDetails stamps it into the Source
        /// of every request it sends.
        /// </summary>
        public static string sourceApp = ApplicationParameters.Instance.AppConfigs.BDESourceApp.ToString();
        /// <summary>
        /// Prefixes the method name recorded with each log entry, for example
        /// "ServiceOrderManager.GetOEMForAutoSuggest".
        /// </summary>
        private static string className = "ServiceOrderManager";
        private static string strERPError = string.Empty;
        private static pribeVik.Settings.DataContracts.CustomeCultureInfo[] cultureInfo = null;
        /// <summary>
        /// Holds 13 slots, and each element stays null until it is assigned.
        /// </summary>
        private static pribeVik.CommonComponents.DataContracts.KeyValuePair[] SOSKeyValuePair = new pribeVik.CommonComponents.DataContracts.KeyValuePair[13];

        /// <summary>
        /// SendMailAsync returns a bool result, while SendWOCompleteMailAsync returns nothing and
        /// also takes the selected order object and a numeric culture ID.
        /// </summary>
        public delegate bool SendMailAsync(DataContracts.ServiceOrder objServiceOrder, string employeeNo, string company, string DataLanguage);
        public delegate void SendWOCompleteMailAsync(string serviceOrderNo, string employeeNo, string employeeName, string companyName, int CultureID, DataContracts.ServiceOrder objSelectedOrder);

        /// <summary>
        /// The body is empty; all setup, including the configuration reads, happens in the field
        /// initializers above.
        /// </summary>
        public ServiceOrderManager()
        {
        }

        /// <summary>
        /// Passes every filter to the DAL unchanged and maps each row of the first returned table
        /// into a SegmentDetailsMaster that carries the warranty code and description and the OEM
        /// code and description. Returns null, not an empty array, when the DataSet is null, has no
        /// tables, or its first table has no rows, so callers must check for null. For example,
        /// three rows yield an array of length 3 in row order.
        /// </summary>
        public SegmentDetailsMaster[] GetSegmentDetailsForAutoSuggest(string searchText, string NoofRecords, bool showAll, string serviceOrderNo, string segmentNo, string unitNo, string segmentType, string companyNo, string employeeNo, string dataLanguage)
        {
            string _methodName = className + ".GetSegmentDetailsForAutoSuggest";
            string msgParam = string.Empty;
            SegmentDetailsMaster[] segmentDetails = null;
            try
            {
                // The parameter string is built only when tracing is on for this employee; when it
                // is off, the catch blocks build it later, so the exception log always has the
                // parameters.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    msgParam = "Parameters - employeeNo:, searchText:" + searchText + ", serviceOrderNo:, segmentNo:" + segmentNo + ", searchText:" + searchText + ", unitNo:" + unitNo + ", segmentType:" + segmentType + ", companyName:" + companyNo + ", DataLanguage:" + dataLanguage;

                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_START, msgParam);
                }
                // A new DAL object is created on every call, so no state is kept between calls.
                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                var segmentDetailsDataSet = serviceOrderDAL.GetSegmentDetailsForAutoSuggest(searchText, NoofRecords, showAll, serviceOrderNo, segmentNo, unitNo, segmentType, companyNo, employeeNo, dataLanguage);

                if (segmentDetailsDataSet != null)
                {
                    // The table count is checked before Tables[0] is indexed, so an empty DataSet
                    // falls through and leaves the result null.
                    if (segmentDetailsDataSet.Tables.Count > 0 && segmentDetailsDataSet.Tables[0] != null)
                    {
                        if (segmentDetailsDataSet.Tables[0].Rows.Count > 0)
                        {
                            // The array is sized to the exact row count, so the running index
                            // count matches each row's position and never goes past the end.
                            segmentDetails = new SegmentDetailsMaster[segmentDetailsDataSet.Tables[0].Rows.Count];
                            int count = 0;
                            foreach (DataRow dr in segmentDetailsDataSet.Tables[0].Rows)
                            {
                                segmentDetails[count] = new SegmentDetailsMaster();
                                // The DataRow name indexer throws if the column is missing, which
                                // the general catch logs and rethrows; a DBNull value becomes an
                                // empty string through ToString.
                                segmentDetails[count].WarrantyCode = dr["WarCode"].ToString();
                                segmentDetails[count].WarrantyDescription = dr["WarDesc"].ToString();
                                segmentDetails[count].OEMCode = dr["OEMCode"].ToString();
                                segmentDetails[count].OEMDescription = dr["OEMDesc"].ToString();
                                count++;
                            }
                        }
                    }
                }

                // The end entry is written only on the success path, because any exception skips
                // to a catch before this point.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException exIndexRange)
            {
                // An empty msgParam means the start trace did not run, so the parameter text is
                // rebuilt here for the exception entry.
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:, searchText:" + searchText + ", serviceOrderNo:, segmentNo:" + segmentNo + ", searchText:" + searchText + ", unitNo:" + unitNo + ", segmentType:" + segmentType + ", companyName:" + companyNo + ", DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", exIndexRange.Message, exIndexRange.StackTrace);
                // Checks the stack trace text to tell an index failure inside the DataSet's Tables
                // lookup apart from other index failures. Only the first kind is replaced with a
                // generic database message.
                if (exIndexRange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    // The new exception carries no inner exception, so the original message and
                    // stack survive only in the log entry written just above.
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            catch (Exception ex)
            {
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:, searchText:" + searchText + ", serviceOrderNo:, segmentNo:" + segmentNo + ", searchText:" + searchText + ", unitNo:" + unitNo + ", segmentType:" + segmentType + ", companyName:" + companyNo + ", DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", ex.Message, ex.StackTrace);

                throw;
            }

            // Reached only when no exception occurred; the value is null or a fully filled array.
            return segmentDetails;
        }

        /// <summary>
        /// A narrower lookup that fills only the OEM code and description of each
        /// SegmentDetailsMaster. Like the segment lookup, it returns null when there are no rows.
        /// </summary>
        public SegmentDetailsMaster[] GetOEMForAutoSuggest(string searchText, string noOfRecords, string companyNo, string employeeNo, string dataLanguage)
        {
            string _methodName = className + ".GetOEMForAutoSuggest";
            string msgParam = string.Empty;
            SegmentDetailsMaster[] oemDetails = null;

            try
            {

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", searchText:" + searchText + ", noOfRecords:" + noOfRecords + ", companyNo:" + companyNo + ", DataLanguage:" + dataLanguage;
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_START, msgParam);
                }

                ServiceOrderDAL serviceOrderDAL = new ServiceOrderDAL();
                var oemDataSet = serviceOrderDAL.GetOEMForAutoSuggest(searchText, noOfRecords, companyNo, employeeNo, dataLanguage);

                // The && chain short-circuits, so Tables[0] is indexed only after the table count
                // is known to be positive; this method does not check Tables[0] for null.
                if (oemDataSet != null && oemDataSet.Tables.Count > 0 && oemDataSet.Tables[0].Rows.Count > 0)
                {
                    oemDetails = new SegmentDetailsMaster[oemDataSet.Tables[0].Rows.Count];
                    int count = 0;
                    foreach (DataRow dr in oemDataSet.Tables[0].Rows)
                    {
                        oemDetails[count] = new SegmentDetailsMaster();
                        oemDetails[count].OEMCode = dr["OEMCode"].ToString();
                        oemDetails[count].OEMDescription = dr["OEMDesc"].ToString();
                        count++;
                    }
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException exIndexRange)
            {
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", searchText:" + searchText + ", noOfRecords:" + noOfRecords + ", companyNo:" + companyNo + ", DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", exIndexRange.Message, exIndexRange.StackTrace);
                if (exIndexRange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (msgParam == string.Empty)
                {
                    // Uses Environment.NewLine separators, so this exception entry puts each
                    // parameter on its own line; unlike the trace string, it leaves out
                    // noOfRecords.
                    msgParam = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "searchText:"
                                   + searchText + Environment.NewLine + "searchText:" + searchText + Environment.NewLine
                                   + "companyName:" + companyNo + Environment.NewLine + "DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", ex.Message, ex.StackTrace);

                throw;
            }

            // Null when no rows matched, otherwise one element for each row.
            return oemDetails;
        }

        /// <summary>
        /// Sends the changed segment details of a service order to the ERP interface.
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="company"></param>
        /// <param name="orderNo"></param>
        /// <param name="SegmentNo"></param>
        /// <param name="SegmentType"></param>
        /// <param name="ChargeableDepartment"></param>
        /// <param name="serviceType"></param>
        /// <param name="warrantyCode"></param>
        /// <param name="OEM"></param>
        /// <param name="EEMSPAPIKey"></param>
        /// <returns></returns>
        public bool UpdateSegmentDetails(string employeeNo, string company, string orderNo, string SegmentNo, string SegmentType, string ChargeableDepartment, string serviceType, string warrantyCode, string OEM, string EEMSPAPIKey)
        {
            // Builds a nested request (External, then ChangeServiceOrderRequest, OrderDetails,
            // SegmentDetails and Segment) and serializes it to XML. It posts the XML to the ERP
            // interface and reads the segment status from the parsed reply.
            string _methodName = className + ".UpdateSegmentDetails";
            string msgParam = string.Empty;
            bool status = false;
            UpdateSegmentDetailsResponse.External objUpdateSegmentDetailsResponse = null;
            UpdateSegmentDetailsResponse.ExternalChangeServiceOrderResponse objChangeServiceOrderResponse = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    msgParam = "Parameters - Company:" + company + ", ServiceOrderNo:" + orderNo + ", SegmentNo:" + SegmentNo
                                       + ", ChargeableDepartment:" + ChargeableDepartment + ", ServiceType:" + serviceType + ", WarrantyCode:" + warrantyCode
                                       + ", SegmentType:" + SegmentType + ", OEM:" + OEM;
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_START, msgParam);
                }

                // Joins the integrator base address, the interface ID and the company as a query
                // value, without encoding; for example, base "X", ID "Y" and company "100" give
                // "XY?Company=100".
                string ERPInterfaceURL = ApplicationParameters.Instance.AppConfigs.ERPIntegratorService + ApplicationParameters.Instance.AppConfigs.ESTInterfaceID + "?Company=" + company;

                UpdateSegmentDetailsRequest.External objUpdateSegmentDetailsRequest = new UpdateSegmentDetailsRequest.External();
                UpdateSegmentDetailsRequest.ChangeServiceOrderRequest objChangeServiceOrderRequest = new UpdateSegmentDetailsRequest.ChangeServiceOrderRequest();
                // The request header carries the company, the API key passed in, the static source
                // application and the calling employee as the application user.
                objChangeServiceOrderRequest.CompanyId = company;
                objChangeServiceOrderRequest.APIKey = EEMSPAPIKey;
                objChangeServiceOrderRequest.Source = sourceApp;
                objChangeServiceOrderRequest.ApplicationUser = employeeNo;

                UpdateSegmentDetailsRequest.ChangeServiceOrderRequestOrderDetails objOrderDetails = new UpdateSegmentDetailsRequest.ChangeServiceOrderRequestOrderDetails();
                objOrderDetails.OrderNo = orderNo;

                UpdateSegmentDetailsRequest.ChangeServiceOrderRequestOrderDetailsSegmentDetails objSegmentDetails = new UpdateSegmentDetailsRequest.ChangeServiceOrderRequestOrderDetailsSegmentDetails();
                UpdateSegmentDetailsRequest.ChangeServiceOrderRequestOrderDetailsSegmentDetailsSegment objSegment = new UpdateSegmentDetailsRequest.ChangeServiceOrderRequestOrderDetailsSegmentDetailsSegment();
                // Only the segment number, chargeable department, service type, warranty code, OEM
                // and sale type carry caller values, and SegmentUpdate is fixed to "Yes"; every
                // other segment field is sent as an empty string.
                objSegment.SegmentNo = SegmentNo;
                objSegment.ChargeableDepartment = ChargeableDepartment;
                objSegment.ServiceType = serviceType;
                objSegment.WarrantyCode = warrantyCode;
                objSegment.OEM = OEM;
                objSegment.SegmentUpdate = "Yes";
                objSegment.ModelCode = "";
                objSegment.Manufacturer = "";
                objSegment.ModelWithManf = "";
                objSegment.WorksiteAddress = "";
                objSegment.IsPM = "";
                objSegment.ServiceEvent = "";
                objSegment.PlanAdviceNo = "";
                objSegment.Meter1 = "";
                objSegment.Meter2 = "";
                objSegment.CauseText = "";
                objSegment.ComplaintText = "";
                objSegment.CorrectionText = "";
                objSegment.InternalText = "";
                objSegment.ExternalText = "";
                // SaleType receives the SegmentType parameter.
                objSegment.SaleType = SegmentType;
                // Links each level to its parent; all links must be set before ToXML runs, or the
                // serialized XML would lack the inner levels.
                objSegmentDetails.Segment = objSegment;
                objOrderDetails.SegmentDetails = objSegmentDetails;

                objChangeServiceOrderRequest.OrderDetails = objOrderDetails;
                objUpdateSegmentDetailsRequest.ChangeServiceOrderRequest = objChangeServiceOrderRequest;

                // The request object is serialized to an XML string, which becomes the body of the
                // POST.
                string strUpdateSegmentDetailsRequest = RestClient.ToXML(objUpdateSegmentDetailsRequest);
                RestClient client = new RestClient(ERPInterfaceURL, HttpVerb.POST, strUpdateSegmentDetailsRequest, "", false);
                // Sets TLS 1.2 process-wide through ServicePointManager before MakeRequest runs,
                // which affects every later connection in the application domain.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                string jsonUpdateSegmentDetailsResponse = client.MakeRequest();

                // A blank reply throws with the fixed message NORESPONSERECEIVED; a null reply
                // would throw from Trim instead. Both reach the catch below.
                if (jsonUpdateSegmentDetailsResponse.Trim() == "")
                {
                    status = false;
                    throw new Exception("NORESPONSERECEIVED");
                }
                // Any case-sensitive occurrence of "Exception" anywhere in the reply text is
                // treated as a failure before the text is parsed.
                if (jsonUpdateSegmentDetailsResponse.Contains("Exception") == true)
                {
                    status = false;
                    throw new Exception("GenericBDEError");
                }
                // The reply is parsed as XML into the response type; the null checks that follow
                // let a reply with missing levels fall through without throwing.
                objUpdateSegmentDetailsResponse = (UpdateSegmentDetailsResponse.External)RestClient.XMLToObject(jsonUpdateSegmentDetailsResponse, new UpdateSegmentDetailsResponse.External());
                if (objUpdateSegmentDetailsResponse != null && objUpdateSegmentDetailsResponse.ChangeServiceOrderResponse != null)
                {
                    objChangeServiceOrderResponse = objUpdateSegmentDetailsResponse.ChangeServiceOrderResponse;
                }
                //Check the status  
                if (objChangeServiceOrderResponse != null && objChangeServiceOrderResponse.SegmentDetails != null && objChangeServiceOrderResponse.SegmentDetails.Segment != null)
                {
                    if (objChangeServiceOrderResponse.SegmentDetails.Segment.Status == "Success")
                    {
                        status = true;
                    }
                    else if (objChangeServiceOrderResponse.SegmentDetails.Segment.Status == "Failed")
                    {
                        status = false;
                        // A null ErrorMessage would throw from ToString here; that exception is
                        // also logged and rethrown by the catch.
                        throw new Exception((objChangeServiceOrderResponse.SegmentDetails.Segment.ErrorMessage).ToString());

                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_END);
                }
                // The only exit that returns a value, because the catch always rethrows; false
                // comes back only for an unrecognized or missing status.
                return status;
            }
            catch (Exception ex)
            {
                // Rebuilds the parameter text when tracing was off, so the exception entry still
                // records the order, segment and field values sent.
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - Company:" + company + ", ServiceOrderNo:" + orderNo + ", SegmentNo:" + SegmentNo
                                       + ", ChargeableDepartment:" + ChargeableDepartment + ", ServiceType:" + serviceType + ", WarrantyCode:" + warrantyCode
                                       + ", SegmentType:" + SegmentType + ", OEM:" + OEM;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the Service Order Segments
        /// </summary>
        /// <returns></returns>
        public List<string> GetServiceOrderSegments(string companyNo, string employeeNo, string serviceOrder)
        {
            // Returns the value of the Segments column for each row of the first table, in row
            // order and keeping duplicates. Unlike the autosuggest lookups, it returns an empty
            // list rather than null when there are no rows.
            string _methodName = className + ".GetServiceOrderSegments";
            string msgParam = string.Empty;
            List<string> segmentNoList = new List<string>();

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder;
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_START, msgParam);
                }

                // A fresh DAL object is created for this call only.
                var SODAL = new ServiceOrderDAL();
                var SOSegments = SODAL.GetServiceOrderSegments(companyNo, employeeNo, serviceOrder);
                if (SOSegments != null)
                {
                    if (SOSegments.Tables.Count > 0 && SOSegments.Tables[0] != null)
                    {
                        if (SOSegments.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in SOSegments.Tables[0].Rows)
                            {
                                // A DBNull in the Segments column is added as an empty string
                                // rather than skipped.
                                var SegmentNo = dr["Segments"].ToString();
                                segmentNoList.Add(SegmentNo);
                            }

                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException exIndexRange)
            {
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", exIndexRange.Message, exIndexRange.StackTrace);
                // Applies the same stack-trace check as the other lookups: an index failure in the
                // Tables lookup becomes a generic database error, and any other failure is
                // rethrown as is.
                if (exIndexRange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", ex.Message, ex.StackTrace);

                throw;
            }
            // The list is created before the try block, so it is never null when returned.
            return segmentNoList;
        }

        /// <summary>
        /// Validates whether SO is completed or not.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> ValidateCompleteSO(string companyNo, string employeeNo, string serviceOrder, string segmentNo)
        {
            // Reads six counts from only the first row of the first table and returns them in a
            // dictionary keyed by column name. It returns an empty dictionary when no row comes
            // back. Any other rows are ignored.
            string _methodName = className + ".ValidateCompleteSO";
            string msgParam = string.Empty;
            var CompleteSOStatus = new Dictionary<string, int>();
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder + ", SegmentNo:" + segmentNo;
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_START, msgParam);
                }

                var SODAL = new ServiceOrderDAL();
                var SOCompleteResults = SODAL.ValidateCompleteSO(companyNo, employeeNo, serviceOrder, segmentNo);

                if (SOCompleteResults != null)
                {
                    if (SOCompleteResults.Tables.Count > 0 && SOCompleteResults.Tables[0] != null)
                    {
                        if (SOCompleteResults.Tables[0].Rows.Count > 0)
                        {
                            // Each value goes through ToString and Convert.ToInt32, so "2" becomes
                            // 2, while a DBNull gives an empty string that throws FormatException.
                            // That exception is logged and rethrown by the general catch.
                            int metercount = Convert.ToInt32(SOCompleteResults.Tables[0].Rows[0]["MeterCount"].ToString());
                            int complaintcount = Convert.ToInt32(SOCompleteResults.Tables[0].Rows[0]["ComplaintCount"].ToString());
                            int causecount = Convert.ToInt32(SOCompleteResults.Tables[0].Rows[0]["CauseCount"].ToString());
                            int correctioncount = Convert.ToInt32(SOCompleteResults.Tables[0].Rows[0]["correctionCount"].ToString());
                            int coveragecount = Convert.ToInt32(SOCompleteResults.Tables[0].Rows[0]["coverageCount"].ToString());
                            int generalcount = Convert.ToInt32(SOCompleteResults.Tables[0].Rows[0]["generalCount"].ToString());

                            // The keys keep the mixed casing of the columns ("MeterCount" but
                            // "correctionCount"), and the default comparer is case-sensitive, so
                            // callers must use these exact spellings. Add cannot throw for a
                            // duplicate here because the dictionary is new and the six keys
                            // differ.
                            CompleteSOStatus.Add("MeterCount", metercount);
                            CompleteSOStatus.Add("ComplaintCount", complaintcount);
                            CompleteSOStatus.Add("CauseCount", causecount);
                            CompleteSOStatus.Add("correctionCount", correctioncount);
                            CompleteSOStatus.Add("coverageCount", coveragecount);
                            CompleteSOStatus.Add("generalCount", generalcount);
                        }
                    }
                }
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException exIndexRange)
            {
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder + ", SegmentNo:" + segmentNo;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", exIndexRange.Message, exIndexRange.StackTrace);
                // Stack-trace text separates an index failure in the Tables lookup from one in the
                // row or column access; only the first kind becomes the generic database message.
                if (exIndexRange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - employeeNo:" + employeeNo + ", companyNo:" + companyNo + ", serviceOrder:" + serviceOrder + ", SegmentNo:" + segmentNo;
                }
                LogUtility.AddLogDetails(employeeNo, _methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "", ex.Message, ex.StackTrace);

                throw;
            }
            // An empty dictionary means no result row was found; otherwise it holds all six
            // counts.
            return CompleteSOStatus;
        }
    }
}
