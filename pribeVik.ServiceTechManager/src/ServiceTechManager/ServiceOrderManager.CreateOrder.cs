/*
 * Sends a request to the ERP integrator to create a service-order header or segment, as XML in an
 * HTTP POST, and turns the XML reply into the shared SOSKeyValuePair array that it returns. When a
 * header is added without a job group, a second request under the order number the ERP returned
 * adds the segment. After a successful creation, it either releases the segments through
 * ReleaseOrderSegments or, if the company auto-releases, fills the result pairs itself. It can
 * then assign the segment through AssignServiceOrderSegment and rewrite the pairs with the outcome
 * and dates. Failures are thrown as exceptions whose message starts with a code such as
 * HEADERCREATIONFAILED^, and the catch block logs the input parameters before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web;
using pribeVik.CommonComponents;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common.Core;
using pribeVik.IDMManager;
using pribeVik.IDMManager.Helper;
using pribeVik.LaborManager;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using pribeVik.Settings.DataContracts;
using pribeVik.Logging;
using System.Security.Policy;
using NReco.VideoConverter;
using System.Xml.XPath;
using System.Linq.Expressions;
using System.Drawing.Imaging;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// This class contains codes related to Service Orders
    /// </summary>
    public partial class ServiceOrderManager
    {

        #region Create New SO

        /// <summary>
        /// This method will create a new service order.
        /// </summary>
        /// <param name="employee">Employee creating the service order.</param>
        /// <param name="serviceOrder">
        /// Basic details of the service order that need to be created.
        /// </param>
        /// <returns>Key-value pairs describing the outcome of the order creation</returns>
        public static KeyValuePair[] CreateNewServiceOrder(Employee employee, ServiceOrder serviceOrder)
        {
            // Stays null until the ERP reports header success; it is then filled from the reply,
            // not the request, and passed on to release and assignment.
            ServiceOrder serviceOrderNew = null;
            // Name under which the start, end and exception entries are logged.
            string Method = className + ".CreateNewServiceOrder";
            string sLogMessage = string.Empty;
            // Set true only when the reply's header status is "Success". Each later reset to false
            // happens just before an exception is thrown.
            bool bSOHCreation = false;
            // Starts true, so an order whose segment the ERP assigns itself counts as assigned. It
            // changes only when AssignServiceOrderSegment returns something other than "success".
            bool bAssignSegment = true;
            // Turns false only when the follow-up segment request reports at least one failed
            // segment, which then aborts with an exception.
            bool bRelease = true;
            // Holds the action as requested, after the mapping above, and picks between header and
            // segment wording and error prefixes further down.
            OrderCreationAction OrderCreationActionPartsandLabor = OrderCreationAction.SegmentAdd;
            string strStatus = string.Empty;
            string strStatus2 = string.Empty;
            string strErrorFailed = string.Empty;
            // The assignment fields below are filled from AssignServiceOrderSegment's result, or
            // from the current UTC time when that result is not usable.
            string assignmenterrordescription = string.Empty;
            string informationMessages = string.Empty;
            string assignmentstartdate = string.Empty;
            string assignmentenddate = string.Empty;
            string firstsegmentstartdate = string.Empty;
            string firstsegmentenddate = string.Empty;
            // The same reply text is parsed twice, once into the full response and once into an
            // array of information-area entries.
            ServiceOrderCreationReleaseResponse serviceOrderResponse = null;
            ServiceOrderCreationReleaseResponseInformationArea[] serviceOrderInfoResponse = null;
            try
            {
                // The site asks for CreateHeader or CreateSegment; the ERP's names are HeaderAdd and SegmentAdd.
                if (serviceOrder.OrderCreationAction == OrderCreationAction.CreateHeader) serviceOrder.OrderCreationAction = OrderCreationAction.HeaderAdd;
                else if (serviceOrder.OrderCreationAction == OrderCreationAction.CreateSegment) serviceOrder.OrderCreationAction = OrderCreationAction.SegmentAdd;
                // Tracing needs both the global switch and a true result from GetEmpForTraceLog
                // for this employee number.
                bool blnEnableLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (blnEnableLog)
                {
                    // Parameter dump for the start log. It is kept in sLogMessage so the catch
                    // block reuses it rather than building it again. WorksiteAddress must not be
                    // null here.
                    sLogMessage = "Parameters - Company:" + employee.Company + Environment.NewLine + "Action:" + serviceOrder.OrderCreationAction.ToString() + Environment.NewLine + "Customer:" + serviceOrder.CustomerCode + Environment.NewLine + "ModelWithManf:" + serviceOrder.ModelDescription + Environment.NewLine + "ServiceOrderNo:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "ServiceCenter:" + serviceOrder.ServiceCenter + Environment.NewLine + "UnitNo:" + serviceOrder.UnitNo + Environment.NewLine + "JobCode:" + serviceOrder.JobCode + Environment.NewLine + "ServiceType:" + serviceOrder.ServiceType + Environment.NewLine + "AddressCode:" + serviceOrder.WorksiteAddress.AddressCode;
                    LogUtility.AddLogDetails(employee.EmployeeNo, Method, LoggingConstants.MSG_METHOD_START, sLogMessage, string.Empty, string.Empty, string.Empty);
                }

                // Endpoint is the integrator base plus the interface ID plus a Company query
                // string, so company 100 gives the suffix "?Company=100".
                string url = ApplicationParameters.Instance.AppConfigs.ERPIntegratorService + @ApplicationParameters.Instance.AppConfigs.ESTInterfaceID + "?Company=" + employee.Company;
                // Runs before any ERP traffic. The switch loops below rewrite SOSKeyValuePair
                // entries by key, so those entries have to exist by then.
                InitializeSOSKeyValuePair();
                // Loads localized messages for the employee's culture, using culture 1 when
                // CultureID is 0. Only keys containing "SOSMSG_" are kept. Each later lookup reads
                // ResourceValue from FirstOrDefault, so every SOSMSG_ key used below must exist
                // for that culture.
                cultureInfo = GetCultureSpecMsg(employee.CultureID != 0 ? employee.CultureID : 1).Where(x => x.ResourceKey.Contains("SOSMSG_")).ToArray();
                // Localized prefix placed in front of the ERP's own error text in the header and
                // segment failure branches.
                strERPError = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_PROCESSFAIL").FirstOrDefault().ResourceValue;
                // Per-company settings indexed by company code. SO_AutoReleaseON decides below
                // whether this method releases the segments itself.
                CompanyParameters companyParameters = ApplicationParameters.Instance.CompanySettings[employee.Company];

                // serviceOrder.OrderCreationAction is not changed after this point, so both values
                // hold the same mapped action for the rest of the method.
                OrderCreationActionPartsandLabor = serviceOrder.OrderCreationAction;
                DataSet ds = SettingsClass.GetERPCultureID();
                // Deferred query that maps the employee's CultureID to ERPCultureID values by
                // comparing both as strings. It runs only when FirstOrDefault is called while the
                // request is built.
                var sysLanguage = (from a in ds.Tables[0].AsEnumerable() where a.Field<int>("CultureID").ToString().Equals(employee.CultureID.ToString()) select a.Field<dynamic>("ERPCultureID").ToString()).Select(x => x);
                string ERPDataLang = "";
                // Uses the employee's ERP data language when one is set, and "en_US" otherwise.
                if (!(string.IsNullOrEmpty(employee.ERPDataLang)))
                {
                    ERPDataLang = employee.ERPDataLang;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                // Looks up the ERPCultureID of the row whose ERPDataLang equals the chosen data
                // language, so an empty employee value resolves through the "en_US" row.
                var dataLanguage = (from a in ds.Tables[0].AsEnumerable() where a.Field<string>("ERPDataLang").ToString().Equals(ERPDataLang) select a.Field<dynamic>("ERPCultureID").ToString()).Select(x => x);
                ServiceOrderCreationReleaseRequest soCreationRequest = new ServiceOrderCreationReleaseRequest();
                // Action travels as the enum name, for example "HeaderAdd" or "SegmentRelease".
                soCreationRequest.Action = serviceOrder.OrderCreationAction.ToString();
                soCreationRequest.CompanyNo = employee.Company;
                soCreationRequest.Source = sourceApp;
                // Language carries the raw CultureID number, while SysLanguage and DataLanguage
                // carry the ERP culture IDs looked up from the settings table.
                soCreationRequest.Language = employee.CultureID.ToString();
                soCreationRequest.ApplicationUser = employee.EmployeeNo;
                // Both lookups need at least one matching row in the settings table, because
                // ToString is called on the first result.
                soCreationRequest.DataLanguage = dataLanguage.FirstOrDefault().ToString();
                soCreationRequest.SysLanguage = sysLanguage.FirstOrDefault().ToString();


                ServiceOrderCreationReleaseRequestHeaderDetails headerDetails = new ServiceOrderCreationReleaseRequestHeaderDetails();
                headerDetails.Customer = serviceOrder.CustomerCode;
                headerDetails.JobGroup = serviceOrder.JobGroup;
                headerDetails.Manufacturer = serviceOrder.ManufacturerCode;
                headerDetails.ModelCode = serviceOrder.ModelNo;
                // ModelWithManf is sent empty at both the header and the segment level. Only the
                // manufacturer and model codes identify the model.
                headerDetails.ModelWithManf = string.Empty;
                headerDetails.OrderNo = serviceOrder.ServiceOrderNo;
                headerDetails.ServiceCentre = serviceOrder.ServiceCenter;
                headerDetails.Technician = employee.EmployeeNo;
                headerDetails.UnitNo = serviceOrder.UnitNo;
                headerDetails.WorkSiteAddress = serviceOrder.WorksiteAddress.AddressCode;
                // "0" when eSchedulerAssignment is on and "1" otherwise. The reply echoes this
                // value, and "0" later leads to the AssignServiceOrderSegment call.
                headerDetails.AssignSegmentFromErp = ApplicationParameters.Instance.AppConfigs.eSchedulerAssignment ? "0" : "1"; ;


                ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails headerSegmentData = new ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails();
                headerSegmentData.Manufacturer = serviceOrder.ManufacturerCode;
                headerSegmentData.ModelCode = serviceOrder.ModelNo;
                headerSegmentData.ModelWithManf = string.Empty;
                // A segment number is sent only for release actions. For add actions it stays
                // empty and the ERP assigns the number.
                headerSegmentData.SegmentNo = (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.HeaderRelease) || serviceOrder.OrderCreationAction.Equals(OrderCreationAction.SegmentRelease)) ? serviceOrder.ServiceOrderSegmentNo : string.Empty;
                headerSegmentData.Technician = employee.EmployeeNo;
                headerSegmentData.UnitNo = serviceOrder.UnitNo;
                headerSegmentData.WorkSiteAddress = serviceOrder.WorksiteAddress.AddressCode;

                // Job code, its unique ID and service type go into the segment only when no job
                // group is given. With a job group these fields stay unset.
                if (serviceOrder.JobGroup == string.Empty)
                {
                    headerSegmentData.JobCode = serviceOrder.JobCode;
                    // JobCodeUniqueID is sent empty when JobCode is empty, and as its string form
                    // otherwise.
                    headerSegmentData.JobCodeUniqueID = serviceOrder.JobCode == string.Empty ? "" : serviceOrder.JobCodeUniqueID.ToString();
                    headerSegmentData.ServiceType = serviceOrder.ServiceType;
                }


                // A header add with a job group sends an empty segment element. Every other case
                // sends the segment built above.
                if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.HeaderAdd) && serviceOrder.JobGroup != string.Empty)
                {
                    headerDetails.SegmentDetails = new ServiceOrderCreationReleaseRequestHeaderDetailsSegmentDetails();
                }
                else
                {
                    // headerDetails keeps a reference to headerSegmentData, so later changes to
                    // either object show up when the request is serialized again.
                    headerDetails.SegmentDetails = headerSegmentData;
                }

                soCreationRequest.HeaderDetails = headerDetails;

                // The whole request object graph is serialized to XML and becomes the POST body.
                string sORequest = RestClient.ToXML(soCreationRequest);
                RestClient rClient = new RestClient(url, HttpVerb.POST, sORequest);
                // Sets TLS 1.2 process-wide before the call, which affects every later
                // ServicePointManager connection in the process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12; ;
                // MakeRequest returns the reply body as a string, and the checks below inspect it
                // as text before parsing.
                var SOCReleaseCreation = rClient.MakeRequest();


                // A blank reply aborts with the code "NORESPONSERECEIVED" rather than localized
                // text.
                if (SOCReleaseCreation.Trim() == "")
                {
                    bSOHCreation = false;
                    throw new Exception("NORESPONSERECEIVED");
                }

                // Any reply containing the substring "Exception" is treated as an integrator
                // failure, including when the word only appears inside message text.
                if (SOCReleaseCreation.Contains("Exception"))
                {
                    bSOHCreation = false;
                    throw new Exception("GenericBDEError");
                }
                serviceOrderResponse = (ServiceOrderCreationReleaseResponse)RestClient.XMLToObject(SOCReleaseCreation, new ServiceOrderCreationReleaseResponse());

                // The result is cast to an array, so this parse yields every information-area
                // entry found in the reply.
                serviceOrderInfoResponse = (ServiceOrderCreationReleaseResponseInformationArea[])RestClient.XMLToObject(SOCReleaseCreation, new ServiceOrderCreationReleaseResponseInformationArea());

                if (serviceOrderInfoResponse != null && serviceOrderInfoResponse.Length > 0)
                {

                    informationMessages = string.Join("|", serviceOrderInfoResponse.Where(info => info.messageText != string.Empty).Select(info => info.messageType + ": " + info.messageText.Replace("'", "'")));
                }

                if (serviceOrderResponse != null && serviceOrderResponse.InformationArea != null && serviceOrderResponse.InformationArea.Length > 0)
                {

                    // Messages from the full response are appended directly after the first set,
                    // using the same "type: text" format.
                    informationMessages += string.Join("|", serviceOrderResponse.InformationArea.Where(info => info.messageText != string.Empty).Select(info => info.messageType + ": " + info.messageText));
                }


                // Three outcomes are handled: header "Success", header "Failure", and a first
                // segment with status "Failure". Any other reply skips them all, logs the end and
                // returns the pairs as they stand.
                if (serviceOrderResponse != null && serviceOrderResponse.HeaderDetails != null && serviceOrderResponse.HeaderDetails.Status == "Success")
                {
                    bSOHCreation = true;

                    // Header add without a job group: the same request object is sent again as
                    // SegmentAdd against the order number the ERP just returned.
                    if (serviceOrder.OrderCreationAction == OrderCreationAction.HeaderAdd && serviceOrder.JobGroup == string.Empty)
                    {

                        // soCreationRequest still points at headerDetails and headerSegmentData,
                        // so the edits below reach the XML built at the next ToXML call.
                        soCreationRequest.Action = OrderCreationAction.SegmentAdd.ToString();

                        serviceOrder.ServiceOrderNo = serviceOrderResponse.HeaderDetails.OrderNo;
                        headerDetails.OrderNo = serviceOrderResponse.HeaderDetails.OrderNo;
                        // Segment numbers are cleared so that the ERP numbers the new segment.
                        serviceOrder.ServiceOrderSegmentNo = string.Empty;
                        headerSegmentData.SegmentNo = string.Empty;

                        sORequest = RestClient.ToXML(soCreationRequest);
                        RestClient rClient1 = new RestClient(url, HttpVerb.POST, sORequest);
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12; ;
                        // The second reply goes through the same blank and "Exception" checks as
                        // the first.
                        SOCReleaseCreation = rClient1.MakeRequest();

                        if (SOCReleaseCreation.Trim() == "")
                        {
                            bSOHCreation = false;
                            throw new Exception("NORESPONSERECEIVED");
                        }

                        if (SOCReleaseCreation.Contains("Exception"))
                        {
                            bSOHCreation = false;
                            throw new Exception("GenericBDEError");
                        }

                        // Only the full response is parsed again. Information messages in this
                        // second reply are not added to informationMessages.
                        serviceOrderResponse = (ServiceOrderCreationReleaseResponse)RestClient.XMLToObject(SOCReleaseCreation, new ServiceOrderCreationReleaseResponse());

                        // Status is compared case-insensitively, so "Failure" and "FAILURE" both
                        // mark the segment as failed.
                        if (serviceOrderResponse != null && serviceOrderResponse.SegmentDetails != null && serviceOrderResponse.SegmentDetails.Where(seg => seg.Status.ToLower() == "failure").Count() > 0)
                        {
                            bRelease = false;
                        }


                    }


                    // bRelease can only be false after the follow-up segment request. The header
                    // already exists, so the order number is put into the error message.
                    if (!bRelease && serviceOrder.OrderCreationAction == OrderCreationAction.HeaderAdd)
                    {
                        // Message is the localized text with the order number inserted, followed
                        // by each failed segment as "segmentNo: error" joined by "|".
                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOCREATESEGCREATEFAILED").FirstOrDefault().ResourceValue, serviceOrderResponse.HeaderDetails.OrderNo) + string.Join("|", serviceOrderResponse.SegmentDetails.Where(segs => segs.Status.ToLower() == "failure").Select(segs => segs.SegmentNo + ": " + segs.ErrorMessage));

                        // This branch requires HeaderAdd, so the prefix always resolves to
                        // "HEADERCREATIONFAILED^" here.
                        string errorheader = OrderCreationActionPartsandLabor == OrderCreationAction.HeaderAdd ? "HEADERCREATIONFAILED^" : "SEGMENTCREATIONFAILED^";

                        // Records the creation status, with an empty segment number, before the
                        // exception leaves the method.
                        LogSOCreationStatus(serviceOrderResponse.HeaderDetails.OrderNo, "", employee.Company, serviceOrder.ServiceCenter, employee.EmployeeNo, serviceOrder.OrderCreationAction.ToString(), serviceOrderResponse.HeaderDetails.Status);
                        throw new Exception(errorheader + strErrorFailed);
                    }

                    if (bSOHCreation)
                    {

                        // The new order object takes the customer, model, order number, service
                        // centre and assignment flag from the ERP reply.
                        serviceOrderNew = new ServiceOrder();
                        serviceOrderNew.CustomerCode = serviceOrderResponse.HeaderDetails.Customer;
                        serviceOrderNew.JobGroup = serviceOrderResponse.HeaderDetails.JobGroup;
                        serviceOrderNew.ModelNo = serviceOrderResponse.HeaderDetails.ModelCode;
                        serviceOrderNew.ManufacturerCode = serviceOrderResponse.HeaderDetails.Manufacturer;
                        serviceOrderNew.ServiceOrderNo = serviceOrderResponse.HeaderDetails.OrderNo;
                        serviceOrderNew.ServiceCenter = serviceOrderResponse.HeaderDetails.ServiceCentre;
                        serviceOrderNew.AssignSegmentFromErp = serviceOrderResponse.HeaderDetails.AssignSegmentFromErp;
                        Address address = new Address();
                        address.AddressCode = serviceOrderResponse.HeaderDetails.WorkSiteAddress;
                        serviceOrderNew.WorksiteAddress = address;
                        string allsegmentNo = string.Empty;
                        // Joins segment numbers other than "0" with ", ". For example, segments
                        // "0", "10" and "20" give "10, 20". A reply without segments gives an
                        // empty string.
                        allsegmentNo = serviceOrderResponse.SegmentDetails == null ? string.Empty : string.Join(", ", serviceOrderResponse.SegmentDetails.Where(seg => seg.SegmentNo != "0").Select(seg => seg.SegmentNo));
                        serviceOrderNew.AllSoSegmentNo = allsegmentNo;

                        if (serviceOrder.OrderCreationAction == OrderCreationAction.SegmentAdd)
                        {
                            serviceOrderNew.ServiceOrderSegmentNo = allsegmentNo;
                        }
                        serviceOrderNew.ServiceOrderSegmentNo = allsegmentNo;

                        // Header adds get the order-created wording, and segment adds get the
                        // segment-created wording. Both follow-up texts have the order number and
                        // segment list inserted.
                        if (OrderCreationActionPartsandLabor.Equals(OrderCreationAction.HeaderAdd))
                        {
                            strStatus = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOCREATE").FirstOrDefault().ResourceValue + "|";
                            strStatus2 = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_FOLLOWORDERCREATE").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                        }
                        else
                        {
                            strStatus = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOSCREATE").FirstOrDefault().ResourceValue + "|";
                            strStatus2 = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_FOLLOWSEGCREATE").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                        }
                        // Status reads "creation text|follow-up text". The assignment step below
                        // replaces it when the result reports success.
                        serviceOrderNew.Status = strStatus + strStatus2;
                        // Sets the next step for the release that follows: HeaderRelease after a
                        // header add and SegmentRelease otherwise.
                        serviceOrderNew.OrderCreationAction = (OrderCreationActionPartsandLabor == OrderCreationAction.HeaderAdd) ? OrderCreationAction.HeaderRelease : OrderCreationAction.SegmentRelease;

                        // Without auto-release, this method releases the segments itself and takes
                        // the release result as the new SOSKeyValuePair, replacing the pairs set
                        // up at the start.
                        if (!companyParameters.SO_AutoReleaseON)
                        {
                            SOSKeyValuePair = ReleaseOrderSegments(employee.EmployeeNo, employee.Company, employee.CultureID.ToString(), serviceOrderNew, employee.ERPDataLang);
                            // The release's information messages are appended after those from
                            // creation. SingleOrDefault needs at most one "InformationMessages"
                            // key.
                            informationMessages += SOSKeyValuePair.Where(kv => kv.Key.Equals("InformationMessages")).SingleOrDefault().Value;
                        }
                        else
                        {
                            // With auto-release, the ERP has already released the segments, and
                            // the pairs are filled here. A reply without segment details leaves
                            // them untouched.
                            if (serviceOrderResponse.SegmentDetails != null)
                            {

                                // Success is reported only when no segment has status "failure" in
                                // any letter case.
                                if (serviceOrderResponse.SegmentDetails.Where(seg => seg.Status.ToLower() == "failure").Count() == 0)
                                {
                                    if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.HeaderAdd))
                                    {
                                        // Release-confirmed message with the order number and
                                        // segment list inserted.
                                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_ORDERCREATEREL").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                                        // Rewrites values in place by key. Keys the switch does
                                        // not list keep their current values.
                                        foreach (var keyvalueobj in SOSKeyValuePair)
                                        {
                                            switch (keyvalueobj.Key)
                                            {
                                                case "OrderCreationAction":
                                                    keyvalueobj.Value = OrderCreationAction.HeaderRelease.ToString();
                                                    break;
                                                case "OrderCreationStatus":
                                                    keyvalueobj.Value = "Success";
                                                    break;
                                                case "MessageHeader":
                                                    keyvalueobj.Value = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOCREATE").FirstOrDefault().ResourceValue;
                                                    break;
                                                case "MessageDisplay":
                                                    keyvalueobj.Value = strErrorFailed;
                                                    break;
                                                case "ServiceOrderNo":
                                                    keyvalueobj.Value = serviceOrderResponse.HeaderDetails.OrderNo;
                                                    break;
                                                case "ServiceSegmentNo":
                                                    keyvalueobj.Value = allsegmentNo;
                                                    break;
                                                case "RedirectTo":
                                                    // Without an assignment yet, the caller is pointed
                                                    // at the all-orders view.
                                                    keyvalueobj.Value = "AllOrders";
                                                    break;
                                                case "InformationMessages":
                                                    keyvalueobj.Value = informationMessages;
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Segment-add counterpart: it reports SegmentRelease and
                                        // uses the segment wording.
                                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SEGCREATEREL").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                                        foreach (var keyvalueobj in SOSKeyValuePair)
                                        {
                                            switch (keyvalueobj.Key)
                                            {
                                                case "OrderCreationAction":
                                                    keyvalueobj.Value = OrderCreationAction.SegmentRelease.ToString();
                                                    break;
                                                case "OrderCreationStatus":
                                                    keyvalueobj.Value = "Success";
                                                    break;
                                                case "MessageHeader":
                                                    keyvalueobj.Value = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOSCREATE").FirstOrDefault().ResourceValue;
                                                    break;
                                                case "MessageDisplay":
                                                    keyvalueobj.Value = strErrorFailed;
                                                    break;
                                                case "ServiceOrderNo":
                                                    keyvalueobj.Value = serviceOrderResponse.HeaderDetails.OrderNo;
                                                    break;
                                                case "ServiceSegmentNo":
                                                    keyvalueobj.Value = allsegmentNo;
                                                    break;
                                                case "RedirectTo":
                                                    keyvalueobj.Value = "AllOrders";
                                                    break;
                                                case "InformationMessages":
                                                    keyvalueobj.Value = informationMessages;
                                                    break;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // Lists each failed segment as "segmentNo: error" joined by
                                    // "|".
                                    string erroDetail = string.Join("|", serviceOrderResponse.SegmentDetails.Where(segs => segs.Status.ToLower() == "failure").Select(segs => segs.SegmentNo + ": " + segs.ErrorMessage));
                                    string message = OrderCreationActionPartsandLabor == OrderCreationAction.HeaderAdd ? "HEADERCREATIONFAILED^" : "SEGMENTCREATIONFAILED^";

                                    // Message is the prefix code, then the localized failure text,
                                    // then the segment details, with no separator between the last
                                    // two.
                                    throw new Exception(message + cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SEGCREATEFAIL").FirstOrDefault().ResourceValue + erroDetail);
                                }
                            }
                        }


                        // Assignment runs only when the current pairs report "Success" for
                        // OrderCreationStatus. Either the release call or the auto-release branch
                        // above may have set that.
                        if (SOSKeyValuePair != null && SOSKeyValuePair.Length > 0)
                        {
                            if (SOSKeyValuePair.Where(kv => kv.Key.Equals("OrderCreationStatus")).SingleOrDefault().Value == "Success")
                            {
                                var logUserDetails = string.Empty;
                                // Seven slots matching the seven positions read below. The array
                                // is replaced when AssignServiceOrderSegment is called.
                                KeyValuePair[] esptasgsoseg = new KeyValuePair[7];

                                // "0" in the reply means this application assigns the segment,
                                // passing the ePriroRia settings from the app config. Any other
                                // value means the ERP handled assignment.
                                if (serviceOrderNew.AssignSegmentFromErp == "0")
                                {
                                    esptasgsoseg = AssignServiceOrderSegment(employee, serviceOrderNew, ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia, ApplicationParameters.Instance.AppConfigs.ePriroRiaClientId, ApplicationParameters.Instance.AppConfigs.ePriroRiaTenantCode, ApplicationParameters.Instance.AppConfigs.ePriroRiaClientSecretKey, ApplicationParameters.Instance.AppConfigs.ePriroRiaSendSOCreateAllocNotification, ApplicationParameters.Instance.AppConfigs.ePriroRiaIsStandardAlloc, ApplicationParameters.Instance.AppConfigs.ePriroRiaBaseServiceURL);
                                    if (esptasgsoseg != null && esptasgsoseg.Length > 0)
                                    {
                                        // Result positions: [0] status, compared
                                        // case-insensitively with "success"; [1] error
                                        // description; [2] user details for messages; [3] to [6]
                                        // the assignment start and end and the first segment's
                                        // start and end.
                                        bAssignSegment = esptasgsoseg[0].Value.ToLower() == "success" ? true : false;
                                        assignmenterrordescription = esptasgsoseg[1].Value;
                                        logUserDetails = esptasgsoseg[2].Value;
                                        if (bAssignSegment)
                                        {
                                            assignmentstartdate = esptasgsoseg[3].Value;
                                            assignmentenddate = esptasgsoseg[4].Value;
                                            firstsegmentstartdate = esptasgsoseg[5].Value;
                                            firstsegmentenddate = esptasgsoseg[6].Value;
                                        }
                                        else
                                        {
                                            // When assignment did not succeed, all four dates
                                            // become the current UTC time in invariant
                                            // "yyyy-MM-dd'T'HH:mm:ss" format.
                                            assignmentstartdate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                            assignmentenddate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                            firstsegmentstartdate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                            firstsegmentenddate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                        }
                                    }
                                }
                                else
                                {
                                    bAssignSegment = true;
                                    // In this path, logUserDetails holds the segment list instead
                                    // of user details from an assignment call.
                                    logUserDetails = serviceOrderNew.ServiceOrderSegmentNo;
                                    assignmentstartdate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                    assignmentenddate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                    firstsegmentstartdate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                    firstsegmentenddate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                                }

                                // A failed assignment does not throw. The order stays created, the
                                // pairs still report "Success" with an assign-failure message, and
                                // the date keys are left unwritten.
                                if (!bAssignSegment)
                                {
                                    if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.HeaderAdd))
                                    {
                                        // Assign-failure message with the order number, segment
                                        // list and logUserDetails inserted.
                                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOSEGCREATEASSIGNFAIL").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo, logUserDetails);
                                        foreach (var keyvalueobj in SOSKeyValuePair)
                                        {
                                            switch (keyvalueobj.Key)
                                            {
                                                case "OrderCreationAction":
                                                    keyvalueobj.Value = OrderCreationAction.HeaderRelease.ToString();
                                                    break;
                                                case "OrderCreationStatus":
                                                    keyvalueobj.Value = "Success";
                                                    break;
                                                case "MessageHeader":
                                                    keyvalueobj.Value = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOSCREATE").FirstOrDefault().ResourceValue;
                                                    break;
                                                case "MessageDisplay":
                                                    keyvalueobj.Value = strErrorFailed;
                                                    break;
                                                case "ServiceOrderNo":
                                                    keyvalueobj.Value = serviceOrderResponse.HeaderDetails.OrderNo;
                                                    break;
                                                case "ServiceSegmentNo":
                                                    keyvalueobj.Value = allsegmentNo;
                                                    break;
                                                case "RedirectTo":
                                                    keyvalueobj.Value = "AllOrders";
                                                    break;
                                            }

                                        }


                                    }
                                    else
                                    {
                                        // This message has only the order number and segment list
                                        // inserted.
                                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_ORDERCREATEASSIGNFAIL").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                                        foreach (var keyvalueobj in SOSKeyValuePair)
                                        {
                                            switch (keyvalueobj.Key)
                                            {
                                                case "OrderCreationAction":
                                                    keyvalueobj.Value = OrderCreationAction.SegmentRelease.ToString();
                                                    break;
                                                case "OrderCreationStatus":
                                                    keyvalueobj.Value = "Success";
                                                    break;
                                                case "MessageHeader":
                                                    keyvalueobj.Value = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOCREATE").FirstOrDefault().ResourceValue;
                                                    break;
                                                case "MessageDisplay":
                                                    keyvalueobj.Value = strErrorFailed;
                                                    break;
                                                case "ServiceOrderNo":
                                                    keyvalueobj.Value = serviceOrderResponse.HeaderDetails.OrderNo;
                                                    break;
                                                case "ServiceSegmentNo":
                                                    keyvalueobj.Value = allsegmentNo;
                                                    break;
                                                case "RedirectTo":
                                                    keyvalueobj.Value = "AllOrders";
                                                    break;
                                            }

                                        }
                                    }

                                }
                                else
                                {

                                    // After a successful assignment, the caller is pointed at
                                    // assigned orders and the four assignment dates are written
                                    // into the pairs.
                                    if (serviceOrder.OrderCreationAction.Equals(OrderCreationAction.HeaderAdd))
                                    {
                                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_ORDERCREATESUCCESS").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                                        foreach (var keyvalueobj in SOSKeyValuePair)
                                        {
                                            switch (keyvalueobj.Key)
                                            {
                                                case "OrderCreationAction":
                                                    // Here the pairs report the add action, unlike the
                                                    // branches above, which report the matching release
                                                    // action.
                                                    keyvalueobj.Value = OrderCreationAction.HeaderAdd.ToString();
                                                    break;
                                                case "OrderCreationStatus":
                                                    keyvalueobj.Value = "Success";
                                                    break;
                                                case "MessageHeader":
                                                    keyvalueobj.Value = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOCREATE").FirstOrDefault().ResourceValue;
                                                    break;
                                                case "MessageDisplay":
                                                    keyvalueobj.Value = strErrorFailed;
                                                    break;
                                                case "ServiceOrderNo":
                                                    keyvalueobj.Value = serviceOrderResponse.HeaderDetails.OrderNo;
                                                    break;
                                                case "ServiceSegmentNo":
                                                    keyvalueobj.Value = allsegmentNo;
                                                    break;
                                                case "RedirectTo":
                                                    keyvalueobj.Value = "AssignedOrders";
                                                    break;
                                                case "AssignmentStartDate":
                                                    keyvalueobj.Value = assignmentstartdate;
                                                    break;
                                                case "AssignmentEndDate":
                                                    keyvalueobj.Value = assignmentenddate;
                                                    break;
                                                case "FirstSegStartDate":
                                                    keyvalueobj.Value = firstsegmentstartdate;
                                                    break;
                                                case "FirstSegEndDate":
                                                    keyvalueobj.Value = firstsegmentenddate;
                                                    break;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SEGCREATESUCCESS").FirstOrDefault().ResourceValue, serviceOrderNew.ServiceOrderNo, allsegmentNo);
                                        foreach (var keyvalueobj in SOSKeyValuePair)
                                        {
                                            switch (keyvalueobj.Key)
                                            {
                                                case "OrderCreationAction":
                                                    keyvalueobj.Value = OrderCreationAction.SegmentAdd.ToString();
                                                    break;
                                                case "OrderCreationStatus":
                                                    keyvalueobj.Value = "Success";
                                                    break;
                                                case "MessageHeader":
                                                    keyvalueobj.Value = cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOSCREATE").FirstOrDefault().ResourceValue;
                                                    break;
                                                case "MessageDisplay":
                                                    keyvalueobj.Value = strErrorFailed;
                                                    break;
                                                case "ServiceOrderNo":
                                                    keyvalueobj.Value = serviceOrderResponse.HeaderDetails.OrderNo;
                                                    break;
                                                case "ServiceSegmentNo":
                                                    keyvalueobj.Value = allsegmentNo;
                                                    break;
                                                case "RedirectTo":
                                                    keyvalueobj.Value = "AssignedOrders";
                                                    break;
                                                case "AssignmentStartDate":
                                                    keyvalueobj.Value = assignmentstartdate;
                                                    break;
                                                case "AssignmentEndDate":
                                                    keyvalueobj.Value = assignmentenddate;
                                                    break;
                                                case "FirstSegStartDate":
                                                    keyvalueobj.Value = firstsegmentstartdate;
                                                    break;
                                                case "FirstSegEndDate":
                                                    keyvalueobj.Value = firstsegmentenddate;
                                                    break;
                                            }

                                        }
                                    }

                                }
                                // Replaces the status set earlier with the creation text followed
                                // by the outcome message chosen in this block.
                                serviceOrderNew.Status = strStatus + strErrorFailed;
                            }
                        }

                    }
                    else
                    {
                        bSOHCreation = false;
                        strErrorFailed = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOCREATESEGFAIL").FirstOrDefault().ResourceValue, serviceOrderResponse.HeaderDetails.OrderNo) + string.Join("|", serviceOrderResponse.SegmentDetails.Where(segs => segs.Status.ToLower() == "failure").Select(segs => segs.SegmentNo + ": " + segs.ErrorMessage));

                        string errorheader = OrderCreationActionPartsandLabor == OrderCreationAction.HeaderAdd ? "HEADERCREATIONFAILED^" : "SEGMENTCREATIONFAILED^";

                        LogSOCreationStatus(serviceOrderResponse.HeaderDetails.OrderNo, "", employee.Company, serviceOrder.ServiceCenter, employee.EmployeeNo, serviceOrder.OrderCreationAction.ToString(), serviceOrderResponse.HeaderDetails.Status);

                        throw new Exception(errorheader + strErrorFailed);

                    }

                }
                else if (serviceOrderResponse != null && serviceOrderResponse.HeaderDetails != null && serviceOrderResponse.HeaderDetails.Status == "Failure")
                {
                    bSOHCreation = false;
                    LogSOCreationStatus(serviceOrderResponse.HeaderDetails.OrderNo, "", employee.Company, serviceOrder.ServiceCenter, employee.EmployeeNo, serviceOrder.OrderCreationAction.ToString(), serviceOrderResponse.HeaderDetails.Status);
                    if (serviceOrderResponse.Action == OrderCreationAction.HeaderAdd.ToString())
                    {
                        // Message is the code, then the localized prefix, then the ERP's header
                        // error text.
                        throw new Exception("HEADERCREATIONFAILED^" + strERPError + serviceOrderResponse.HeaderDetails.ErrorMessage);
                    }
                    if (serviceOrderResponse.Action == OrderCreationAction.HeaderRelease.ToString())
                    {
                        throw new Exception("HEADERRELEASEFAILED^" + strERPError + serviceOrderResponse.HeaderDetails.ErrorMessage);
                    }
                    if (serviceOrderResponse.Action == OrderCreationAction.SegmentAdd.ToString())
                    {

                        throw new Exception("SEGMENTCREATIONFAILED^" + strERPError + serviceOrderResponse.HeaderDetails.ErrorMessage);
                    }

                }
                else if (serviceOrderResponse != null && serviceOrderResponse.SegmentDetails != null && serviceOrderResponse.SegmentDetails.First().Status == "Failure")
                {
                    bSOHCreation = false;
                    // Uses the same ", " list as the success path, with segment "0" left out.
                    string allsegmentNo = string.Join(", ", serviceOrderResponse.SegmentDetails.Where(seg => seg.SegmentNo != "0").Select(seg => seg.SegmentNo));
                    // Localized order and segment reference, built from the requested order
                    // number. Only the release failure below uses it.
                    string soSegmentNo = string.Format(cultureInfo.Where(x => x.ResourceKey == "SOSMSG_SOS").FirstOrDefault().ResourceValue, serviceOrder.ServiceOrderNo, allsegmentNo);

                    // Uses the reply's order number when a header came back, and the requested one
                    // otherwise. The company comes from serviceOrder rather than employee here.
                    LogSOCreationStatus(serviceOrderResponse.HeaderDetails != null ? serviceOrderResponse.HeaderDetails.OrderNo : serviceOrder.ServiceOrderNo, allsegmentNo, serviceOrder.Company, serviceOrder.ServiceCenter, employee.EmployeeNo, serviceOrder.OrderCreationAction.ToString(), serviceOrderResponse.SegmentDetails.First().Status);
                    if (serviceOrderResponse.Action == OrderCreationAction.SegmentAdd.ToString())
                    {
                        // Add failures carry only the ERP text, while release failures also name
                        // the order and segments.
                        throw new Exception("SEGMENTCREATIONFAILED^" + strERPError + serviceOrderResponse.SegmentDetails.First().ErrorMessage);
                    }
                    if (serviceOrderResponse.Action == OrderCreationAction.SegmentRelease.ToString())
                    {
                        throw new Exception("SEGMENTRELEASEFAILED^" + strERPError + soSegmentNo + serviceOrderResponse.SegmentDetails.First().ErrorMessage);
                    }
                }
                
                // End entry is written only on a normal return and only when tracing is on for
                // this employee.
                if (blnEnableLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, Method, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                // Returns the shared pairs, either as replaced by the release call or as rewritten
                // by the loops above.
                return SOSKeyValuePair;
            }
            catch (Exception ex)
            {
                // Reuses the parameter dump built at the start when tracing produced one, and
                // builds it here otherwise, so every exception entry carries the input parameters.
                if (sLogMessage == string.Empty)
                {
                    sLogMessage = "Parameters - Company:" + employee.Company + Environment.NewLine + "Action:" + serviceOrder.OrderCreationAction.ToString() + Environment.NewLine + "Customer:" + serviceOrder.CustomerCode + Environment.NewLine + "ModelWithManf:" + serviceOrder.ModelDescription + Environment.NewLine + "ServiceOrderNo:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "ServiceCenter:" + serviceOrder.ServiceCenter + Environment.NewLine + "UnitNo:" + serviceOrder.UnitNo + Environment.NewLine + "JobCode:" + serviceOrder.JobCode + Environment.NewLine + "ServiceType:" + serviceOrder.ServiceType + Environment.NewLine + "AddressCode:" + serviceOrder.WorksiteAddress.AddressCode;
                }
                // Exception entries are written whether or not tracing is enabled for the
                // employee.
                LogUtility.AddLogDetails(employee.EmployeeNo, Method, LoggingConstants.MSG_METHOD_EXCEPTION, sLogMessage, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace, and the code before "^" in the
                // message stays available to the caller.
                throw;
            }
        }

        #endregion
    }
}
