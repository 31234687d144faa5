/*
 * Exposes service-order operations as thin endpoints: service types, lines of business, addresses,
 * retry orders, alarms, part receipts, order changes, segment and OEM lookups, segment updates and
 * segment lists. Each method runs the same steps in order. It builds a name for log entries and
 * writes a start entry when tracing is on for that employee. It then validates the access token,
 * hands the work to ServiceOrderManager or PartManager, writes a second log entry, and returns the
 * manager's result unchanged. Each catch block runs its logging steps and then rethrows, except
 * that GetServiceOrderSegments replaces communication failures with a generic exception. Managers
 * are reached either through static calls or through a new instance created for each request.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using pribeVik.Common;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;
using pribeVik.ServiceTechManager.ServiceManager;
using KeyValuePair = pribeVik.CommonComponents.DataContracts.KeyValuePair;

namespace pribeVik.ServiceTechManager.Services
{
    public partial class ServiceOrderService : IServiceOrder
    {
        #region Service Type

        /// <summary>
        /// This method is to Get Service Types
        /// </summary>
        /// <param name="employeeNo">Logged in Employee No</param>
        /// <param name="company">Company Name</param>
        /// <param name="searchText">Search Text</param>
        /// <param name="DataLanguage">Data Language</param>
        /// <returns>ServiceTypes[]</returns>
        public ServiceTypes[] GetServiceTypes(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            // GetCurrentMethod returns the running method, so methodName becomes className
            // followed by ".GetServiceTypes". The same text tags the start, end and exception
            // entries, so the entries of one call can be matched in the log.
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            // Unlike the other methods, the parameter text is built before the try block. It is
            // non-empty from the start, and the catch block logs it without rebuilding it.
            // DataLanguage is passed to the manager but is not part of this text.
            string parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                    + "companyName:" + company + Environment.NewLine
                                    + "searchText:" + searchText + Environment.NewLine;

            // Holds the manager's result. It is returned only when the try block completes,
            // because the catch block ends in a rethrow.
            ServiceTypes[] objServiceType = null;
            try
            {
                // The && operator short-circuits, so GetEmpForTraceLog is consulted only when
                // logging is enabled globally. Both conditions must hold for a start entry to be
                // written.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                    + "companyName:" + company + Environment.NewLine
                                    + "searchText:" + searchText + Environment.NewLine;
                    // Start entries carry the parameter text. The empty strings fill the slots
                    // that the exception entry later uses for message and stack trace.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // The token is checked after the start entry. A rejected call therefore leaves a
                // start entry and then an exception entry, because the UnauthorizedAccessException
                // below is caught by this method's own catch block.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    // Callers and the exception log both receive this fixed message, and no
                    // manager work is done for a rejected token.
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The lookup itself, including search filtering and language handling, is done by
                // the static ServiceOrderManager.GetServiceTypes. Its array is passed back
                // unchanged.
                objServiceType = ServiceOrderManager.GetServiceTypes(employeeNo, company, searchText, DataLanguage);
                // The trace condition is evaluated again rather than reused from the start check,
                // so the end entry depends on the settings when the call finishes.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                    + "companyName:" + company + Environment.NewLine
                                    + "searchText:" + searchText + Environment.NewLine;
                }
                // The exception entry carries the parameter text, the exception message and the
                // stack trace. It is written whether or not tracing is enabled for this employee.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so upstream handlers see the manager or authorization failure as it happened.
                throw;
            }
            return objServiceType;
        }

        #endregion

        #region Line Of Business
        /// <summary>
        /// This method is to  Get LineOfBusinesses
        /// </summary>
        /// <param name="employeeNo">Logged In Employee No</param>
        /// <param name="company">Company Name</param>
        /// <param name="searchText">Search Text</param>
        /// <param name="DataLanguage">Data Language</param>
        /// <returns>LineOfBusiness[]</returns>
        public LineOfBusiness[] GetLineOfBusinesses(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            // Starts empty and is filled only when tracing is on. The catch block tests for empty
            // to decide whether the parameter text still has to be built.
            string parameterDetails = string.Empty;
            LineOfBusiness[] objLineOfBusinessDetails = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // Three newline-terminated lines hold employee, company and search text.
                    // DataLanguage goes to the manager without being logged.
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                    + "companyName:" + company + Environment.NewLine
                                    + "searchText:" + searchText + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // Same token rule as the other methods: the token must validate for this employee
                // number before any data is read.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Delegates to the static ServiceOrderManager.GetLineOfBusinesses with the same
                // four inputs. The array it returns goes back to the caller as is.
                objLineOfBusinessDetails = ServiceOrderManager.GetLineOfBusinesses(employeeNo, company, searchText, DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // With tracing off, the parameter text was never built, so it is assembled here to
                // give the exception entry the same content a traced call would have. For example,
                // with tracing off and the manager throwing, parameterDetails is still empty here
                // and receives the three-line text.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine
                                        + "searchText:" + searchText + Environment.NewLine;
                }
                // Written regardless of the trace settings, so failures are recorded even for
                // employees not selected for tracing.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows the original exception so the caller sees the manager's failure.
                throw;
            }
            return objLineOfBusinessDetails;
        }
        #endregion

        #region Address

        /// <summary>
        /// This method is to Get Addresses
        /// </summary>
        /// <returns>Address[]</returns>
        public Address[] GetAllAddresses(string accesstoken, string employeeNo, string businessPartnerID, string company, string searchText,int isLookup, string DataLanguage)
        {
            // Log entries for this method are tagged className plus ".GetAllAddresses".
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // Holds the address array from the manager. isLookup and DataLanguage go only to the
            // manager and are not in the logged parameter text.
            Address[] objAddress = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // Four labelled lines, each ending in Environment.NewLine, hold employee,
                    // business partner, company and search text.
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                        + "businessPartnerID:" + businessPartnerID + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine
                                        + "searchText:" + searchText + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // A failed check throws inside the try, so control passes to the catch block below
                // before the exception leaves the method.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Static call that passes all six inputs on in the same order. The address search
                // itself is done by the manager.
                objAddress = ServiceOrderManager.GetAllAddresses(employeeNo, businessPartnerID, company, searchText,isLookup,DataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                if (parameterDetails == string.Empty)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                        parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                }
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
            return objAddress;
        }

        #endregion

        /// <summary>
        /// This method is to Get Orders For SOS Retry
        /// </summary>
        /// <param name="employee">Logged In Employee</param>
        /// <param name="company">Company Name</param>
        /// <param name="servicecenter">Logged In Service Center</param>
        /// <returns>ServiceOrder[]</returns>
        public ServiceOrder[] GetOrdersForSOSRetry(string accesstoken, Employee employee, string company, string servicecenter)
        {
            // Unlike the other methods, the caller passes a whole Employee. employee.EmployeeNo is
            // read wherever the others use an employeeNo string: for the trace check, the token
            // check and each log entry.
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // Holds the order array from the manager and is returned only after the try block
            // completes.
            ServiceOrder[] orderList = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    // The parameter text lists employee number, service center and company, each
                    // on its own line.
                    parameterDetails = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine
                                        + "servicecenter:" + servicecenter + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // The token is checked against employee.EmployeeNo, so it must validate for the
                // employee number carried inside the passed object.
                if (!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The whole Employee object goes to the static
                // ServiceOrderManager.GetOrdersForSOSRetry, together with company and service
                // center.
                orderList = ServiceOrderManager.GetOrdersForSOSRetry(employee, company, servicecenter);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo))
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // Builds the parameter text only when tracing was off, so the exception entry
                // still names the employee, center and company.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + employee.EmployeeNo + Environment.NewLine
                                        + "servicecenter:" + servicecenter + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows the original exception unchanged.
                throw;
            }
            return orderList;
        }

        /// <summary>
        /// This method is to Get Alarm Details For SOS
        /// </summary>
        /// <param name="company">Company Name</param>
        /// <param name="SO">Service Order</param>
        /// <param name="SOS">Service Order Segment</param>
        /// <param name="employeeNo">Logged In Employee No</param>
        /// <returns>AlarmCode[]</returns>
        public AlarmCode[] GetAlarmDetails(string accesstoken, string company, string SO, string SOS, string employeeNo)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            // No result variable is kept. The alarm array is returned from inside the try block,
            // and no return statement follows the catch, which compiles because the catch block
            // ends in a throw.
            string parameterDetails = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // The parameter text holds employee, SO, SOS and company on separate lines.
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                        + "SO:" + SO + Environment.NewLine
                                        + "SOS:" + SOS + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // Validation uses employeeNo, which is this method's last parameter, not its
                // second.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Passes a fixed false and an empty string as the fourth and fifth arguments, so
                // callers of this endpoint cannot vary them. The manager's argument order also
                // differs from this method's: company first, then SO and SOS, with employeeNo
                // last.
                AlarmCode[] alarm = ServiceOrderManager.GetAlarmDetailsForSOS(company, SO, SOS, false, "", employeeNo);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return alarm;
            }
            catch (Exception errorMessage)
            {
                if (parameterDetails == string.Empty)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                        parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                }
                // Rethrows so the caller receives the original failure.
                throw;
            }
        }

        /// <summary>
        /// This method is to create the part receipt for a service order segment
        /// </summary>
        /// <param name="companyName">Company Name</param>
        /// <param name="employeeNo">Logged In Employee No</param>
        /// <param name="serviceOrder">Service Order</param>
        /// <param name="segment">Service Order Segment</param>
        /// <returns>KeyValuePair[]</returns>
        public KeyValuePair[] CreatePartReceipt(string accesstoken, string companyName, string employeeNo, string serviceOrder, string segment)
        {
            // Starts as a four-slot array of null entries. It is replaced by the array PartManager
            // returns, so the caller gets that array's length and contents, not this placeholder.
            // If an exception occurs, the method rethrows and this array is never returned.
            KeyValuePair[] retVal = new KeyValuePair[4];
            // The log name is fixed text rather than read through reflection, so entries for this
            // method are tagged with className plus ".CreateReceipt".
            string methodName = className + ".CreateReceipt";
            string parameterDetails = string.Empty;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // Lists company, service order and segment on separate lines and ends with the
                    // literal text "lineNo 0".
                    parameterDetails = "companyName:" + companyName + Environment.NewLine + "serviceOrder:"
                    + serviceOrder + Environment.NewLine + "segment" + segment + Environment.NewLine + "lineNo 0";

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // The token check runs before any PartManager is created, so a rejected call
                // creates no receipt.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Receipt creation is handled by a new PartManager instance per call rather than
                // by ServiceOrderManager. The returned key/value pairs are passed back unchanged.
                retVal = new PartManager().CreatePartReceipt(companyName, employeeNo, serviceOrder, segment);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // Reached only when tracing was off, so the exception entry has some parameter
                // text even then.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "companyName:" + companyName
                    + "serviceOrder:segment:" + segment + "lineNo : 0";
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                                            parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows the original exception, leaving retVal unused on this path.
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// This Method is to Change Service Order
        /// </summary>
        /// <param name="employeeNo">Logged In Employee No</param>
        /// <param name="company">Company Name</param>
        /// <param name="cultureID">Culture ID</param>
        /// <param name="ChangeUnitOnSOHeader">Is Change Unit on SO Header is to done</param>
        /// <param name="serviceOrderNo">Service Order No</param>
        /// <param name="serviceOrderSegmentNo">Service Order Segment No</param>
        /// <param name="customerCode">Customer Code</param>
        /// <param name="unitNo">Unit No</param>
        /// <param name="modelNo">Model No</param>
        /// <param name="serialNo">Serial No</param>
        /// <param name="employee">Logged In Employee Details</param>
        /// <returns>Result of Check</returns>
        public bool ChangeServiceOrder(string accesstoken, string employeeNo, string company, string cultureID, string ChangeUnitOnSOHeader, string serviceOrderNo, string serviceOrderSegmentNo, string customerCode, string unitNo, string modelNo, string serialNo, Employee employee)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // False until the manager reports a result. The manager's bool is this method's
            // answer, and failures reach the caller as exceptions rather than as a false result.
            bool objresult = false;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // Only employee, company, order and segment are logged. Culture, unit, model,
                    // serial, customer and ChangeUnitOnSOHeader values go to the manager without
                    // appearing in the log.
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine
                                        + "ServiceOrder:" + serviceOrderNo + Environment.NewLine
                                        + "ServiceOrderSegmentNo:" + serviceOrderSegmentNo + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // The token is validated against the employeeNo string, not against the Employee
                // object passed at the end.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The Employee argument contributes only its ERPDataLang, which is passed as the
                // data language. If employee is null, reading ERPDataLang throws inside the try,
                // and the failure is logged and rethrown like any other.
                objresult = ServiceOrderManager.ChangeServiceOrder(employeeNo, company, cultureID, ChangeUnitOnSOHeader, serviceOrderNo, serviceOrderSegmentNo,
                    customerCode, unitNo, modelNo, serialNo, employee.ERPDataLang);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // Builds the four-line parameter text when no traced start entry produced it.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + Environment.NewLine
                                        + "companyName:" + company + Environment.NewLine
                                        + "ServiceOrder:" + serviceOrderNo + Environment.NewLine
                                        + "ServiceOrderSegmentNo:" + serviceOrderSegmentNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows so the caller sees why the change failed.
                throw;
            }
            return objresult;
        }

        /// <summary>
        /// Get Oems & Segment Type By Unit Number
        /// </summary>
        /// <param name="accesstoken">Authentication Key</param>
        /// <param name="searchText">Search Text</param>
        /// <param name="NoofRecords">Records to Fetch</param>
        /// <param name="unitNo">Unit No</param>
        /// <param name="segmentType">Segment Type</param>
        /// <param name="companyNo">Company No</param>
        /// <param name="employeeNo">Employee No</param>
        /// <returns>List of AutoSearchResult</returns>
        public global::DataContracts.ServiceManager.SegmentDetailsMaster[] GetSegmentDetailsForAutoSuggest(string accesstoken, string searchText, string NoofRecords, bool showAll, string serviceOrderNo, string segmentNo,
            string unitNo, string segmentType, string companyNo, string employeeNo, string dataLanguage)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // The global:: prefix makes DataContracts resolve from the root namespace. Inside
            // pribeVik.ServiceTechManager, the bare name would find
            // pribeVik.ServiceTechManager.DataContracts first.
            global::DataContracts.ServiceManager.SegmentDetailsMaster[] listOfSegment = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + ", " + "searchText:" + searchText + ", " + "serviceOrderNo:" + ", " + "segmentNo:" +
                        segmentNo + ", searchText:" + searchText + ", unitNo:" + unitNo + ", segmentType:" + segmentType + ", companyName:" + companyNo + ", DataLanguage:" + dataLanguage;
                    // The start entry is written before the token check, like in the other
                    // methods.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // A new ServiceOrderManager instance is created for this call. All ten search
                // inputs, including NoofRecords as a string and the showAll flag, are forwarded in
                // order, and the manager interprets the record limit.
                listOfSegment = new ServiceOrderManager().GetSegmentDetailsForAutoSuggest(searchText, NoofRecords, showAll, serviceOrderNo, segmentNo, unitNo, segmentType,
                    companyNo, employeeNo, dataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // The same comma-separated text as the traced path is built here when tracing was
                // off.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + ", " + "searchText:" + searchText + ", " + "serviceOrderNo:" + ", " + "segmentNo:" +
                        segmentNo + ", searchText:" + searchText + ", unitNo:" + unitNo + ", segmentType:" + segmentType + ", companyName:" + companyNo + ", DataLanguage:" + dataLanguage;
                }
                // Logged regardless of the trace settings before the rethrow.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows the original exception unchanged.
                throw;
            }

            return listOfSegment;
        }

        /// <summary>
        /// Get Oems For All Search
        /// </summary>
        /// <param name="searchText">Search Text</param>
        /// <param name="noOfRecords">Records to Fetch</param>
        /// <param name="companyNo">Company No</param>
        /// <param name="employeeNo">Employee No</param>
        /// <param name="dataLanguage">Data Language</param>
        /// <returns>List of AutoSearchResult</returns>
        public global::DataContracts.ServiceManager.SegmentDetailsMaster[] GetOEMForAutoSuggest(string accesstoken, string searchText, string noOfRecords,
            string companyNo, string employeeNo, string dataLanguage)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // Uses the same SegmentDetailsMaster element type as the segment lookup above, so both
            // auto-suggest endpoints return the same shape.
            global::DataContracts.ServiceManager.SegmentDetailsMaster[] listOfSegment = null;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // A single line with comma separators, unlike the newline-separated text of
                    // the earlier methods.
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + ", " + "searchText:" + searchText + ", noOfRecords:" + noOfRecords + ", companyNo:" + companyNo + ", DataLanguage:" + dataLanguage;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Only search text, record count, company, employee and language reach the
                // manager. This path has no order, segment or unit filters.
                listOfSegment = new ServiceOrderManager().GetOEMForAutoSuggest(searchText, noOfRecords, companyNo, employeeNo, dataLanguage);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // Rebuilds the same single-line text for the exception entry when tracing was off.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - " + "employeeNo:" + employeeNo + ", " + "searchText:" + searchText + ", noOfRecords:" + noOfRecords + ", companyNo:" + companyNo + ", DataLanguage:" + dataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows the original exception.
                throw;
            }

            return listOfSegment;
        }

        /// <summary>
        /// This Method is to Update Segment Details
        /// </summary>
        /// <param name="employeeNo">Employee No</param>
        /// <param name="company">Company</param>
        /// <param name="orderNo">Service Order No</param>
        /// <param name="segmentNo">Service Order Segment No</param>
        /// <param name="chargeableDepartment">Chargeable Department</param>
        /// <param name="serviceType">Service Type</param>
        /// <param name="warrantyCode">Warranty No</param>
        /// <param name="OEM">OEM</param>
        /// <param name="EEMSPAPIKey">EEM SP API Key</param>
        /// <returns>Bool</returns>
        public bool UpdateSegmentDetails(string accesstoken, string employeeNo, string company, string orderNo, string segmentNo,
            string segmentType, string chargeableDepartment, string serviceType, string warrantyCode, string OEM, string EEMSPAPIKey)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // False until the manager reports. The returned value is exactly what the manager's
            // UpdateSegmentDetails returns.
            bool success = false;
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // EEMSPAPIKey is left out of this text while every other update input is
                    // listed. employeeNo is not part of this text either, because it goes to
                    // AddLogDetails as a separate argument.
                    parameterDetails = "Parameters - "
                        + "Company:" + company + ", "
                        + "ServiceOrderNo:" + orderNo + ", "
                        + "SegmentNo:" + segmentNo + ", "
                        + "ChargeableDepartment:" + chargeableDepartment + ", "
                        + "ServiceType:" + serviceType + ", "
                        + "WarrantyCode:" + warrantyCode + ", "
                        + "SegmentType:" + segmentType + ", "
                        + "OEM:" + OEM;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }
                // The token is checked before the manager is created, so a rejected call changes
                // no segment.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Argument order follows this method's signature minus the token, with segmentType
                // before chargeableDepartment as in the parameter list.
                success = new ServiceOrderManager().UpdateSegmentDetails(employeeNo, company, orderNo, segmentNo,
                    segmentType, chargeableDepartment, serviceType, warrantyCode, OEM, EEMSPAPIKey);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception errorMessage)
            {
                // Builds the same update description for the exception entry when tracing was off.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters - "
                        + "Company:" + company + ", "
                        + "ServiceOrderNo:" + orderNo + ", "
                        + "SegmentNo:" + segmentNo + ", "
                        + "ChargeableDepartment:" + chargeableDepartment + ", "
                        + "ServiceType:" + serviceType + ", "
                        + "WarrantyCode:" + warrantyCode + ", "
                        + "SegmentType:" + segmentType + ", "
                        + "OEM:" + OEM;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                    parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Rethrows, so a failed update reaches the caller as an exception rather than as
                // false.
                throw;
            }

            return success;
        }
        /// <summary>
        /// Returns the manager's list of strings for one service order's segments. It follows the
        /// same trace, token and delegation steps as the other methods, but has a separate catch
        /// for WCF communication failures.
        /// </summary>
        public List<string> GetServiceOrderSegments(string accesstoken, string companyNo, string employeeNo, string serviceOrder)
        {
            string methodName = className + "." + MethodInfo.GetCurrentMethod().Name.ToString();
            string parameterDetails = string.Empty;
            // No result variable is kept. The list is returned from inside the try block, and both
            // catch blocks end in a throw, so no return is needed after them.
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // The parameter text is comma-separated on one line and lists order, company
                    // and employee.
                    parameterDetails = "Parameters -"
                        + "serviceOrder:" + serviceOrder + ", "
                        + "companyName:" + companyNo + ", "
                        + "employeeNo:" + employeeNo;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, "", "", "");
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // A new ServiceOrderManager instance serves this single call.
                var result = new ServiceOrderManager().GetServiceOrderSegments(companyNo, employeeNo, serviceOrder);
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return result;
            }
            catch (System.ServiceModel.CommunicationException errorMessage)
            {
                // This catch must come before the general one, because C# rejects a catch clause
                // placed after one for a base type. Any CommunicationException, subclasses
                // included, is handled here.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters -"
                        + "serviceOrder:" + serviceOrder + ", "
                        + "companyName:" + companyNo + ", "
                        + "employeeNo:" + employeeNo;
                }
                // The full communication error, message and stack trace, is recorded only in the
                // log.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // Callers receive a plain Exception with the fixed message "GenericBDEError"
                // instead of the CommunicationException, so the original type and stack trace are
                // not passed on and only the log keeps them.
                throw new System.Exception("GenericBDEError");
            }
            catch (Exception errorMessage)
            {
                // Every other exception, including the UnauthorizedAccessException from a rejected
                // token, is handled here.
                if (parameterDetails == string.Empty)
                {
                    parameterDetails = "Parameters -"
                                    + "serviceOrder:" + serviceOrder + ", "
                                    + "companyName:" + companyNo + ", "
                                    + "employeeNo:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, "", errorMessage.Message, errorMessage.StackTrace);
                // A bare throw passes the original exception on unchanged, unlike the
                // communication branch above.
                throw;
            }

        }
    }
}
