/*
 * Exposes the service order operations (fetching, creating, releasing and assigning orders and
 * segments, notifications, contacts, addresses, default parameters, job groups and job codes) as
 * token-checked entry points. Every public method follows the same sequence: decide whether to
 * trace the caller, log a start entry, validate the access token, delegate the work to
 * ServiceOrderManager or SaveNotificationManager, log an end entry, and return the manager's
 * result unchanged. Any exception, including a failed token check, is logged with a parameter
 * summary and then rethrown to the caller. The methods share the className prefix for log entries
 * and the static LogUtility and Security helpers.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;
using System;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using System.ServiceModel;
using System.Collections.Generic;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Logging;
using pribeVik.NotificationManager;

namespace pribeVik.ServiceTechManager.Services
{
    public partial class ServiceOrderService : IServiceOrder
    {
        /// <summary>
        /// Returns the service order that ServiceOrderManager finds for the given order, segment,
        /// time window, company and service center, with both load flags passed through untouched.
        /// Authorization is checked against employee.EmployeeNo, so a null employee fails before
        /// any lookup is made.
        /// </summary>
        public DataContracts.ServiceOrder GetServiceOrderByUTC(string accesstoken, Employee employee, string SO, string SOS, DateTime estStartTime, DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            string methodName = className + "." + "GetServiceOrderByUTC";
            string logParameters = string.Empty;
            try
            {
                // Short-circuit evaluation means GetEmpForTraceLog is only consulted when the
                // global EnableLog switch is on; the result gates both the start and end entries
                // but not the exception entry.
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEnableTraceLog)
                {
                    // The summary lists the employee number, service center, estimated start,
                    // company, order and segment, one per line. For example, employee 100, center
                    // SC1, company C1, order 500 and segment 10 produce "Parameters -
                    // employeeNo:100", "ServiceCenter:SC1", the start time, "companyName:C1",
                    // "ServiceOrder:500", "SegmentNo:10", each ending in Environment.NewLine.
                    logParameters = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine + "ServiceCenter:" + ServiceCenter +
                    Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + SO +
                    Environment.NewLine + "SegmentNo:" + SOS +
                    Environment.NewLine; LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                // The token check sits inside the try, so a rejected token is also written as an
                // exception entry before the UnauthorizedAccessException reaches the caller; the
                // start entry has already been logged by then.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The static manager call does all of the actual retrieval; this method neither
                // inspects nor adjusts the returned order.
                DataContracts.ServiceOrder oRes = ServiceOrderManager.GetServiceOrderByUTC(employee, SO, SOS, estStartTime, estEndTime, company, ServiceCenter, loadImageCount, loadTPOCount);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return oRes;
            }
            catch (Exception ex)
            {
                // The parameter summary is built here only when tracing was off, so exception
                // entries always carry the parameters whether or not the caller is traced, while
                // the traced path reuses the string it already built.
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + SO + Environment.NewLine + "SegmentNo:" + SOS + Environment.NewLine; }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller sees the manager's or authorization failure rather than a wrapped one.
                throw;
            }

        }

        /// <summary>
        /// Stores a notification for a segment line through a fresh SaveNotificationManager; it
        /// returns nothing, so success is signalled only by the absence of an exception. Both time
        /// bounds are nullable and are forwarded as given.
        /// </summary>
        public void SaveNotification(string accesstoken,
                                       string company,
                                       string serviceCenter,
                                       string serviceOrder,
                                       string seg,
                                       DateTime? estStartTime,
                                       DateTime? estEndTime,
                                       int lineNo,
                                       string employeeNo,
                                       string employeeForemen,
                                       string messageCode)
        {
            string methodName = className + "." + "SaveNotification";
            string logParameters = string.Empty;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    // The summary records employee, service center, line number, company, order
                    // and segment; the foreman, message code and the two time bounds are passed on
                    // but are not included in the log entry.
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "ServiceCenter:" + serviceCenter +
                    Environment.NewLine + "lineNo:" + lineNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder +
                    Environment.NewLine + "SegmentNo:" + seg +
                    Environment.NewLine; LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // A new manager instance is created on every call, so no notification state is
                // kept between requests on this service.
                NotificationManager.SaveNotificationManager notificationMgr = new NotificationManager.SaveNotificationManager();

                notificationMgr.SaveNotification(company, serviceCenter, serviceOrder, seg, estStartTime, estEndTime, lineNo, employeeNo, employeeForemen, messageCode);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "ServiceCenter:" + serviceCenter + Environment.NewLine + "lineNo:" + lineNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder + Environment.NewLine + "SegmentNo:" + seg + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Looks up contact records for an order and business partner in the given data language
        /// and returns the manager's array as is, which may be whatever the manager yields when no
        /// contact matches.
        /// </summary>
        public global::DataContracts.ServiceManager.CustomerContact[] GetCustomerContactDetails(string accesstoken, string SO, string BPid, string company, string employeeNo, string DataLanguage)
        {
            string methodName = className + "." + "GetCustomerContactDetails";
            string logParameters = string.Empty;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    // The data language is forwarded to the manager but is left out of the logged
                    // parameter summary.
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo +
                   Environment.NewLine + "ServiceOrder:" + SO + Environment.NewLine + "BPid:" + BPid + Environment.NewLine + "companyName:" + company +
                   Environment.NewLine; LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Unlike most methods here, contact lookup goes through an instance of
                // ServiceOrderManager rather than a static call.
                ServiceOrderManager oSOMgr = new ServiceOrderManager();

                global::DataContracts.ServiceManager.CustomerContact[] customercontactinformation = oSOMgr.GetCustomerContact(SO, BPid, company, employeeNo, DataLanguage);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return customercontactinformation;
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "ServiceOrder:" + SO + Environment.NewLine + "BPid:" + BPid + Environment.NewLine + "companyName:" + company + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Returns key/value pairs counting notifications for the employee, company and service
        /// center, filtered by the action string. result starts as null and is only replaced by the
        /// manager's answer.
        /// </summary>
        public KeyValuePair[] GetNotificationCount(string accesstoken, Employee employee, string companyName, string serviceCenter, string action)
        {
            string methodName = className + "." + "GetNotificationCount";
            string logParameters = string.Empty;
            KeyValuePair[] result = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEnableTraceLog)
                {
                    // This summary has no trailing newline and does not include the action
                    // argument, so log entries for different actions with the same center look
                    // alike.
                    logParameters = "Parameters - " + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName +
                    Environment.NewLine + "serviceCenter:" + serviceCenter
                    ; LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                
                // A new manager instance is created per request, as in GetCustomerContactDetails.
                ServiceOrderManager oSOMgr = new ServiceOrderManager();

                result = oSOMgr.GetNotificationCount(employee, companyName, serviceCenter, action);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return result;
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeno:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter; }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Creates a service order from the supplied data contract for the calling employee and
        /// returns key/value pairs from the manager, which, as the field comment says, carry the
        /// error handling information instead of a segment object.
        /// </summary>
        public KeyValuePair[] CreateNewServiceOrder(string accesstoken, Employee employee, DataContracts.ServiceOrder serviceOrder)
        {
            string methodName = className + "." + "CreateNewServiceOrder";
            string logParameters = string.Empty;
            KeyValuePair[] oRes = null; //SOS is changed to KVP for error handling 
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEnableTraceLog)
                {
                    // Service center, time zone and company are taken from the employee object
                    // rather than from the order, so the log reflects the caller's context; the
                    // order contributes only its number and segment number.
                    logParameters = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine + "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone +
                                   Environment.NewLine + "companyName:" + employee.Company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo +
                                   Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo +
                                   Environment.NewLine; LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }

                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Validation, numbering and persistence are all left to the static manager method;
                // this layer only guards and logs around it.
                oRes = ServiceOrderManager.CreateNewServiceOrder(employee, serviceOrder);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine + "ServiceCenter:" + employee.ServiceCenter + Environment.NewLine + "TimeZone:" + employee.EmployeeTimeZone +
                                   Environment.NewLine + "companyName:" + employee.Company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo +
                                   Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine; }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // The return sits after the try/catch, so it is reached only on success; every failure
            // path leaves through the rethrow instead.
            return oRes;
        }

        /// <summary>
        /// Releases a single order segment and returns the service order the manager hands back.
        /// The caller is identified only by the employeeNo string, and cultureID is forwarded
        /// without being logged.
        /// </summary>
        public DataContracts.ServiceOrder ReleaseOrderSegment(string accesstoken, string employeeNo, string company, string cultureID, DataContracts.ServiceOrder serviceOrder)
        {
            string methodName = className + "." + "ReleaseOrderSegment";
            string logParameters = string.Empty;
            DataContracts.ServiceOrder oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo +
                                    Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo +
                                    Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo +
                                    Environment.NewLine; LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The serviceOrder argument must be non-null, since both the log summary and the
                // catch block read its number and segment fields.
                oRes = ServiceOrderManager.ReleaseOrderSegment(employeeNo, company, cultureID, serviceOrder);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

        /// <summary>
        /// Releases segments of an order and returns key/value pairs from the manager instead of an
        /// order object. It takes both an employee number string and an Employee object, and they
        /// are used for different things.
        /// </summary>
        public KeyValuePair[] ReleaseOrderSegments(string accesstoken, string employeeNo, string company, string cultureID, DataContracts.ServiceOrder serviceOrder, Employee employee)
        {
            string methodName = className + "." + "ReleaseOrderSegments";
            string logParameters = string.Empty;
            KeyValuePair[] oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine; LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                // Authorization and logging use the employeeNo string, not employee.EmployeeNo, so
                // the two values are never compared with each other here.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The Employee object contributes only its ERPDataLang value, and it is
                // dereferenced after the token check, so a null employee fails only after
                // authorization succeeds.
                oRes = ServiceOrderManager.ReleaseOrderSegments(employeeNo, company, cultureID, serviceOrder, employee.ERPDataLang);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

        /// <summary>
        /// Assigns a segment of the order for the employee, forwarding seven integration settings
        /// read from the application configuration, and returns the manager's key/value pairs.
        /// </summary>
        public KeyValuePair[] AssignServiceOrderSegment(string accesstoken, Employee employee, DataContracts.ServiceOrder serviceOrder)
        {

            string methodName = className + "." + "AssignServiceOrderSegment";
            string logParameters = string.Empty;
            KeyValuePair[] oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEnableTraceLog)
                {
                    logParameters = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine + "companyName:" + employee.Company + Environment.NewLine + "ServiceOrder:" + serviceOrder.ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + serviceOrder.ServiceOrderSegmentNo + Environment.NewLine; LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The settings are read from ApplicationParameters.Instance on every call, so a
                // change in the loaded configuration takes effect on the next assignment without
                // any state being cached in this class.
                oRes = ServiceOrderManager.AssignServiceOrderSegment(employee,
                                                                     serviceOrder,
                                                                     ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia,
                                                                     ApplicationParameters.Instance.AppConfigs.ePriroRiaClientId,
                                                                     ApplicationParameters.Instance.AppConfigs.ePriroRiaTenantCode,
                                                                     ApplicationParameters.Instance.AppConfigs.ePriroRiaClientSecretKey,
                                                                     ApplicationParameters.Instance.AppConfigs.ePriroRiaSendSOCreateAllocNotification,
                                                                     ApplicationParameters.Instance.AppConfigs.ePriroRiaIsStandardAlloc,
                                                                     ApplicationParameters.Instance.AppConfigs.ePriroRiaBaseServiceURL);

                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch does not rebuild the summary, so when
                // tracing was off the exception entry is written with an empty parameter string.
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

        /// <summary>
        /// Adds an address for the employee and returns the Address object the manager produces.
        /// Despite its name, the employeeNo parameter is an Employee object, and its EmployeeNo
        /// property drives tracing and authorization.
        /// </summary>
        public Address AddNewAddress(string accesstoken, Employee employeeNo, Address address)
        {
            string methodName = className + "." + "AddNewAddress";
            string logParameters = string.Empty;
            Address oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo.EmployeeNo);
                if (isEnableTraceLog)
                {
                    // Only the employee's number, service center, time zone and company are
                    // logged; no field of the address itself appears in the summary.
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo.EmployeeNo + Environment.NewLine + "ServiceCenter:" + employeeNo.ServiceCenter + Environment.NewLine + "TimeZone:" + employeeNo.EmployeeTimeZone + Environment.NewLine + "companyName:" + employeeNo.Company + Environment.NewLine; LogUtility.AddLogDetails(employeeNo.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Whatever the manager returns replaces the initial null in oRes, so the caller
                // receives the manager's Address unchanged.
                oRes = ServiceOrderManager.AddNewAddress(employeeNo, address);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo.EmployeeNo + Environment.NewLine + "ServiceCenter:" + employeeNo.ServiceCenter + Environment.NewLine + "TimeZone:" + employeeNo.EmployeeTimeZone + Environment.NewLine + "companyName:" + employeeNo.Company + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            return oRes;

        }

        /// <summary>
        /// Returns the default parameters for creating service orders in the given company and
        /// service center, resolved by the manager in the requested data language.
        /// </summary>
        public global::DataContracts.ServiceManager.SODefaultParameters GetSODefaultParameters(string accesstoken, string employeeNo, string company, string serviceCenter, string DataLanguage)
        {
            string methodName = className + "." + "GetSODefaultParameters";
            string logParameters = string.Empty;
            global::DataContracts.ServiceManager.SODefaultParameters oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    // The summary is built and logged in two separate statements here, with the
                    // same content the catch block would build: employee, service center and
                    // company.
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "ServiceCenter:" + serviceCenter + Environment.NewLine + "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The data language argument reaches the manager but is not included in the log
                // entry.
                oRes = ServiceOrderManager.GetSODefaultParameters(employeeNo, company, serviceCenter, DataLanguage);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                        "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "ServiceCenter:" + serviceCenter + Environment.NewLine + "companyName:" + company + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                        logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

        /// <summary>
        /// Returns addresses for a business partner, with the partner type, search text and lookup
        /// flag passed to the manager untouched. bpType and isLookup are integers whose meaning is
        /// decided by the manager.
        /// </summary>
        public Address[] GetBusinessPartnerAddress(string accesstoken, string employeeNo, string businessPartnerID, int bpType, string company, string searchText, int isLookup, string DataLanguage)
        {
            string methodName = className + "." + "GetBusinessPartnerAddress";
            string logParameters = string.Empty;
            Address[] oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    // The integer arguments are concatenated by their numeric value; bpType 2 and
                    // isLookup 1, for example, appear in the log as "bpType:2" and "isLookup:1".
                    // The data language is not logged.
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "businessPartnerID:" + businessPartnerID + Environment.NewLine + "bpType:" + bpType + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "isLookup:" + isLookup + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // A null or empty searchText is forwarded as is, so any filtering on it happens in
                // the manager.
                oRes = ServiceOrderManager.GetBusinessPartnerAddress(employeeNo, businessPartnerID, bpType, company, searchText, isLookup, DataLanguage);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "businessPartnerID:" + businessPartnerID + Environment.NewLine + "bpType:" + bpType + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "isLookup:" + isLookup + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

        /// <summary>
        /// Returns job groups for the company, optionally narrowed by model and manufacturer
        /// through the integer byModel switch, plus free search text; all of these go to the
        /// manager unchanged.
        /// </summary>
        public JobGroup[] GetJobGroups(string accesstoken, string employeeNo, string company, int byModel, string model, string manufacturer, string searchText, string DataLanguage)
        {
            string methodName = className + "." + "GetJobGroups";
            string logParameters = string.Empty;
            JobGroup[] oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    // The summary orders the fields as byModel, model, company, search text and
                    // manufacturer, which differs from the parameter order in the signature.
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "byModel:" + byModel + Environment.NewLine + "model:" + model + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "manufacturer:" + manufacturer + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The manager call is static; no instance is created for this lookup.
                oRes = ServiceOrderManager.GetJobGroups(employeeNo, company, byModel, model, manufacturer, searchText, DataLanguage);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "byModel:" + byModel + Environment.NewLine + "model:" + model + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "manufacturer:" + manufacturer + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

        /// <summary>
        /// Returns job codes for the company matching the search text in the requested data
        /// language, following the same guard-log-delegate pattern as the other lookups.
        /// </summary>
        public JobCodes[] GetJobCodes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            string methodName = className + "." + "GetJobCodes";
            // Here the summary is built before the try rather than left empty, so it is ready even
            // when tracing is off, and the traced branch below rebuilds an identical string.
            string logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine;
            JobCodes[] oRes = null;
            try
            {
                bool isEnableTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isEnableTraceLog)
                {
                    logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                oRes = ServiceOrderManager.GetJobCodes(employeeNo, company, searchText, DataLanguage);
                if (isEnableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Because logParameters was filled before the try, this emptiness check never
                // rebuilds the summary; the prebuilt string is logged with the exception details.
                if (logParameters == string.Empty) { logParameters = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine + "companyName:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine; }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return oRes;
        }

    }
}
