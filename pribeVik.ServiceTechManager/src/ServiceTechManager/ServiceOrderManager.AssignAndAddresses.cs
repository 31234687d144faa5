/*
 * Static service order operations, each following the same shape: optional trace logging at the
 * start, the work itself, an end log, and a catch block that logs the parameters and exception
 * before rethrowing. ReleaseOrderSegment builds an XML create/release request, posts it to the ERP
 * integrator over REST, and maps the XML reply either to a ServiceOrder carrying a localized
 * status or to an exception whose message is a code. AssignServiceOrderSegment looks up the
 * technician's device, assigns segments through one of two DAL paths, and turns the DAL's status
 * array into named key/value entries for the caller. The remaining methods pass address and config
 * lookups through to data access classes. ReleaseOrderSegment and AssignServiceOrderSegment both
 * overwrite the class-level cultureInfo (and, for release, strERPError) before reading messages
 * from them, so every call in the process shares that state.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Collections.Generic;

using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Common.Core;
using pribeVik.Common;
using pribeVik.Logging;
using DataContracts.ServiceManager;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Settings;
using System.Xml.Serialization;
using AForge.Imaging.Filters;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings.DataContracts;
using pribeVik.IDMManager.Helper;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        #region Release SO
        /// <summary>
        /// This method will be used to release SOS
        /// </summary>
        /// <param name="employeeNo">employeeNo</param>
        /// <param name="company">company</param>
        /// <param name="cultureID">cultureID</param>
        /// <param name="serviceOrder">serviceOrder</param>
        /// <returns>Output of release integration flow(status,sosno,sosseg)</returns>
        public static pribeVik.ServiceTechManager.DataContracts.ServiceOrder ReleaseOrderSegment(string employeeNo, string company, string cultureID, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder)
        {
            // Starts as an empty ServiceOrder and is returned unchanged when the reply is neither
            // a full success nor one of the failures that throw, so callers get an object without
            // an order number rather than null.
            pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrderDc = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
            string status = string.Empty;
            string statusDesc = string.Empty;
            string activity = className + ".ReleaseOrderSegment";
            string logDetails = string.Empty;
            ServiceOrderCreationReleaseRequestHeaderDetails headerDetails;
            ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails segmentDetails;

            try
            {
                // logDetails is filled only when tracing is enabled for this employee; the catch
                // block rebuilds it when it is still empty, so exception logs always carry the
                // parameters.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    logDetails = "Parameters - Company:" + company + Environment.NewLine +
                                "Action:" + serviceOrder.OrderCreationAction.ToString() + Environment.NewLine +
                                "SO Number: " + serviceOrder.ServiceOrderNo + Environment.NewLine +
                                "Segment: " + serviceOrder.ServiceOrderSegmentNo;

                    LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_START, logDetails);
                }

                // Endpoint is integrator base address + interface ID + "?Company=" + company, with
                // company appended as given.
                string bdeURI = ApplicationParameters.Instance.AppConfigs.ERPIntegratorService + ApplicationParameters.Instance.AppConfigs.ESTInterfaceID + "?Company=" + company;

                // A null cultureID falls back to culture 1; a non-numeric value makes
                // Convert.ToInt32 throw, which lands in the catch block. Only resources whose key
                // contains "SOSMSG_" are kept for the lookups below.
                cultureInfo = GetCultureSpecMsg(Convert.ToInt32(cultureID ?? "1")).Where(x => x.ResourceKey.Contains("SOSMSG_")).ToArray();

                // ResourceValue is read straight from the FirstOrDefault result, so
                // SOSMSG_PROCESSFAIL must exist among the filtered messages; the text is later
                // prefixed to header failure messages.
                strERPError = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_PROCESSFAIL").ResourceValue;

                ServiceOrderCreationReleaseRequest serviceOrderCreationReleaseRequest = new ServiceOrderCreationReleaseRequest();

                // The enum name becomes the action string sent to the ERP, e.g. COMPLETE or
                // RELEASE.
                serviceOrderCreationReleaseRequest.Action = serviceOrder.OrderCreationAction.ToString();

                serviceOrderCreationReleaseRequest.CompanyNo = company;

                serviceOrderCreationReleaseRequest.Source = sourceApp;

                serviceOrderCreationReleaseRequest.Language = cultureID;

                serviceOrderCreationReleaseRequest.ApplicationUser = employeeNo;

                headerDetails = new ServiceOrderCreationReleaseRequestHeaderDetails();

                headerDetails.OrderNo = serviceOrder.ServiceOrderNo;

                headerDetails.ServiceCentre = serviceOrder.ServiceCenter;

                segmentDetails = new ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails();

                // For COMPLETE the segment number is blanked, because the whole order is processed
                // rather than one segment.
                segmentDetails.SegmentNo = ((serviceOrder.OrderCreationAction == OrderCreationAction.COMPLETE) ? string.Empty : serviceOrder.ServiceOrderSegmentNo);

                // COMPLETE sends an empty SegmentDetails object, while other actions send the one
                // holding the segment number; e.g. RELEASE with segment "3" sends SegmentNo "3",
                // COMPLETE sends a fresh object with no values set.
                headerDetails.SegmentDetails = ((serviceOrder.OrderCreationAction != OrderCreationAction.COMPLETE) ? segmentDetails : new ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails());

                serviceOrderCreationReleaseRequest.HeaderDetails = headerDetails;

                // The request object is serialized to XML, and that XML is the POST body.
                string serviceOrderCreationReleaseRequestXML = RestClient.ToXML(serviceOrderCreationReleaseRequest);

                RestClient restClient = new RestClient(bdeURI, HttpVerb.POST, serviceOrderCreationReleaseRequestXML, string.Empty, false);
                // Sets TLS 1.2 process-wide on ServicePointManager before MakeRequest opens the
                // connection; every later connection in the process uses this setting as well.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                string xmlData = restClient.MakeRequest();

                // An empty or whitespace-only reply throws with the code NORESPONSERECEIVED as the
                // message; the catch block logs it and rethrows it to the caller.
                if (xmlData.Trim() == "")
                {
                    throw new Exception("NORESPONSERECEIVED");
                }

                // Any reply containing the text "Exception" anywhere is treated as an integrator
                // error, before deserialization is attempted.
                if (xmlData.Contains("Exception"))
                {
                    throw new Exception("GenericBDEError");
                }

                // XMLToObject is given a fresh instance of the response type as its target, and
                // its result is cast to that type.
                ServiceOrderCreationReleaseResponse serviceOrderCreationReleaseResponse = (ServiceOrderCreationReleaseResponse)RestClient.XMLToObject(xmlData, new ServiceOrderCreationReleaseResponse());

                // Success needs header Status "Success" and the first segment's Status "Success";
                // First() throws on an empty SegmentDetails array, which also ends in the catch
                // block.
                if (serviceOrderCreationReleaseResponse != null && serviceOrderCreationReleaseResponse.HeaderDetails != null && serviceOrderCreationReleaseResponse.HeaderDetails.Status == "Success" &&
                    serviceOrderCreationReleaseResponse.SegmentDetails != null && serviceOrderCreationReleaseResponse.SegmentDetails.First().Status == "Success")
                {
                    // success scenario

                    serviceOrderDc = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();

                    // Header fields from the reply are copied onto the returned order, so the
                    // caller sees the ERP's values rather than the ones it sent.
                    serviceOrderDc.CustomerCode = serviceOrderCreationReleaseResponse.HeaderDetails.Customer;

                    serviceOrderDc.JobGroup = serviceOrderCreationReleaseResponse.HeaderDetails.JobGroup;

                    serviceOrderDc.ModelNo = serviceOrderCreationReleaseResponse.HeaderDetails.ModelCode;

                    serviceOrderDc.ManufacturerCode = serviceOrderCreationReleaseResponse.HeaderDetails.Manufacturer;

                    serviceOrderDc.ServiceOrderNo = serviceOrderCreationReleaseResponse.HeaderDetails.OrderNo;

                    serviceOrderDc.ServiceCenter = serviceOrderCreationReleaseResponse.HeaderDetails.ServiceCentre;

                    pribeVik.ServiceTechManager.DataContracts.Address address = new pribeVik.ServiceTechManager.DataContracts.Address();

                    // Only the worksite address code is known from the reply; the other Address
                    // fields are left unset.
                    address.AddressCode = serviceOrderCreationReleaseResponse.HeaderDetails.WorkSiteAddress;

                    serviceOrderDc.WorksiteAddress = address;

                    string newSegmentOutputList = string.Empty;

                    // Segment "0" is excluded and the rest are joined with ", "; e.g. segments
                    // "0", "2", "3" give "2, 3".
                    newSegmentOutputList = string.Join(", ", serviceOrderCreationReleaseResponse.SegmentDetails.Where((ServiceOrderCreationReleaseResponseSegment seg) => seg.SegmentNo != "0").Select((ServiceOrderCreationReleaseResponseSegment seg) => seg.SegmentNo));

                    serviceOrderDc.ServiceOrderSegmentNo = newSegmentOutputList;

                    // COMPLETE reports order creation formatted with the order number; other
                    // actions report segment creation formatted with both the order number and the
                    // segment list.
                    if (serviceOrder.OrderCreationAction == OrderCreationAction.COMPLETE)
                    {
                        statusDesc = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOCREATE").ResourceValue + "|";

                        status = string.Format(cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_ORDERCREATEREL").ResourceValue, serviceOrderDc.ServiceOrderNo);
                    }
                    else
                    {
                        statusDesc = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOSCREATE").ResourceValue + "|";

                        status = string.Format(cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SERVICEORDERSEGCREATE").ResourceValue, serviceOrderDc.ServiceOrderNo, newSegmentOutputList);
                    }

                    // Status is "heading|text", so callers can split on the first '|' to get the
                    // heading and the message apart.
                    serviceOrderDc.Status = statusDesc + status;
                }
                else
                {
                    if (serviceOrderCreationReleaseResponse != null)
                    {
                        // Only COMPLETE reacts to a header failure; the message is the code
                        // HEADERRELEASEFAILED, a '^', then the localized prefix and the ERP error
                        // text.
                        if (serviceOrder.OrderCreationAction == OrderCreationAction.COMPLETE && serviceOrderCreationReleaseResponse.HeaderDetails != null && serviceOrderCreationReleaseResponse.HeaderDetails.Status == "Failure")
                        {
                            throw new Exception("HEADERRELEASEFAILED^" + strERPError + serviceOrderCreationReleaseResponse.HeaderDetails.ErrorMessage);
                        }
                    }

                    if (serviceOrderCreationReleaseResponse != null)
                    {
                        // Only RELEASE reacts to a segment failure, judged by the first segment;
                        // unlike the success path, the list here includes every segment number,
                        // "0" included.
                        if (serviceOrder.OrderCreationAction == OrderCreationAction.RELEASE && serviceOrderCreationReleaseResponse.SegmentDetails != null && serviceOrderCreationReleaseResponse.SegmentDetails.First().Status == "Failure")
                        {
                            string errorSegments = string.Empty;

                            errorSegments = string.Join(", ", serviceOrderCreationReleaseResponse.SegmentDetails.Select((ServiceOrderCreationReleaseResponseSegment seg) => seg.SegmentNo));

                            throw new Exception("SEGMENTRELEASEFAILED^" + cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_OPERATIONFAIL").ResourceValue + errorSegments);
                        }
                    }

                    if (serviceOrderCreationReleaseResponse != null && serviceOrderCreationReleaseResponse.InformationArea != null && serviceOrderCreationReleaseResponse.InformationArea.Length > 0)
                    {
                        string infoRes = string.Join("|", serviceOrderCreationReleaseResponse.InformationArea.Where(info => info.messageText != string.Empty).Select(info => info.messageType + ": " + info.messageText));
                    }
                }

                // Reached both on success and when the reply fails without matching either failure
                // check above.
                return serviceOrderDc;
            }
            catch (Exception exp)
            {
                // Rebuilt here because the trace branch may have been skipped; serviceOrder must
                // be non-null, or this line throws inside the catch block.
                if (logDetails == string.Empty)
                {
                    logDetails = "Parameters - Company:" + company + Environment.NewLine +
                                    "Action:" + serviceOrder.OrderCreationAction.ToString() + Environment.NewLine +
                                    "SO Number: " + serviceOrder.ServiceOrderNo + Environment.NewLine +
                                    "Segment: " + serviceOrder.ServiceOrderSegmentNo;
                }

                LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_EXCEPTION, logDetails, string.Empty, exp.Message, exp.StackTrace);
                // Plain throw keeps the original stack trace for the caller.
                throw;
            }
        }
        #endregion

        #region AssignServiceOrderSegment
        /// <summary>
        /// Assign service order segment to technician
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="serviceOrder"></param>
        /// <returns></returns>
        public static KeyValuePair[] AssignServiceOrderSegment(Employee employee, pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder, bool isIntegrateWithePriroRia,
                                                              string clientId, string tenantCode, string clientSecretKey, bool sendNotification, bool isStandardAlloc, string ePriroRiaBaseURL)
        {
            // Every log entry from this method is tagged with this activity name.
            string activity = className + ".AssignServiceOrderSegment";
            string deviceType = string.Empty, deviceToken = string.Empty;
            string msgHeader = string.Empty, msgDisplay = string.Empty;
            KeyValuePair[] arrStatus = null;
            List<KeyValuePair> lstStatus = new List<KeyValuePair>();
            string logDetails = string.Empty;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    logDetails = "Parameters - Company:" + employee.Company + Environment.NewLine +
                                "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                "SO:" + serviceOrder.ServiceOrderNo + Environment.NewLine +
                                "Segment(s):" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                "Technician:" + employee.EmployeeNo + Environment.NewLine +
                                "isIntegrateWithePriroRia:" + isIntegrateWithePriroRia.ToString();

                    LogUtility.AddLogDetails(employee.EmployeeNo, activity, LoggingConstants.MSG_METHOD_START, logDetails);
                }

                //Get Device Type
                CommunicationManager cManager = new CommunicationManager();
                // The technician's registered device is looked up by employee number; the result
                // feeds the DAL call below.
                Hashtable resultHash = cManager.GetDeviceId(employee.EmployeeNo);

                // A CultureID of 0 falls back to culture 1, and only "SOSMSG_" resources are kept.
                cultureInfo = GetCultureSpecMsg((employee.CultureID != 0 ? employee.CultureID : 1)).Where(x => x.ResourceKey.Contains("SOSMSG_")).ToArray();

                // Both keys must be present; otherwise deviceType and deviceToken stay empty
                // strings and are passed to the DAL that way.
                if (resultHash != null && resultHash.Contains("DeviceToken") && resultHash.Contains("DeviceType"))
                {
                    deviceType = resultHash["DeviceType"].ToString();
                    deviceToken = resultHash["DeviceToken"].ToString();
                }

                ServiceOrderDAL objSOSManager = new ServiceOrderDAL();

                // The ePriroRia path takes the source application name from AppSettings and
                // also passes the client credentials and notification flags. The other path reads
                // the source application name from ApplicationParameters.
                if(isIntegrateWithePriroRia)
                {
                    // AppSettings["BDESourceApp"] must be configured, since ToString() is called
                    // on it directly. Both paths send AllSoSegmentNo to the DAL, while the
                    // messages below use ServiceOrderSegmentNo.
                    arrStatus = objSOSManager.AssignServiceOrderSegmentePriroRia(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone,
                           serviceOrder.ServiceOrderNo, serviceOrder.AllSoSegmentNo, ConfigurationManager.AppSettings["BDESourceApp"].ToString(), deviceType, deviceToken, employee.ERPDataLang,clientId,tenantCode, clientSecretKey, sendNotification, isStandardAlloc, ePriroRiaBaseURL);
                }
                else
                {
                    arrStatus = objSOSManager.AssignServiceOrderSegment(employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone,
                             serviceOrder.ServiceOrderNo, serviceOrder.AllSoSegmentNo, ApplicationParameters.Instance.AppConfigs.BDESourceApp.ToString(), deviceType, deviceToken, employee.ERPDataLang);
                }

                // A null or empty DAL result adds no entries, so the method returns an empty
                // array.
                if (arrStatus != null && arrStatus.Length > 0)
                {
                    // The DAL's first entry holds the overall status; it is compared
                    // case-insensitively with "success", and any other value takes the failure
                    // messages.
                    if (arrStatus[0].Value.ToLower() == "success")
                    {
                        // Message templates are formatted with the order number as {0} and the
                        // segment number as {1}.
                        msgDisplay = String.Format(cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOSASSIGNSUCCESS").ResourceValue, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo);
                        msgHeader = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_ORDERASSIGNMSG").ResourceValue;
                    }
                    else
                    {
                        msgDisplay = String.Format(cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOSASSIGNFAIL").ResourceValue, serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo);
                        msgHeader = cultureInfo.FirstOrDefault(x => x.ResourceKey == "SOSMSG_SOSASSIGNFAILMSG").ResourceValue;
                    }

                    // The DAL's own entries are kept first and in order, with the named entries
                    // below appended after them.
                    lstStatus = arrStatus.ToList();

                    lstStatus.Add(new KeyValuePair() { Key = "OrderCreationAction", Value = serviceOrder.OrderCreationAction.ToString() });
                    // Repeats the DAL's status value unchanged, including its original casing.
                    lstStatus.Add(new KeyValuePair() { Key = "OrderCreationStatus", Value = arrStatus[0].Value });
                    lstStatus.Add(new KeyValuePair() { Key = "MessageHeader", Value = msgHeader });
                    lstStatus.Add(new KeyValuePair() { Key = "MessageDisplay", Value = msgDisplay });
                    lstStatus.Add(new KeyValuePair() { Key = "ServiceOrderNo", Value = serviceOrder.ServiceOrderNo });
                    lstStatus.Add(new KeyValuePair() { Key = "ServiceSegmentNo", Value = serviceOrder.ServiceOrderSegmentNo });
                    // Success sends the UI to AssignedOrders; any other status sends it to
                    // Release/AssignOrders.
                    lstStatus.Add(new KeyValuePair() { Key = "RedirectTo", Value = (arrStatus[0].Value.ToLower() == "success" ? "AssignedOrders" : "Release/AssignOrders") });

                    if (arrStatus[0].Value.ToLower() == "success")
                    {
                        // On success the DAL's entries at positions 3 to 6 hold the assignment and
                        // first-segment dates, so the array must have at least seven entries.
                        lstStatus.Add(new KeyValuePair() { Key = "AssignmentStartDate", Value = arrStatus[3].Value });
                        lstStatus.Add(new KeyValuePair() { Key = "AssignmentEndDate", Value = arrStatus[4].Value });
                        lstStatus.Add(new KeyValuePair() { Key = "FirstSegStartDate", Value = arrStatus[5].Value });
                        lstStatus.Add(new KeyValuePair() { Key = "FirstSegEndDate", Value = arrStatus[6].Value });
                    }
                    else
                    {
                        // The four date keys are added as empty strings on failure, so callers
                        // always find them.
                        lstStatus.Add(new KeyValuePair() { Key = "AssignmentStartDate", Value = string.Empty });
                        lstStatus.Add(new KeyValuePair() { Key = "AssignmentEndDate", Value = string.Empty });
                        lstStatus.Add(new KeyValuePair() { Key = "FirstSegStartDate", Value = string.Empty });
                        lstStatus.Add(new KeyValuePair() { Key = "FirstSegEndDate", Value = string.Empty });
                    }
                    // This check tests for "failure", not for success: a status of "failure"
                    // records the segment as Released, and any other value, e.g. "partial",
                    // records it as Assigned even though the messages above used the failure
                    // texts.
                    if (arrStatus[0].Value.ToLower() == "failure")
                    {
                        LogSOCreationStatus(serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo, employee.Company, serviceOrder.ServiceCenter, employee.EmployeeNo,
                                                                                                         OrderCreationAction.ASSIGN.ToString(), "Released");
                    }
                    else
                    {
                        LogSOCreationStatus(serviceOrder.ServiceOrderNo, serviceOrder.ServiceOrderSegmentNo, employee.Company, serviceOrder.ServiceCenter, employee.EmployeeNo,
                                                                                                        OrderCreationAction.ASSIGN.ToString(), "Assigned");
                    }
                }

                // The end entry is written only when no exception occurred.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, activity, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception exp)
            {
                // Built here when tracing was off, so the exception log still lists the
                // parameters; this variant omits the integration flag.
                if (logDetails == string.Empty)
                {
                    logDetails = "Parameters - Company:" + employee.Company + Environment.NewLine +
                                 "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine +
                                 "SO:" + serviceOrder.ServiceOrderNo + Environment.NewLine +
                                 "Segment(s):" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine +
                                 "Technician:" + employee.EmployeeNo;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, activity, LoggingConstants.MSG_METHOD_EXCEPTION, logDetails, string.Empty, exp.Message, exp.StackTrace);
                // The exception's message and stack trace are written to the log above before it
                // is rethrown.
                throw exp;
            }
            // Holds either the DAL entries plus the appended keys, or nothing when the DAL
            // returned no status.
            return lstStatus.ToArray();
        }
        #endregion

        #region AddNewAddress
        /// <summary>
        /// To Create a new address for Business Partner
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="address">address</param>
        public static Address AddNewAddress(Employee employee, Address address)
        {
            // Every log entry from this method is tagged with this activity name.
            string activity = className + ".AddNewAddress";
            string logDetails = string.Empty;
            Address addressNew = null;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    logDetails = "Parameters - Company:" + employee.EmployeeNo + Environment.NewLine +
                                  "BusinessPartnerID:" + address.BusinessPartnerID + Environment.NewLine +
                                  "Name:" + address.Name + Environment.NewLine +
                                  "AddressLine:" + address.AddressLine;

                    LogUtility.AddLogDetails(employee.EmployeeNo, activity, LoggingConstants.MSG_METHOD_START, logDetails);
                }

                ServiceOrderDAL objSOSManager = new ServiceOrderDAL();
                // The DAL creates the address for the given employee and returns the Address it
                // produced; this method passes it through unchanged.
                addressNew = objSOSManager.AddNewAddress(employee.EmployeeNo, address);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, activity, LoggingConstants.MSG_METHOD_END);
                }

                // May be whatever the DAL returned, including null; this method does not check it.
                return addressNew;
            }
            catch (Exception exp)
            {
                // Fills logDetails when the trace branch was skipped, so the exception entry still
                // has the address fields.
                if (logDetails == string.Empty)
                {
                    logDetails = "Parameters - Company:" + employee.EmployeeNo + Environment.NewLine +
                                    "BusinessPartnerID:" + address.BusinessPartnerID + Environment.NewLine +
                                    "Name:" + address.Name + Environment.NewLine +
                                    "AddressLine:" + address.AddressLine;
                }

                LogUtility.AddLogDetails(employee.EmployeeNo, activity, LoggingConstants.MSG_METHOD_EXCEPTION, logDetails, string.Empty, exp.Message, exp.StackTrace);
                // Rethrows with the original stack trace after logging.
                throw;
            }
        }
        #endregion

        #region GetSODefaultParameters
        /// <summary>
        /// Get Default Parameters of Service Order from Config 
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="company"></param>
        /// <param name="serviceCenter"></param>
        /// <returns></returns>
        public static SODefaultParameters GetSODefaultParameters(string employeeNo, string company, string serviceCenter, string DataLanguage)
        {
            string activity = className + ".GetSODefaultParameters";
            string logDetails = string.Empty;
            // Created before the lookup so that, when no config row exists, the caller gets an
            // object with all defaults instead of null.
            SODefaultParameters soDefParameters = new SODefaultParameters();

            try
            {

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    logDetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                  "company:" + company + Environment.NewLine +
                                  "serviceCenter:" + serviceCenter;

                    LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_START, logDetails);
                }

                pribeVik.SettingsDAL.SettingsDALClass settingsDAL = new pribeVik.SettingsDAL.SettingsDALClass();
                // Config settings are read per company and data language.
                DataSet dsConfigSettings = settingsDAL.GetConfigSettings(company, DataLanguage);

                // Only the first row of the first table is read; with no table or no rows, every
                // field keeps its default.
                if (dsConfigSettings != null && dsConfigSettings.Tables.Count > 0 && dsConfigSettings.Tables[0].Rows.Count > 0)
                {
                    // Each SO_ column is read with ToString(), so a DBNull value becomes an empty
                    // string.
                    soDefParameters.ActivityGroup = dsConfigSettings.Tables[0].Rows[0]["SO_ActivityGroup"].ToString();
                    soDefParameters.JobCode = dsConfigSettings.Tables[0].Rows[0]["SO_JobCode"].ToString();
                    soDefParameters.JobCodeUniqueID = dsConfigSettings.Tables[0].Rows[0]["SO_JobCodeUniqueID"].ToString();
                    soDefParameters.Manufacturer = dsConfigSettings.Tables[0].Rows[0]["SO_Manufacturer"].ToString();
                    soDefParameters.Model = dsConfigSettings.Tables[0].Rows[0]["SO_Model"].ToString();

                    soDefParameters.ServiceType = dsConfigSettings.Tables[0].Rows[0]["SO_ServiceType"].ToString();

                    soDefParameters.ServiceTypeDesc = dsConfigSettings.Tables[0].Rows[0]["SO_ServiceTypeDesc"].ToString();


                    // The service center's address is used as the default worksite, and it is
                    // fetched only when a config row exists.
                    pribeVik.Settings.DataContracts.ServiceCenterParameters scParams = pribeVik.Common.ServiceSettingsManager.GetServiceCenterParameteres(company, serviceCenter, DataLanguage);
                    soDefParameters.WorksiteAddress = scParams.ServiceCenterAddress;
                    // AutoReleaseON is true only when SO_AutoReleaseON converts to exactly 1; e.g.
                    // 0 or 2 give false.
                    soDefParameters.AutoReleaseON = Convert.ToBoolean((Convert.ToInt32(dsConfigSettings.Tables[0].Rows[0]["SO_AutoReleaseON"]) == 1) ? 1 : 0);
                }

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_END);
                }

                // Returns the filled object, or the defaults when no config row exists.
                return soDefParameters;
            }
            catch (Exception exp)
            {
                // Fills logDetails when the trace branch was skipped, so the exception entry still
                // lists employee, company and service center.
                if (logDetails == string.Empty)
                {
                    logDetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                 "company:" + company + Environment.NewLine +
                                 "serviceCenter:" + serviceCenter;
                }

                LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_EXCEPTION, logDetails, string.Empty, exp.Message, exp.StackTrace);
                throw;
            }
        }
        #endregion

        #region GetBusinessPartnerAddress
        /// <summary>
        /// GetBusiness Partner Address
        /// </summary>
        /// <param name="businessPartnerID"></param>
        /// <param name="bpType"></param>
        /// <returns></returns>
        public static Address[] GetBusinessPartnerAddress(string employeeNo, string businessPartnerID, int bpType, string company, string searchText, int isLookup, string DataLanguage)
        {
            // Every log entry from this method is tagged with this activity name.
            string activity = className + ".GetBusinessPartnerAddress";
            string logDetails = string.Empty;
            Address[] arrAddress = null;

            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    logDetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                 "businessPartnerID:" + businessPartnerID + Environment.NewLine +
                                 "bpType:" + bpType.ToString() + Environment.NewLine +
                                 "company:" + company + Environment.NewLine +
                                 "searchText:" + searchText;

                    LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_START, logDetails);
                }

                ServiceOrderDAL objSOSManager = new ServiceOrderDAL();
                // All filters, including isLookup and DataLanguage, go unchanged to the DAL;
                // isLookup and DataLanguage are not part of the logged parameters.
                arrAddress = objSOSManager.GetBusinessPartnerAddress(employeeNo, businessPartnerID, bpType, company, searchText, isLookup, DataLanguage);

                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // The end entry is written only when the DAL call completes without throwing.
                    LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exp)
            {
                // Fills logDetails when the trace branch was skipped, so the exception entry still
                // has the search parameters.
                if (logDetails == string.Empty)
                {
                    logDetails = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                 "businessPartnerID:" + businessPartnerID + Environment.NewLine +
                                 "bpType:" + bpType.ToString() + Environment.NewLine +
                                 "company:" + company + Environment.NewLine +
                                 "searchText:" + searchText;
                }

                LogUtility.AddLogDetails(employeeNo, activity, LoggingConstants.MSG_METHOD_EXCEPTION, logDetails, string.Empty, exp.Message, exp.StackTrace);
                throw;
            }

            // Returns the DAL's array as given, which may be null or empty; this method does not
            // check it.
            return (arrAddress);
        }
        #endregion
    }
}
