/*
 * Sends a service-order or segment release request to an ERP integrator over REST and turns the
 * reply into key/value results for the caller. The request is built from the incoming order, the
 * caller's culture and the ERP culture table, then serialized to XML and posted. The XML reply is
 * parsed twice: once as the whole response and once as its information messages. The class-level
 * SOSKeyValuePair and cultureInfo collections are reset at the start of each call and then filled
 * with status, messages and order and segment numbers. Any failure is logged with the call
 * parameters and rethrown to the caller.
 */
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.IDMManager.Helper;
using pribeVik.LaborManager.DataContracts;
using pribeVik.Logging;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using pribeVik.Settings.DataContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace pribeVik.ServiceTechManager
{
    #region Class ServiceOrderManager

    /// <summary>
    /// Summary description for ServiceOrderManager.
    /// </summary>
    public partial class ServiceOrderManager
    {
        #region Public Methods
        /// <summary>
        /// Returns the class-level SOSKeyValuePair collection after filling it from the ERP reply,
        /// or throws when the reply is empty, contains "Exception" or reports a failed header or
        /// segment.
        /// </summary>
        public static KeyValuePair[] ReleaseOrderSegments(string employeeNo, string company, string cultureID, ServiceOrder serviceOrder,string DataLang)
        {
            ServiceOrder order = new ServiceOrder();
            string strStatus = string.Empty;
            string strMsgDisplay = string.Empty;
            string infoMessages = String.Empty;
            string segmentNoS = String.Empty;
            ServiceOrderCreationReleaseResponse response = null;
            ServiceOrderCreationReleaseResponseInformationArea[] infoArray = null;
            // Used as the method label in every log entry this call writes.
            string methodName = ServiceOrderManager.className + ".ReleaseOrderSegment";
            string msgParam = string.Empty;
            try
            {
                // Start and end entries are written only when global logging is on and this
                // employee is selected for tracing; the catch block logs exceptions either way.
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (traceLog)
                {
                    msgParam = "Parameters - Company:" + company + Environment.NewLine +
                               "Action:" + serviceOrder.OrderCreationAction + Environment.NewLine +
                               "SO Number: " + serviceOrder.ServiceOrderNo + Environment.NewLine +
                               "Segment: " + serviceOrder.ServiceOrderSegmentNo;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, msgParam);
                }

                // The integrator base address and interface ID are joined, then the company is
                // added as a query parameter, giving for example base + interface + "?Company=" +
                // company.
                string serviceOrderCreationReleaseUrl = ApplicationParameters.Instance.AppConfigs.ERPIntegratorService + ApplicationParameters.Instance.AppConfigs.ESTInterfaceID + "?Company=" + company;
                // Resets the class-level SOSKeyValuePair entries before this call's values are
                // written into them.
                InitializeSOSKeyValuePair();
                // A null cultureID is read as culture 1, and only resources whose key contains
                // "SOSMSG_" are kept for the message lookups below.
                cultureInfo = GetCultureSpecMsg(Convert.ToInt32(cultureID ?? "1")).Where(x => x.ResourceKey.Contains("SOSMSG_")).ToArray();
                // The generic process-failure text is kept in a class-level field and later
                // prefixed to header failure messages.
                strERPError = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_PROCESSFAIL").ResourceValue;
                #region Culture Info
                DataSet ds = pribeVik.Settings.SettingsClass.GetERPCultureID();
                // The query is deferred and runs when FirstOrDefault is called further down. A
                // null cultureID is read as culture 1 here, as for cultureInfo above.
                var sysCultureID = ds.Tables[0].AsEnumerable().Where(a => a.Field<int>("CultureID").ToString() == (cultureID ?? "1")).Select(a => a.Field<object>("ERPCultureID").ToString());
                // The data language falls back to "en_US" when none is passed, so the lookup below
                // always has a value to match.
                string ERPDataLang = "";
                if (!String.IsNullOrEmpty(DataLang))
                {
                    ERPDataLang = DataLang;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                
                // Deferred like sysCultureID; it runs when FirstOrDefault is called on it while
                // the request is filled.
                var erpCultureIDFin = ds.Tables[0].AsEnumerable().Where(a => a.Field<string>("ERPDataLang").ToString() == ERPDataLang).Select(a => a.Field<object>("ERPCultureID").ToString());
                #endregion
                ServiceOrderCreationReleaseRequest request = new ServiceOrderCreationReleaseRequest();
                request.Action = serviceOrder.OrderCreationAction.ToString(); 
                request.CompanyNo = company;
                request.Source = ServiceOrderManager.sourceApp;
                request.Language = cultureID;
                request.ApplicationUser = employeeNo;
                // If no culture row matches, FirstOrDefault yields null and ToString throws; the
                // catch block logs that and rethrows.
                request.DataLanguage = erpCultureIDFin.FirstOrDefault().ToString();
                request.SysLanguage = sysCultureID.FirstOrDefault().ToString();

                ServiceOrderCreationReleaseRequestHeaderDetails headerDetails = new ServiceOrderCreationReleaseRequestHeaderDetails();
                headerDetails.OrderNo = serviceOrder.ServiceOrderNo;
                headerDetails.ServiceCentre = serviceOrder.ServiceCenter;
                // Sends "0" when eScheduler assignment is enabled and "1" otherwise.
                headerDetails.AssignSegmentFromErp = ApplicationParameters.Instance.AppConfigs.eSchedulerAssignment ? "0" : "1";
                headerDetails.Technician = employeeNo;

                ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails segDetails = new ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails();
                // A new order has no segment yet, so OrderCreateRelease sends an empty segment
                // number; every other action sends the caller's segment.
                segDetails.SegmentNo = (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.OrderCreateRelease) ? String.Empty : serviceOrder.ServiceOrderSegmentNo);
                segDetails.Technician = employeeNo;

                // For OrderCreateRelease the header gets a new, empty segment object, so the
                // technician set on segDetails is not sent for that action.
                if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.OrderCreateRelease)) // Create and Release Order Header Only
                {
                    headerDetails.SegmentDetails = new ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails();
                }
                else
                {
                    headerDetails.SegmentDetails = segDetails;
                }

                request.HeaderDetails = headerDetails;

                string xmlRequest = RestClient.ToXML(request);


                RestClient client = new IDMManager.Helper.RestClient(serviceOrderCreationReleaseUrl, IDMManager.Helper.HttpVerb.POST, xmlRequest);
                // This setting is process-wide, so every later connection in the application also
                // uses TLS 1.2 from this point on.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                string serviceOrderCreationReleaseResponse = client.MakeRequest();


                // A reply made only of whitespace counts as no reply.
                if (serviceOrderCreationReleaseResponse.Trim() == "")
                {
                    throw new Exception("NORESPONSERECEIVED");
                }

                // The check is a plain, case-sensitive substring test on the raw reply text, so
                // the word anywhere in it leads to GenericBDEError.
                if (serviceOrderCreationReleaseResponse.Contains("Exception"))
                {
                    throw new Exception("GenericBDEError");
                }

                response = (ServiceOrderCreationReleaseResponse)RestClient.XMLToObject(serviceOrderCreationReleaseResponse, new ServiceOrderCreationReleaseResponse());
                // The same XML text is parsed again, this time as an array of information areas,
                // alongside the full response object.
                infoArray = (ServiceOrderCreationReleaseResponseInformationArea[])RestClient.XMLToObject(serviceOrderCreationReleaseResponse, new ServiceOrderCreationReleaseResponseInformationArea());

                if (infoArray != null && infoArray.Length != 0)
                {
                    // Message entries with an empty text are dropped; the rest become "type: text"
                    // joined by "|", for example a Warning "A" and an Info "B" give "Warning:
                    // A|Info: B".
                    infoMessages = string.Join("|", infoArray.Where(info => info.messageText != string.Empty).Select(info => info.messageType + ": " + info.messageText.Replace("'", "'")).ToArray());

                    // Select is lazy, so ToArray is what actually runs the assignment to the
                    // InformationMessages entry.
                    SOSKeyValuePair.Where(kv => kv.Key.Equals("InformationMessages")).Select(kv => { kv.Value = infoMessages; return kv; }).ToArray();
                }

                if (response != null && response.InformationArea != null && response.InformationArea.Length != 0)
                {
                    // The response's own messages are appended directly, with no "|" between the
                    // two groups, so "W: A" followed by "I: B" becomes "W: AI: B".
                    infoMessages += string.Join("|", response.InformationArea.Where(info => info.messageText != string.Empty).Select(info => info.messageType + ": " + info.messageText).ToArray());

                    SOSKeyValuePair.Where(kv => kv.Key.Equals("InformationMessages")).Select(kv => { kv.Value = infoMessages; return kv; }).ToArray();
                }

                // Success needs both the header and the first segment to report "Success"; an
                // empty SegmentDetails makes First throw, which is caught, logged and rethrown.
                if (response != null && response.HeaderDetails != null && response.HeaderDetails.Status == "Success" && response.SegmentDetails != null && response.SegmentDetails.First().Status == "Success")
                {
                    order = new ServiceOrder();
                    order.CustomerCode = response.HeaderDetails.Customer;
                    order.JobGroup = response.HeaderDetails.JobGroup;
                    order.ModelNo = response.HeaderDetails.ModelCode;
                    order.ManufacturerCode = response.HeaderDetails.Manufacturer;
                    order.ServiceOrderNo = response.HeaderDetails.OrderNo;
                    order.ServiceCenter = response.HeaderDetails.ServiceCentre;
                    order.WorksiteAddress = new Address() { AddressCode = response.HeaderDetails.WorkSiteAddress };
                    // Segment "0" is left out of the list, so segments "0", "2" and "3" give "2,
                    // 3".
                    segmentNoS = string.Join(", ", response.SegmentDetails.Where(seg => seg.SegmentNo != "0").Select(seg => seg.SegmentNo));
                    order.ServiceOrderSegmentNo = segmentNoS;
                    order.AllSoSegmentNo = segmentNoS;


                    if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.OrderCreateRelease))
                    {
                        // The status begins with the localized header text and a "|", and the
                        // display message is added to it afterwards.
                        strStatus = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOCREATE").ResourceValue + "|";
                        
                        // The localized template gets the order number as argument 0 and the
                        // segment list as argument 1.
                        strMsgDisplay = string.Format(cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_ORDERCREATEREL").ResourceValue, order.ServiceOrderNo, segmentNoS);
                        // Only the keys listed below are overwritten; any other entries keep the
                        // values set by InitializeSOSKeyValuePair or the information messages
                        // above.
                        foreach (KeyValuePair row in SOSKeyValuePair)
                        {
                            switch (row.Key)
                            {
                                case "OrderCreationAction":
                                    row.Value = OrderCreationAction.OrderCreateRelease.ToString();
                                    break;
                                case "OrderCreationStatus":
                                    row.Value = "Success";
                                    break;
                                case "MessageHeader":
                                    row.Value = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOCREATE").ResourceValue;
                                    break;
                                case "MessageDisplay":
                                    row.Value = strMsgDisplay;
                                    break;
                                case "ServiceOrderNo":
                                    row.Value = response.HeaderDetails.OrderNo;
                                    break;
                                case "ServiceSegmentNo":
                                    row.Value = segmentNoS;
                                    break;
                                case "RedirectTo":
                                    row.Value = "AllOrders";
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // This branch covers every action other than OrderCreateRelease, and each
                        // of them is reported as OrderCreateSOS in the results.
                        strStatus = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOSCREATE").ResourceValue + "|";
                        strMsgDisplay = string.Format(cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SEGCREATEREL").ResourceValue, order.ServiceOrderNo, segmentNoS);

                        foreach (KeyValuePair row in SOSKeyValuePair)
                        {
                            switch (row.Key)
                            {
                                case "OrderCreationAction":
                                    row.Value = OrderCreationAction.OrderCreateSOS.ToString();
                                    break;
                                case "OrderCreationStatus":
                                    row.Value = "Success";
                                    break;
                                case "MessageHeader":
                                    row.Value = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOCREATE").ResourceValue;
                                    break;
                                case "MessageDisplay":
                                    row.Value = strMsgDisplay;
                                    break;
                                case "ServiceOrderNo":
                                    row.Value = response.HeaderDetails.OrderNo;
                                    break;
                                case "ServiceSegmentNo":
                                    row.Value = segmentNoS;
                                    break;
                                case "RedirectTo":
                                    row.Value = "AllOrders";
                                    break;
                            }
                        }

                    }

                    // Combines the status text and display message into one value, for example
                    // header text + "|" + formatted message.
                    order.Status = strStatus + strMsgDisplay;
                }
                else
                {
                    // If Creation AND Release: Header will be successful only in this part
                    if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.OrderCreateRelease) || serviceOrder.OrderCreationAction.Equals(OrderCreationAction.SegmentCreateRelease))
                    {
                        if (response != null && response.HeaderDetails != null && response.HeaderDetails.Status == "Failure")
                        {
                            // The text before "^" is a code and the rest is the generic ERP error
                            // text followed by the header's own error message.
                            throw new Exception("HEADERRELEASEFAILED^" + strERPError + response.HeaderDetails.ErrorMessage);
                        }
                        if (response != null && response.SegmentDetails != null && response.SegmentDetails.Any() && response.SegmentDetails.First().Status == "Failure")
                        {
                            // Each segment's error is written as "segment: error" and the entries
                            // are joined by "|".
                            throw new Exception("SEGMENTRELEASEFAILED^" + cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_OPERATIONFAIL").ResourceValue + string.Join("|", response.SegmentDetails.Select(seg => seg.SegmentNo + ": " + seg.ErrorMessage)));
                        }
                    }

                    // For the SOS actions, a failed header or first segment throws; a null
                    // SegmentDetails throws nothing here.
                    if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.OrderCreateSOS) || serviceOrder.OrderCreationAction.Equals(OrderCreationAction.SegmentCreateSOS))
                    {
                        if (response != null && response.SegmentDetails != null)
                        {
                            if ((response.HeaderDetails != null && response.HeaderDetails.Status == "Failure") || response.SegmentDetails.First().Status == "Failure")
                            {
                                string segErrorMessage = string.Empty;
                                segErrorMessage = string.Join("|", response.SegmentDetails.Select(seg => seg.SegmentNo + ": " + seg.ErrorMessage));
                                throw new Exception("SEGMENTRELEASEFAILED^" + cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_OPERATIONFAIL").ResourceValue + segErrorMessage);
                            }
                        }
                    }
                }

                // When no failure condition above matches, the method reaches this point and
                // returns entries whose status fields this call did not set.
                if (traceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            #region Exception Control
            catch (Exception ex)
            {
                // msgParam is empty when tracing was off or the error came before it was built, so
                // it is rebuilt to keep parameters in every exception log entry.
                if (msgParam == string.Empty)
                {
                    msgParam = "Parameters - Company:" + company + Environment.NewLine +
                               "Action:" + serviceOrder.OrderCreationAction + Environment.NewLine +
                               "SO Number: " + serviceOrder.ServiceOrderNo + Environment.NewLine +
                               "Segment: " + serviceOrder.ServiceOrderSegmentNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgParam, "",
                    ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

            #endregion
            // Returns the class-level collection itself rather than a copy made here.
            return SOSKeyValuePair;
        }         
        #endregion
    }
    #endregion
}
