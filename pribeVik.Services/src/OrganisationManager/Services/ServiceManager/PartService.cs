/*
 * Exposes part, inventory, warehouse and van-warehouse operations as a WCF service (per-call
 * instances, ASP.NET compatibility allowed), where each operation wraps one PartManager call. A
 * typical method builds its log name from the static className and decides tracing from the global
 * LoggingConstants.EnableLog switch plus a per-employee LogUtility check. It then logs a start
 * entry with a parameter summary, validates the access token through Security.ValidateAccessToken,
 * calls PartManager and logs an end entry. In most methods a failure is logged with that summary
 * and rethrown; AddPart, PickNConfirm and ReturnParts instead replace a CommunicationException
 * with a plain Exception reading "GenericBDEError". Apart from className the class keeps no state
 * between calls; everything else lives in locals.
 */
namespace pribeVik.OrganisationManager.Services.ServiceManager
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using pribeVik.Common;
    using pribeVik.CommonComponents.DataContracts;
    using pribeVik.Logging;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.ServiceTechManager.ServiceManager;
    using KeyValuePair = pribeVik.CommonComponents.DataContracts.KeyValuePair;

    /// <summary>
    /// Part Service
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class PartService : IPartService
    {
        #region Member Variables & mappings
        /// <summary>
        /// Prefix for every methodName below, so log entries read, for example,
        /// "PartService.AddPart". It is the only static field and the only state the class keeps
        /// between calls.
        /// </summary>
        private static string className = "PartService";
        #endregion

        #region GetPartsForAutoSuggest

        /// <summary>
        /// Gets the Parts For Auto Suggest
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="searchText"></param>
        /// <param name="noOfRecords"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="searchDesc"></param>
        /// <param name="searchSeparate"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public pribeVik.ServiceTechManager.DataContracts.Part[] GetPartsForAutoSuggest(string accesstoken, string searchText, int noOfRecords, string companyName, string serviceCenter, string searchDesc, string searchSeparate, string employeeNo, string DataLanguage)
        {
            // Log identifier for this operation, built once per call as
            // "PartService.GetPartsForAutoSuggest" and passed to every LogUtility entry the method
            // writes.
            string methodName = className + ".GetPartsForAutoSuggest";
            // Stays empty unless tracing builds the start text. The catch block tests for
            // String.Empty to decide whether it must build the summary itself, so an exception
            // entry always carries parameters.
            string parameters = String.Empty;
            // Holds the manager's result. Every catch path rethrows, so null is returned only if
            // PartManager itself returned null.
            Part[] partsData = null;

            try
            {
                // Tracing needs both the global switch and the per-employee check, and && skips
                // GetEmpForTraceLog when the switch is off. The flag is declared inside try, so a
                // failure in the check is itself logged and rethrown. The catch block cannot see
                // the flag, which is why exception entries are written whatever its value.
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // Only employeeNo, serviceCenter, searchText and companyName go into the
                    // summary; noOfRecords, searchDesc, searchSeparate and DataLanguage are not
                    // logged. With employeeNo "E1" and searchText "brg", the text contains the
                    // lines "Parameters - employeeNo:E1" and "searchText:brg".
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + serviceCenter + Environment.NewLine +
                        "searchText:" + searchText + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine;

                    // The start entry is written before the token check, so a traced call that is
                    // then rejected still leaves a start entry followed by an exception entry.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    // Thrown inside the try, so the catch below logs it with the parameter summary
                    // and rethrows it unchanged. Callers see an UnauthorizedAccessException with
                    // the message "AUTHORIZATIONFAILED", and PartManager is never reached.
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // All arguments except the token pass unchanged to the static PartManager call; no
                // filtering or paging happens in this method.
                partsData = PartManager.GetPartsForAutoSuggest(searchText, noOfRecords, companyName, serviceCenter, searchDesc, searchSeparate, employeeNo, DataLanguage);

                // Reached only after PartManager returned without throwing, so an end entry marks
                // a completed call.
                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                // Empty here when tracing was off, or when the exception came before the start
                // text was assigned (for example from GetEmpForTraceLog). The same four fields are
                // then formatted, so the exception entry matches the start entry.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + serviceCenter + Environment.NewLine +
                        "searchText:" + searchText + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;
                }

                // Written regardless of the tracing flag, so every failure, including an
                // authorization failure, reaches the log with its message and stack trace.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, exception.Message, exception.StackTrace);
                // A bare throw keeps the original exception object and its stack trace, so the
                // caller sees the same type that PartManager or the token check produced.
                throw;
            }

            return partsData;
        }

        #endregion

        #region GetReplacementParts

        /// <summary>
        /// Gets the Replacement Parts
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="searchText"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public pribeVik.ServiceTechManager.DataContracts.Part[] GetReplacementParts(string accesstoken, string searchText, string companyName, string serviceCenter, string employeeNo, string DataLanguage)
        {
            // Same wrapper shape as GetPartsForAutoSuggest: trace decision, start entry, token
            // check, static manager call, end entry, and log-and-rethrow on failure.
            string methodName = className + ".GetReplacementParts";
            string parameters = String.Empty;
            Part[] partsData = null;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // Logs the same four fields as the auto-suggest search; DataLanguage is
                    // forwarded but not logged.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + serviceCenter + Environment.NewLine +
                        "searchText:" + searchText + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Unlike the auto-suggest call, there is no record count or search option here.
                // Only searchText, company, service center, employee and language reach the
                // manager.
                partsData = PartManager.GetReplacementParts(searchText, companyName, serviceCenter, employeeNo, DataLanguage);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                // Rebuilt only when the try failed before the traced start text existed, which
                // keeps one summary format for both start and failure entries.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "ServiceCenter:" + serviceCenter + Environment.NewLine +
                        "searchText:" + searchText + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, exception.Message, exception.StackTrace);
                // Rethrows the original exception, so a rejected token still surfaces as
                // UnauthorizedAccessException.
                throw;
            }

            return partsData;
        }

        #endregion

        #region GetAllWarehouse

        /// <summary>
        /// This service method will fetch the Warehouse information for the 
        /// logged in technician warehouse and that particular part code
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        ///  <param name="EmployeeNum"></param>
        ///  <param name="DataLanguage"></param>
        /// <returns>InventoryByWarehouse[]</returns>
        public InventoryByWarehouse[] GetAllWarehouse(string accesstoken, string companyName, string EmployeeNum, string DataLanguage)
        {
            string methodName = className + ".GetAllWarehouse";
            string parameters = String.Empty;
            InventoryByWarehouse[] inventory = null;

            try
            {
                // Tracing and token validation both key on EmployeeNum, the only employee argument
                // this method takes.
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);

                if (isTracelogEnabled)
                {
                    // The summary holds only the company; EmployeeNum appears as the log entry's
                    // employee argument instead. Because "Company:" + null yields "Company:", the
                    // text is non-empty whenever tracing ran, so the catch block never overwrites
                    // it.
                    parameters = "Company:" + companyName;
                    LogUtility.AddLogDetails(EmployeeNum, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                if (!Security.ValidateAccessToken(EmployeeNum, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Returns the manager's array as-is. No part code is involved here, unlike
                // GetInventoryByWarehouse.
                inventory = PartManager.GetAllWarehouse(companyName, EmployeeNum, DataLanguage);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNum, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Company:" + companyName;
                }

                LogUtility.AddLogDetails(EmployeeNum, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return inventory;
        }

        #endregion

        #region GetInventoryByWarehouse

        /// <summary>
        /// This service method will fetch the Warehouse information for the 
        /// logged in technician warehouse and that particular part code
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        /// <param name="partCode"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns>InventoryByWarehouse[]</returns>
        public InventoryByWarehouse[] GetInventoryByWarehouse(string accesstoken, string companyName, 
            string partCode, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetInventoryByWarehouse";
            string parameters = String.Empty;
            InventoryByWarehouse[] inventory = null;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // The summary covers employeeNo, partCode and companyName; DataLanguage is
                    // forwarded without being logged.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "partCode:" + partCode + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The third argument is fixed to an empty string, since this operation takes no
                // warehouse code from the caller.
                inventory = PartManager.GetInventoryByWarehouse(companyName,
                    partCode, "", employeeNo, DataLanguage);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "partCode:" + partCode + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return inventory;
        }

        #endregion

        #region GetInventoryByWarehouseLocation
        /// <summary>
        /// This service method will fetch the Location information for the 
        /// the selected warehouse and that particular part code
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        /// <param name="partCode"></param>
        /// <param name="warehouseCode"></param> 
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// 
        /// <returns>InventoryByWarehouse[]</returns>
        public InventoryByWarehouse[] GetInventoryByWarehouseLocation(string accesstoken, string companyName,
            string partCode, string warehouseCode, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetInventoryByWarehouseLocation";
            string parameters = String.Empty;
            InventoryByWarehouse[] inventory = null;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // Adds warehouseCode to the summary, the one argument that separates this
                    // lookup from GetInventoryByWarehouse. The order here is company, part,
                    // warehouse.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine +
                        "partCode:" + partCode + Environment.NewLine +
                        "warehouseCode:" + warehouseCode + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The caller's warehouseCode, including a null or empty one, is forwarded as given
                // to the location-level manager method.
                inventory = PartManager.GetInventoryByWarehouseLocation(companyName,
                    partCode, warehouseCode, employeeNo, DataLanguage);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine +
                        "partCode:" + partCode + Environment.NewLine +
                        "warehouseCode:" + warehouseCode + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return inventory;
        }
        #endregion

        #region GetPriceOfPart

        /// <summary>
        /// This service method will fetch the price, cost and currency information 
        /// for the selected part
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName">Company Name</param>
        /// <param name="businessPartnerId">Business Partner Id</param>
        /// <param name="partCode"></param>
        /// <param name="partQuantity"></param>
        /// <param name="unit"></param>
        /// <param name="so"></param>
        /// <param name="sos"></param>
        /// <param name="employeeNo"></param>
        /// <returns>Part</returns>
        public Part GetPriceOfPart(string accesstoken, string companyName, string businessPartnerId, string businessPartnerCurrency, string partCode,
            decimal partQuantity, string unit, string so, string sos, string employeeNo)
        {
            string methodName = className + ".GetPriceOfPart";
            string parameters = String.Empty;
            // Starts as an empty Part. Any normal return passes through the assignment from the
            // manager below, and every failure rethrows, so this initial instance is never what
            // the caller receives.
            Part part = new Part();

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // companyName is written twice, once labelled Company and once companyName.
                    // businessPartnerCurrency and partQuantity are forwarded but not logged, and
                    // the employee appears only as the log entry's employee argument.
                    parameters = "Parameters -Company: " + companyName + Environment.NewLine +
                                 "partCode: " + partCode + Environment.NewLine +
                                 "businessPartnerId: " + businessPartnerId + Environment.NewLine +
                                 "unit:" + unit + Environment.NewLine +
                                 "SO :" + so + Environment.NewLine +
                                 "SOS :" + sos + Environment.NewLine +
                                 "companyName:" + companyName + Environment.NewLine;

                    // As in the other methods, the start entry precedes the token check, so
                    // rejected price requests are still traced.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // The price lookup is an instance method on PartManager, unlike the static lookups
                // above; a new manager is created for this call alone.
                var partMng = new PartManager();
                // Forwards every argument except the token, in the order it arrived, so the
                // returned Part is exactly the manager's result.
                part = partMng.GetPriceOfPart(companyName, businessPartnerId, businessPartnerCurrency,
                    partCode, partQuantity, unit, so, sos, employeeNo);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Parameters -Company: " + companyName + Environment.NewLine +
                                 "partCode: " + partCode + Environment.NewLine +
                                 "businessPartnerId: " + businessPartnerId + Environment.NewLine +
                                 "unit:" + unit + Environment.NewLine +
                                 "SO :" + so + Environment.NewLine +
                                 "SOS :" + sos + Environment.NewLine +
                                 "companyName:" + companyName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return part;
        }

        #endregion

        #region AddPart
        /// <summary>
        /// Add Part service method
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="partCode"></param>
        /// <param name="partQuantity"></param>
        /// <param name="serviceWarehouse"></param>
        /// <param name="employeeno"></param>
        /// <returns></returns>
        public string AddPart(string accesstoken, string companyName, string serviceOrder, string segment, string partCode,
            decimal partQuantity, string serviceWarehouse, string employeeno)
        {
            string methodName = className + ".AddPart";
            string parameters = String.Empty;
            // Left unassigned. The compiler accepts the final return because the only path
            // reaching it runs through the manager call, and both catch blocks throw.
            string result;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);

                if (isTracelogEnabled)
                {
                    // serviceWarehouse is not logged. The partCode label has no colon, so part
                    // "P7" appears as "partCodeP7". partQuantity uses decimal.ToString under the
                    // current culture, so 2.5 may appear as "2,5". The last line has no trailing
                    // newline.
                    parameters = "Parameters - companyName:" + companyName + Environment.NewLine +
                        "serviceOrder:" + serviceOrder + Environment.NewLine +
                        "segment:" + segment + Environment.NewLine +
                        "partCode" + partCode + Environment.NewLine +
                        "partQuantity:" + partQuantity.ToString();

                    LogUtility.AddLogDetails(employeeno, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeno, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Instance call, like GetPriceOfPart; the manager's string result is returned to
                // the caller unchanged.
                PartManager partmanager = new PartManager();

                result = partmanager.AddPart(companyName, serviceOrder, segment, partCode, partQuantity, serviceWarehouse, employeeno);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeno, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (CommunicationException e)
            {
                // CommunicationException is the System.ServiceModel failure type. It must be
                // caught before the general Exception handler, because C# rejects a catch clause
                // that follows a more general one. Here it is logged with the summary and then
                // replaced.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - companyName:" + companyName + Environment.NewLine +
                        "serviceOrder:" + serviceOrder + Environment.NewLine +
                        "segment:" + segment + Environment.NewLine +
                        "partCode" + partCode + Environment.NewLine +
                        "partQuantity:" + partQuantity.ToString();
                }

                LogUtility.AddLogDetails(employeeno, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, e.Message, e.StackTrace);

                // The new Exception carries only the text "GenericBDEError" and no inner
                // exception. The caller loses the original type, message and stack trace, which
                // survive only in the log entry above.
                throw new Exception("GenericBDEError");
            }
            catch (Exception exception)
            {
                // Every other failure, including the UnauthorizedAccessException from the token
                // check, is logged and rethrown as-is.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - companyName:" + companyName + Environment.NewLine +
                        "serviceOrder:" + serviceOrder + Environment.NewLine +
                        "segment:" + segment + Environment.NewLine +
                        "partCode" + partCode + Environment.NewLine +
                        "partQuantity:" + partQuantity.ToString();
                }

                LogUtility.AddLogDetails(employeeno, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return result;
        }
        #endregion

        #region GetServiceOrderParts
        /// <summary>
        /// This service method will fetch the parts information of 
        /// the customer order
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns>ServiceOrderParts[]</returns>
        public ServiceOrderParts[] GetServiceOrderParts(string accesstoken, string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage)
        {
            string methodName = className + ".GetServiceOrderParts";
            string parameters = String.Empty;
            // Holds the whole ServiceOrderParts array from the manager; null is returned only if
            // the manager returns null.
            ServiceOrderParts[] part = null;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // Summary for company, service order and segment. segment is a string here,
                    // whereas DeletePart and UpdatePartQuantity take it as an int.
                    parameters = "Parameters - Company: " + companyName + Environment.NewLine +
                        "serviceOrder: " + serviceOrder + Environment.NewLine +
                        "Segment: " + segment + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Static manager call keyed by company, service order and segment, with
                // DataLanguage passed last.
                part = PartManager.GetServiceOrderParts(companyName,
                    serviceOrder, segment, employeeNo, DataLanguage);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - Company: " + companyName + Environment.NewLine +
                        "serviceOrder: " + serviceOrder + Environment.NewLine +
                        "Segment: " + segment + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return part;
        }
        #endregion

        #region PickNConfirm
        /// <summary>
        /// Runs the static PartManager.PickNConfirm for one service order segment and returns its
        /// string result. It follows the usual trace, token and logging steps, and replaces a
        /// CommunicationException the same way AddPart does.
        /// </summary>
        public string PickNConfirm(string accesstoken, string companyName, string serviceOrder, string segment, string EmployeeNum)
        {
            string methodName = className + ".PickNConfirm";
            string parameters = String.Empty;
            // Initialized to empty, but only the manager's result is ever returned, because every
            // failure path throws.
            string result = string.Empty;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);

                if (isTracelogEnabled)
                {
                    // The start text has no newline between the service order and companyName, so
                    // "SO1" and "C1" give "Parameters - serviceOrder:SO1companyName:C1", and
                    // segment is left out. Calling ToString on a null serviceOrder throws
                    // NullReferenceException before parameters is assigned. The general handler
                    // catches it and builds its own summary format.
                    parameters = "Parameters - serviceOrder:" + serviceOrder.ToString() +
                                 "companyName:" + companyName + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNum, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(EmployeeNum, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Static call; segment stays a string, as in GetServiceOrderParts.
                result = PartManager.PickNConfirm(companyName, serviceOrder, segment, EmployeeNum);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNum, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (CommunicationException e)
            {
                // This layout, which includes segment, is used only when tracing did not build the
                // start text. A traced call reuses its start text, so its failure entry lacks
                // segment.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - Company: " + companyName + Environment.NewLine +
                        "serviceOrder: " + serviceOrder + Environment.NewLine +
                        "Segment: " + segment + Environment.NewLine;
                }

                LogUtility.AddLogDetails(EmployeeNum, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, e.Message, e.StackTrace);

                // Same replacement as in AddPart: the caller gets a plain Exception reading
                // "GenericBDEError".
                throw new Exception("GenericBDEError");
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - Company: " + companyName + Environment.NewLine +
                        "serviceOrder: " + serviceOrder + Environment.NewLine +
                        "Segment: " + segment + Environment.NewLine;
                }

                LogUtility.AddLogDetails(EmployeeNum, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return result;
        }
        #endregion

        #region DeletePart
        /// <summary>
        /// DeletePart
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="part"></param>
        /// <param name="quantity"></param>
        /// <param name="lineNo"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string DeletePart(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo)
        {
            string methodName = className + ".DeletePart";
            string parameters = String.Empty;
            string result = string.Empty;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // Each value after the first starts on a new line with ", ". The int segment,
                    // double quantity and int lineNo are formatted by ToString under the current
                    // culture; for example segment 10, quantity 1.5 and lineNo 3 give ", segment:
                    // 10", ", partQuantity: 1.5" and ", lineNo: 3".
                    parameters = "Parameters -Company: " + company + Environment.NewLine +
                                 ", serviceOrder: " + serviceOrder + Environment.NewLine +
                                 ", segment: " + segment.ToString() + Environment.NewLine +
                                 ", partCode: " + part + Environment.NewLine +
                                 ", partQuantity: " + quantity.ToString() + Environment.NewLine +
                                 ", lineNo: " + lineNo.ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Instance manager call; the numeric segment, quantity and lineNo are forwarded
                // without conversion.
                var partMng = new PartManager();
                result = partMng.DeletePart(company, serviceOrder, segment, part, quantity, lineNo, employeeNo);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                // The fallback summary names only company, service order and segment. Part,
                // quantity and lineNo therefore reach an exception entry only when tracing had
                // already built the full start text.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - Company: " + company + Environment.NewLine +
                                 "serviceOrder: " + serviceOrder + Environment.NewLine +
                                 "Segment: " + segment.ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return result;
        }
        #endregion

        #region UpdatePartQuantity
        /// <summary>
        /// UpdatePartQuantity
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="part"></param>
        /// <param name="quantity"></param>
        /// <param name="lineNo"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string UpdatePartQuantity(string accesstoken, string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo)
        {
            string methodName = className + ".UpdatePartQuantity";
            string parameters = String.Empty;
            string result = string.Empty;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // A single line with comma separators and no newlines. Company "C1", order
                    // "SO1", segment 2, part "P9", quantity 1.5 and lineNo 3 produce "Parameters
                    // -Company: C1, serviceOrder: SO1, segment: 2, partCode: P9, partQuantity:
                    // 1.5, lineNo: 3".
                    parameters = "Parameters -Company: " + company +
                         ", serviceOrder: " + serviceOrder +
                         ", segment: " + segment.ToString() +
                         ", partCode: " + part +
                         ", partQuantity: " + quantity.ToString() +
                         ", lineNo: " + lineNo.ToString();

                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_START, parameters);
                }

                // The token check follows the start entry as elsewhere; the catch logs a rejection
                // with the same one-line summary.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                var partMng = new PartManager();
                // Same argument list as DeletePart, passed to the manager's UpdatePartQuantity;
                // the returned string goes back to the caller unchanged.
                result = partMng.UpdatePartQuantity(company, serviceOrder, segment, part, quantity, lineNo, employeeNo);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName,
                        LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception exception)
            {
                // The fallback text is identical to the start text, so failure entries look the
                // same whether or not tracing was on.
                if (parameters == String.Empty)
                {
                    parameters = "Parameters -Company: " + company +
                                 ", serviceOrder: " + serviceOrder +
                                 ", segment: " + segment.ToString() +
                                 ", partCode: " + part +
                                 ", partQuantity: " + quantity.ToString() +
                                 ", lineNo: " + lineNo.ToString();
                }

                LogUtility.AddLogDetails(employeeNo, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }
            return result;
        }
        #endregion

        #region GetVanWareHouseDetails
        /// <summary>
        /// GetVanWareHouseDetails
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="EmployeeNum"></param>
        /// <param name="DataLanguage"></param>
        /// <param name="loggedInEmployeeNo"></param>
        /// <returns></returns>
        public List<VanWareHouseDetails> GetVanWareHouseDetails(string accesstoken, string company, string EmployeeNum, string DataLanguage, string loggedInEmployeeNo)
        {
            string methodName = className + ".GetVanWareHouseDetails";
            string parameters = String.Empty;
            // Starts as an empty list but is replaced by the manager's list, so a null from the
            // manager is returned as null rather than as this empty list.
            List<VanWareHouseDetails> list = new List<VanWareHouseDetails>();

            try
            {
                // Tracing, token validation and all log entries key on loggedInEmployeeNo.
                // EmployeeNum is only forwarded to the manager and written into the summary.
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (isTracelogEnabled)
                {
                    // Single-line summary: company "C1" and EmployeeNum "E7" give "Company: C1,
                    // EmployeeNum: E7". DataLanguage is not logged.
                    parameters = "Company: " + company + ", EmployeeNum: " + EmployeeNum;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                var partMng = new PartManager();
                // Instance call that receives EmployeeNum, not loggedInEmployeeNo, so the employee
                // looked up and the employee authorized may differ.
                list = partMng.GetVanWareHouseDetails(company, EmployeeNum, DataLanguage);

                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName,
                         LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Company: " + company + ", EmployeeNum: " + EmployeeNum;
                }

                // Logged under loggedInEmployeeNo, matching the start entry, even though the
                // summary names EmployeeNum.
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return list;
        }
        #endregion

        #region SetVanWareHouseDetails
        /// <summary>
        /// SetVanWareHouseDetails
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="VanWareHouseDetails"></param>
        /// <param name="company"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public string SetVanWareHouseDetails(string accesstoken, List<VanWareHouseDetails> VanWareHouseDetails, string company, string employeeNo)
        {
            string methodName = className + ".SetVanWareHouseDetails";
            string parameters = String.Empty;
            string result = string.Empty;
            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTracelogEnabled)
                {
                    // Only company and employee go into the start text; neither the contents nor
                    // the size of the VanWareHouseDetails list are logged.
                    parameters = "Company: " + company + ", EmployeeNum: " + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The list is handed to the manager as received, with no null or emptiness check
                // in this method.
                var partMng = new PartManager();
                result = partMng.SetVanWareHouseDetails(VanWareHouseDetails, company, employeeNo);

            }
            catch
            {
                // The bare catch rethrows every exception unchanged and writes no exception entry.
                // This method also writes no end entry, so a traced call leaves only its start
                // entry.
                throw;
            }

            return result;
        }
        #endregion

        #region ReturnParts
        /// <summary>
        /// ReturnParts
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="partQuantity"></param>
        /// <param name="serviceWarehouse"></param>
        /// <param name="employeeno"></param>
        /// <param name="lineNo"></param>
        /// <param name="IsCreateReturnReceipt"></param>
        /// <returns></returns>
        public pribeVik.CommonComponents.DataContracts.KeyValuePair[] ReturnParts(string accesstoken, string companyName, string serviceOrder, string segment,
            decimal partQuantity, string serviceWarehouse, string employeeno,string lineNo, bool IsCreateReturnReceipt)
        {

            // A four-element array whose slots are all null. Every normal return passes through
            // the manager assignment below and every failure throws, so this array itself is never
            // returned.
            pribeVik.CommonComponents.DataContracts.KeyValuePair[] result = new pribeVik.CommonComponents.DataContracts.KeyValuePair[4];
            string methodName = className + ".ReturnParts";
            string parameters = String.Empty;

            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (isTracelogEnabled)
                {
                    // Labels after serviceOrder have no colons and segment is written twice, so
                    // segment "2" and lineNo "5" give "segment2segment2" and "lineNo5".
                    // IsCreateReturnReceipt is not logged.
                    parameters = "companyName:" + companyName + Environment.NewLine +
                    "serviceOrder:" + serviceOrder + Environment.NewLine +
                    "segment" + segment + "segment" + segment + Environment.NewLine +                    
                    "partqty" + partQuantity.ToString() + Environment.NewLine +
                    "serviceWarehouse" + serviceWarehouse + Environment.NewLine +
                    "lineNo" + lineNo;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(employeeno, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                var partMng = new PartManager();

                // Forwards lineNo as a string together with the IsCreateReturnReceipt flag. The
                // manager's KeyValuePair array, of whatever length it produces, goes back to the
                // caller.
                result = partMng.ReturnParts(companyName, serviceOrder, segment, partQuantity, 
                    serviceWarehouse, employeeno,lineNo, IsCreateReturnReceipt);
                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (CommunicationException e)
            {
                if (parameters == String.Empty)
                {
                    // The doubled assignment stores the text once; this fallback matches the start
                    // text.
                    parameters = parameters = "companyName:" + companyName + Environment.NewLine +
                    "serviceOrder:" + serviceOrder + Environment.NewLine +
                    "segment" + segment + "segment" + segment + Environment.NewLine +                 
                    "partqty" + partQuantity.ToString() + Environment.NewLine +
                    "serviceWarehouse" + serviceWarehouse + Environment.NewLine +
                    "lineNo" + lineNo;
                }

                LogUtility.AddLogDetails(employeeno, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, e.Message, e.StackTrace);

                // As in AddPart, a CommunicationException reaches the caller only as a plain
                // Exception reading "GenericBDEError".
                throw new Exception("GenericBDEError");
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = parameters = "companyName:" + companyName + Environment.NewLine +
                    "serviceOrder:" + serviceOrder + Environment.NewLine +
                    "segment" + segment + "segment" + segment + Environment.NewLine +               
                    "partqty" + partQuantity.ToString() + Environment.NewLine +
                    "serviceWarehouse" + serviceWarehouse + Environment.NewLine +
                     "lineNo" + lineNo;
                }

                LogUtility.AddLogDetails(employeeno, methodName,
                    LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                    String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return result;
        }
        #endregion

        #region GetVanWareHouseDetailsFilter
        /// <summary>
        /// GetVanWareHouseDetailsFilter
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="EmployeeNum"></param>
        /// <param name="WarehouseCode"></param>
        /// <param name="DataLanguage"></param>
        /// <param name="loggedInEmployeeNo"></param>
        /// <returns></returns>
        public List<VanWareHouseDetails> GetVanWareHouseDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, string DataLanguage, string loggedInEmployeeNo)
        {
            string methodName = className + ".GetVanWareHouseDetailsFilter";
            string parameters = String.Empty;
            List<VanWareHouseDetails> list = new List<VanWareHouseDetails>();
            try
            {
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (isTracelogEnabled)
                {
                    parameters = "Company: " + company + ", EmployeeNum: " + EmployeeNum;
                    // The warehouse is appended only when WarehouseCode is neither null nor empty,
                    // with no separator. "Company: C1, EmployeeNum: E7" plus warehouse "W2"
                    // becomes "Company: C1, EmployeeNum: E7WareHouse: W2".
                    if (!string.IsNullOrEmpty(WarehouseCode))
                        parameters = parameters + "WareHouse: " + WarehouseCode;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                var partMng = new PartManager();
                // WarehouseCode is forwarded even when null or empty; the manager receives it as
                // given.
                list = partMng.GetVanWareHouseDetailsFilter(company, EmployeeNum, WarehouseCode, DataLanguage);


                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName,
                         LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Company: " + company + ", EmployeeNum: " + EmployeeNum;
                }

                // This append sits outside the empty-check block. When tracing already put the
                // warehouse into parameters, it is added a second time, as in "...E7WareHouse:
                // W2WareHouse: W2"; when tracing was off, it is added once.
                if (!string.IsNullOrEmpty(WarehouseCode))
                    parameters = parameters + "WareHouse: " + WarehouseCode;

                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, String.Empty, exception.Message, exception.StackTrace);
                throw;
            }

            return list;
        }
        #endregion

        #region GetWarehouseForAutoSuggest

        /// <summary>
        /// Gets the Warehouse For Auto Suggest
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="companyName"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public InventoryByWarehouse[] GetWarehouseForAutoSuggest(string accesstoken, string companyName, string employeeNo,string SearchText,int noOfRecords, string DataLanguage, string loggedInEmployeeNo)
        {
            string methodName = className + ".GetWarehouseForAutoSuggest";
            string parameters = String.Empty;

            try
            {
                // Tracing and log entries key on employeeNo, while the token is validated against
                // loggedInEmployeeNo in the check below; the manager receives employeeNo.
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (isTracelogEnabled)
                {
                    // SearchText, noOfRecords and DataLanguage are not logged. The start text
                    // labels the company "Company:", while the fallback in the catch uses
                    // "companyName:" with a trailing newline.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "Company:" + companyName;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                // Returns straight from inside the try, so this method never writes an end entry;
                // an exception from the manager still reaches the catch block.
                return PartManager.GetWarehouseForAutoSuggest(companyName, employeeNo, SearchText, noOfRecords ,DataLanguage);
            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                        "companyName:" + companyName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, 
                    String.Empty, exception.Message, exception.StackTrace);
                // Rethrown unchanged, so on failure the caller gets the exception and no result.
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Get Van Technician Details for auto suggestion
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="company"></param>
        /// <param name="EmployeeNum"></param>
        /// <param name="WarehouseCode"></param>
        /// <param name="DataLanguage"></param>
        /// <param name="loggedInEmployeeNo"></param>
        /// <returns></returns>
        public List<VanTechnicianDetails> GetVanTechnicianDetailsFilter(string accesstoken, string company, string EmployeeNum, string WarehouseCode, 
            string DataLanguage, string loggedInEmployeeNo)
        {
            string methodName = className + ".GetVanTechnicianDetailsFilter";
            string parameters = String.Empty;
            List<VanTechnicianDetails> list = new List<VanTechnicianDetails>();

            try
            {
                // Same employee split as the van warehouse filter: loggedInEmployeeNo drives
                // tracing, the token check and log entries, while EmployeeNum and WarehouseCode
                // are forwarded for the lookup.
                bool isTracelogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);

                if (isTracelogEnabled)
                {
                    parameters = "Company: " + company + ", EmployeeNum: " + EmployeeNum;

                    // Appends the warehouse, without a separator, only when one was given.
                    if (!string.IsNullOrEmpty(WarehouseCode))
                        parameters = parameters + "WareHouse: " + WarehouseCode;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                //Validate Access Token
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }

                var partMng = new PartManager();

                // Instance call whose list replaces the empty list created above, even when the
                // manager returns null.
                list = partMng.GetVanTechnicianDetailsFilter(company, EmployeeNum, WarehouseCode, DataLanguage);


                if (isTracelogEnabled)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName,
                         LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception exception)
            {
                if (parameters == String.Empty)
                {
                    parameters = "Company: " + company + ", EmployeeNum: " + EmployeeNum;
                }

                // Sits outside the empty check, as in GetVanWareHouseDetailsFilter, so a traced
                // failure with a warehouse code logs that code twice.
                if (!string.IsNullOrEmpty(WarehouseCode))
                    parameters = parameters + "WareHouse: " + WarehouseCode;

                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, 
                    parameters, String.Empty, exception.Message, exception.StackTrace);

                throw;
            }

            return list;
        }
    }
}
