/*
 * Serves parts screens through two back ends. Most read methods pick a stored procedure by data
 * language, run it through SqlHelper on the eXtendConnectionString and return the raw DataSet.
 * Pricing, add, delete, quantity, pick-and-confirm, return and receipt calls fill one-entry
 * request arrays for web-service proxies, each set up with a company activation, URL and timeout.
 * Replies from service-order and pick-and-confirm calls are scanned for ERROR messages, which are
 * joined and thrown with Source "eXtend" so the same method can catch them and return them as
 * text; other web-service failures are logged and replaced by "GenericBDEError". ReturnParts
 * resets a per-thread status array, and CreatePartsReceipt then adds its result to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using PS = pribeVik.ServiceTechManager.PricingService;
using SO = pribeVik.ServiceTechManager.ServiceOrderService;
using PNC = pribeVik.ServiceTechManager.PickNConfirm;
using pribeVik.ServiceTechManager.ServiceManagerDAL;

using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using EstConstants = pribeVik.DataLibrary.Constants;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.ServiceTechManager.ServiceManagerDAL
{
    /// <summary>
    /// Every instance method builds its own proxy or SqlParameter array per call and keeps nothing
    /// on the instance. The only shared data are the static className and the thread-static status
    /// array used by ReturnParts and CreatePartsReceipt.
    /// </summary>
    public class PartDAL
    {
        /// <summary>
        /// Prefix for the sourceName tag each method passes to LogUtility; joined with
        /// MethodBase.GetCurrentMethod().Name it yields text such as "PartDAL.GetAllWarehouse", so
        /// log entries name their method without hard-coded strings.
        /// </summary>
        static string className = typeof(PartDAL).Name;

        /// <summary>
        /// To Get Parts List For Autosugget
        /// </summary>
        /// <param name="strSearchText">search Text</param>
        /// <param name="noOfRecords">no Of Records</param>
        /// <param name="companyName">company Name</param>
        public DataSet GetPartsForAutoSuggest(string strSearchText, int noOfRecords, string companyName
            , string serviceCenter
            , string searchDesc
            , string searchSeparate
            , string employeeNo
            , string DataLanguage)
        {
            // Tag used for every start, end and exception entry of this call, e.g.
            // "PartDAL.GetPartsForAutoSuggest".
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            // Stays empty unless tracing is on; the catch block tests for the empty string to
            // decide whether it must build the parameter text itself, so exception entries carry
            // the inputs even when start and end tracing is off.
            string logParams = string.Empty;
            DataSet dsPartsAutoSuggest = null;
            try
            {
                // The && short-circuits, so LogUtility.GetEmpForTraceLog is consulted only when
                // LoggingConstants.EnableLog is true; the result gates both the start and the end
                // entry of this call.
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    // Calls ToString() on strSearchText, so the search text is expected to be
                    // non-null; the same text is rebuilt in the catch block, and the two must be
                    // kept in step when parameters change.
                    logParams = "Parameters -strSearchText:" + strSearchText.ToString()
                    + System.Environment.NewLine + "noOfRecords:" + noOfRecords.ToString()
                    + System.Environment.NewLine + "companyName:" + companyName
                    + ",searchDesc:" + searchDesc + ",searchSeparate:" + searchSeparate;
                    // The start entry carries the parameter text; the matching end entry carries
                    // none.
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // A null or empty language falls back to "en_US", which selects the plain
                // procedure; any other code, e.g. "de_DE", selects the _ML variant. The normalized
                // value is also what goes out as the DLCode parameter.
                DataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = DataLanguage != "en_US" ? LocalDBProperties.GET_PARTS_FOR_AUTOSUGGEST_ML : LocalDBProperties.GET_PARTS_FOR_AUTOSUGGEST;
                // Seven parameters named by LocalDBProperties constants; noOfRecords goes out as
                // an int here, whereas GetWarehouseForAutoSuggest sends its record count as text.
                SqlParameter[] sqlParams = new SqlParameter[7]
                {
                        new SqlParameter(LocalDBProperties.Param_CompanyName, companyName),
                        new SqlParameter(LocalDBProperties.Param_SearchText, strSearchText),
                        new SqlParameter(LocalDBProperties.Param_NoOfRecords, noOfRecords),
                        new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter),
                        new SqlParameter(LocalDBProperties.Param_SearchDesc, searchDesc),
                        new SqlParameter(LocalDBProperties.Param_SearchSeprate, searchSeparate),
                        new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage)
                };
                // Runs the chosen procedure against the eXtendConnectionString and hands back its
                // DataSet untouched; shaping rows and handling an empty result are left to
                // callers.
                dsPartsAutoSuggest = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);

                if (withTraceLog)
                {
                    // Written only after ExecuteDataset returns, so a trace with a start entry but
                    // no end entry points to an exception, which the catch logs separately.
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Builds the parameter text here only when tracing did not, so the exception entry
                // has the inputs without them being built twice.
                if (logParams == string.Empty)
                {
                    logParams = "Parameters -strSearchText:" + strSearchText.ToString()
                    + System.Environment.NewLine + "noOfRecords:" + noOfRecords.ToString()
                    + System.Environment.NewLine + "companyName:" + companyName
                    + ",searchDesc:" + searchDesc + ",searchSeparate:" + searchSeparate;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                // throw; rethrows the original exception with its stack trace intact, unlike the
                // web-service methods below, which replace it with a generic one.
                throw;
            }
            return dsPartsAutoSuggest;
        }

        /// <summary>
        /// Same query pattern as GetPartsForAutoSuggest with four parameters and no record limit;
        /// the result is returned exactly as the procedure produced it.
        /// </summary>
        public DataSet GetReplacementParts(string strSearchText, string companyName, string serviceCenter, string employeeNo, string DataLanguage)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            DataSet dsReplacementParts = null;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    logParams = "Parameters - strSearchText:" + strSearchText.ToString()
                    + System.Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // Null or empty language becomes "en_US" and picks GET_REPLACEMENT_PARTS; anything
                // else picks GET_REPLACEMENT_PARTS_ML.
                DataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = DataLanguage != "en_US" ? LocalDBProperties.GET_REPLACEMENT_PARTS_ML : LocalDBProperties.GET_REPLACEMENT_PARTS;
                SqlParameter[] sqlParams = new SqlParameter[4]
                {
                        new SqlParameter(LocalDBProperties.Param_CompanyName, companyName),
                        new SqlParameter(LocalDBProperties.Param_SearchText, strSearchText),
                        new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter),
                        new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage)
                };
                dsReplacementParts = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);

                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - strSearchText:" + strSearchText.ToString()
                    + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsReplacementParts;
        }

        /// <summary>
        /// The employee number serves both as the LogUtility trace key and as the Param_EmployeeNo
        /// procedure parameter.
        /// </summary>
        public DataSet GetAllWarehouse(string companyName, string EmployeeNum, string dataLanguage)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            DataSet dsAllWarehouse = null;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (withTraceLog)
                {
                    logParams = "Parameters -companyName: " + companyName
                        + System.Environment.NewLine + "EmployeeNo" + EmployeeNum;
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // Normalized into a new local instead of overwriting the parameter; null or ""
                // gives "en_US" and the plain GET_ALL_WAREHOUSES procedure.
                string DataLanguage = string.IsNullOrEmpty(dataLanguage) ? "en_US" : dataLanguage;
                string procName = ((DataLanguage != "en_US")) ? LocalDBProperties.GET_ALL_WAREHOUSES_ML : LocalDBProperties.GET_ALL_WAREHOUSES;
                SqlParameter[] sqlParams = new SqlParameter[3]
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyName),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNo,EmployeeNum),
                    new SqlParameter(LocalDBProperties.Param_DLCode,DataLanguage)
                };
                // Any SQL failure is logged with the company and employee text and rethrown
                // unchanged.
                dsAllWarehouse = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters -companyName: " + companyName
                        + System.Environment.NewLine + "EmployeeNo" + EmployeeNum;
                }
                LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;

            }

            return dsAllWarehouse;
        }


        /// <summary>
        /// Returns per-warehouse stock rows for one part within a service center; unlike most
        /// siblings it also sends the employee number to the procedure.
        /// </summary>
        public DataSet GetInventoryByWarehouse(string companyName, string partCode, string serviceCenter, string employeeNo, string DataLanguage)
        {
            DataSet dsWarehouse = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    // partCode.ToString() needs a non-null part code; the label text is repeated
                    // in the catch block and should stay identical there.
                    logParams = "Parameters- partCode: " + partCode.ToString()
                        + System.Environment.NewLine + "companyName:" + companyName
                        + System.Environment.NewLine + "serviceCener:" + serviceCenter + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                DataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = (DataLanguage != "en_US") ? LocalDBProperties.GET_INVENTORY_BY_WAREHOUSE_ML : LocalDBProperties.GET_INVENTORY_BY_WAREHOUSE;
                // Five parameters; employeeNo.Trim() strips padding only for the query, so
                // employeeNo must be non-null, and the untrimmed value remains the log key.
                SqlParameter[] sqlParams = new SqlParameter[5]
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyName ),
                    new SqlParameter(LocalDBProperties.Param_PartCode, partCode),
                    new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter),
                    new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNum,employeeNo.Trim())
                };
                // The DataSet comes back as the procedure shaped it; no row or table count is
                // checked.
                dsWarehouse = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters- partCode: " + partCode.ToString() + System.Environment.NewLine
                        + "companyName:" + companyName + System.Environment.NewLine + "serviceCener:" + serviceCenter + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsWarehouse;
        }

        /// <summary>
        /// Takes a warehouse code instead of a service center and sends no employee parameter; when
        /// tracing, both partCode and warehouseCode are passed through ToString(), so neither may
        /// be null.
        /// </summary>
        public DataSet GetInventoryByWarehouseLocation(string companyName, string partCode, string warehouseCode, string employeeNo, string DataLanguage)
        {
            DataSet dsWarehouseLocation = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    logParams = "Parameters - partCode:" + partCode.ToString() + System.Environment.NewLine
                         + "warehouseCode:" + warehouseCode.ToString() + System.Environment.NewLine
                         + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // Null or empty language means "en_US" and GET_INVENTORY_BY_WAREHOUSE_LOCATION;
                // any other value uses the _ML procedure.
                DataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = DataLanguage != "en_US" ? LocalDBProperties.GET_INVENTORY_BY_WAREHOUSE_LOCATION_ML : LocalDBProperties.GET_INVENTORY_BY_WAREHOUSE_LOCATION;
                SqlParameter[] sqlParams = new SqlParameter[4]
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyName ),
                    new SqlParameter(LocalDBProperties.Param_PartCode, partCode),
                    new SqlParameter(LocalDBProperties.Param_WarehouseCode, warehouseCode),
                    new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage)
                };
                dsWarehouseLocation = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - partCode:" + partCode.ToString() + System.Environment.NewLine
                     + "warehouseCode:" + warehouseCode.ToString() + System.Environment.NewLine
                     + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;

            }
            return dsWarehouseLocation;
        }
        /// <summary>
        /// Prices a single part through ESTPricingService.GetNewPricingInfo for a business partner,
        /// service order and segment, and reshapes the reply into a DataSet with one two-column
        /// table per returned DataArea entry; any failure is logged and surfaces only as an
        /// Exception with message "GenericBDEError".
        /// </summary>
        public DataSet GetPriceOfPart(string companyName, string businessPartnerId, string businessPartnerCurrency,
                                            string partCode, decimal partQuantity, string unit, string so, string sos, string employeeNo)
        {
            // Created up front so that a reply with no DataArea entries still yields an empty
            // DataSet, with no tables, instead of null.
            DataSet ds = new DataSet();
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    logParams = "Parameters -Company: " + companyName + System.Environment.NewLine + ", partCode: " + partCode + System.Environment.NewLine + ", businessPartnerId: " + businessPartnerId + System.Environment.NewLine
                        + "unit:" + unit + System.Environment.NewLine + "so" + so + System.Environment.NewLine + "Sos" + sos;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // A fresh proxy per call; the URL from ApplicationParameters and the timeout from
                // EstConstants are read on every request.
                ServiceTechManager.PricingService.ESTPricingService servicePricing = new PricingService.ESTPricingService();
                ServiceTechManager.PricingService.ActivationType activation = new PricingService.ActivationType();
                // Convert.ToInt32 needs numeric text, e.g. "100" gives 100; non-numeric text
                // raises FormatException, which the catch turns into "GenericBDEError".
                // companySpecified marks the value as present, following the ...Specified pattern
                // of generated XML proxy types.
                activation.company = Convert.ToInt32(companyName);
                activation.companySpecified = true;
                servicePricing.Activation = activation;
                servicePricing.Url = ApplicationParameters.Instance.AppConfigs.BDEPricingService;
                servicePricing.Timeout = EstConstants.BDETimeout;
                ServiceTechManager.PricingService.GetNewPricingInfoResponseType GetNewPricingInfoResponseType = new PricingService.GetNewPricingInfoResponseType();
                ServiceTechManager.PricingService.GetNewPricingInfoRequestType GetNewPricingInfoRequestType = new PricingService.GetNewPricingInfoRequestType();
                // One DataArea entry holding one item line, so this call prices a single part
                // line.
                ServiceTechManager.PricingService.GetNewPricingInfoRequestTypeESTPricing[] dataArea = new PricingService.GetNewPricingInfoRequestTypeESTPricing[1];
                ServiceTechManager.PricingService.GetNewPricingInfoRequestTypeESTPricingItemPriceInfo[] orderItemLines = new PricingService.GetNewPricingInfoRequestTypeESTPricingItemPriceInfo[1];
                orderItemLines[0] = new PricingService.GetNewPricingInfoRequestTypeESTPricingItemPriceInfo();

                orderItemLines[0].busPartnerCurrency = businessPartnerCurrency;
                orderItemLines[0].partCode = partCode;

                // A zero quantity is sent as 1, e.g. 0 gives 1 and 2.5 stays 2.5; negative values
                // pass through unchanged.
                orderItemLines[0].partQuantity = ((partQuantity == decimal.Zero) ? (decimal.One) : partQuantity);

                orderItemLines[0].partUnitCode = unit;
                orderItemLines[0].serviceOrder = so;
                orderItemLines[0].segmentNumber = sos;

                dataArea[0] = new PricingService.GetNewPricingInfoRequestTypeESTPricing();
                dataArea[0].busPartnerId = businessPartnerId;
                // lang and mleLang are sent as empty strings rather than left null.
                dataArea[0].lang = "";
                dataArea[0].mleLang = "";
                dataArea[0].comp = companyName;
                dataArea[0].itemPriceInfo = orderItemLines;

                GetNewPricingInfoRequestType.DataArea = dataArea;
                // Blocking call bounded by EstConstants.BDETimeout; any failure of the call lands
                // in the catch and becomes "GenericBDEError".
                GetNewPricingInfoResponseType = servicePricing.GetNewPricingInfo(GetNewPricingInfoRequestType);

                // Only a non-null reply with at least one DataArea entry produces tables;
                // otherwise ds is returned with no tables.
                if (GetNewPricingInfoResponseType != null && GetNewPricingInfoResponseType.DataArea.Length > 0)
                {
                    foreach (PricingService.GetNewPricingInfoResponseTypeESTPricing ro in GetNewPricingInfoResponseType.DataArea)
                    {
                        PricingService.GetNewPricingInfoResponseTypeESTPricingItemPriceInfo[] priceDetail = new PricingService.GetNewPricingInfoResponseTypeESTPricingItemPriceInfo[ro.itemPriceInfo.Length];
                        priceDetail = ro.itemPriceInfo;
                        // Columns.Add(name) creates string columns, so each yourPrice value is
                        // stored as its string conversion, e.g. 12.50m becomes "12.50".
                        DataTable dt = new DataTable();
                        dt.Columns.Add("PartCode");
                        dt.Columns.Add("YourPrice");
                        foreach (PricingService.GetNewPricingInfoResponseTypeESTPricingItemPriceInfo p in ro.itemPriceInfo)
                        {
                            // Each row reuses the requested partCode rather than a code from the
                            // reply, so every row of the table carries the part that was asked
                            // for.
                            dt.Rows.Add(partCode, p.yourPrice);
                        }
                        ds.Tables.Add(dt);
                    }
                }
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters -Company: " + companyName + System.Environment.NewLine + ", partCode: " + partCode + System.Environment.NewLine + ", businessPartnerId: " + businessPartnerId + System.Environment.NewLine
                       + "unit:" + unit + System.Environment.NewLine + "so" + so + System.Environment.NewLine + "Sos" + sos;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                // The original exception is logged above and then replaced, so callers see only
                // "GenericBDEError" and must consult the log for the cause.
                throw new Exception("GenericBDEError");
            }
            return ds;
        }


        /// <summary>
        /// Batch pricing through RetrievePartPricingInfo. partCode, manufacturerCode, partQuantity
        /// and unit are parallel arrays read by position, so element i of each describes the same
        /// line. Unlike GetPriceOfPart, it writes no trace entries and takes no employee number.
        /// </summary>
        public DataSet GetPriceOfParts(string companyName, string businessPartnerId, string businessPartnerCurrency,
                                       string[] partCode,
                                       string[] manufacturerCode,
                                       decimal[] partQuantity, string[] unit)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;

            DataSet ds = new DataSet();
            try
            {
                ServiceTechManager.PricingService.ESTPricingService servicePricing = new PricingService.ESTPricingService();
                ServiceTechManager.PricingService.ActivationType activation = new PricingService.ActivationType();
                activation.company = Convert.ToInt32(companyName);
                activation.companySpecified = true;
                servicePricing.Activation = activation;
                servicePricing.Url = ApplicationParameters.Instance.AppConfigs.BDEPricingService;
                servicePricing.Timeout = EstConstants.BDETimeout;

                ServiceTechManager.PricingService.RetrievePartPricingInfoResponseType RetrievePartPricingInfoResponse = new PricingService.RetrievePartPricingInfoResponseType();
                ServiceTechManager.PricingService.RetrievePartPricingInfoRequestType RetrievePartPricingInfoRequest = new PricingService.RetrievePartPricingInfoRequestType();
                ServiceTechManager.PricingService.RetrievePartPricingInfoRequestTypeESTPricing[] dataArea = new PricingService.RetrievePartPricingInfoRequestTypeESTPricing[1];
                // Sized from partCode.Length; each of the other three arrays must have at least
                // that many elements, or indexing throws IndexOutOfRangeException, which ends as
                // "GenericBDEError". An empty partCode sends a request with no item lines.
                ServiceTechManager.PricingService.RetrievePartPricingInfoRequestTypeESTPricingItemPriceInfo[] orderItemLines = new PricingService.RetrievePartPricingInfoRequestTypeESTPricingItemPriceInfo[partCode.Length];

                int i = 0;
                // The loop keeps its own index i so that manufacturerCode[i], partQuantity[i] and
                // unit[i] line up with partCode[i].
                foreach (string part in partCode)
                {
                    orderItemLines[i] = new PricingService.RetrievePartPricingInfoRequestTypeESTPricingItemPriceInfo();
                    orderItemLines[i].busPartnerCurrency = businessPartnerCurrency;
                    orderItemLines[i].partCode = partCode[i];
                    orderItemLines[i].manufacturerCode = manufacturerCode[i];

                    // Zero quantities become 1 per line, e.g. {0, 3} is sent as {1, 3}.
                    orderItemLines[i].partQuantity = ((partQuantity[i] == decimal.Zero) ? (decimal.One) : partQuantity[i]);

                    orderItemLines[i].partUnitCode = unit[i];
                    // orderType goes out as an empty string on every line.
                    orderItemLines[i].orderType = "";

                    i++;
                }

                dataArea[0] = new PricingService.RetrievePartPricingInfoRequestTypeESTPricing();
                dataArea[0].busPartnerId = businessPartnerId;
                dataArea[0].lang = "";
                dataArea[0].mleLang = "";
                dataArea[0].comp = companyName;
                dataArea[0].itemPriceInfo = orderItemLines;

                RetrievePartPricingInfoRequest.DataArea = dataArea;
                // Blocking call with the same timeout as single-part pricing; its failure also
                // ends as "GenericBDEError".
                RetrievePartPricingInfoResponse = servicePricing.RetrievePartPricingInfo(RetrievePartPricingInfoRequest);

                if (RetrievePartPricingInfoResponse != null && RetrievePartPricingInfoResponse.DataArea.Length > 0)
                {
                    foreach (PricingService.RetrievePartPricingInfoResponseTypeESTPricing ro in RetrievePartPricingInfoResponse.DataArea)
                    {
                        PricingService.RetrievePartPricingInfoResponseTypeESTPricingItemPriceInfo[] priceDetail = new PricingService.RetrievePartPricingInfoResponseTypeESTPricingItemPriceInfo[ro.itemPriceInfo.Length];
                        priceDetail = ro.itemPriceInfo;
                        DataTable dt = new DataTable();
                        dt.Columns.Add("PartCode");
                        dt.Columns.Add("YourPrice");
                        foreach (PricingService.RetrievePartPricingInfoResponseTypeESTPricingItemPriceInfo p in ro.itemPriceInfo)
                        {
                            // Here rows take the part code from each reply line, so the table
                            // follows the reply's order and contents, not the request arrays.
                            dt.Rows.Add(p.partCode, p.yourPrice);
                        }
                        ds.Tables.Add(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Company:" + companyName + "BusinessPartnerID:" + businessPartnerId + "businessPartnerCurrency:" + businessPartnerCurrency;
                }
                // No employee number is available here, so the entry is logged under the literal
                // key "employee", and the array contents are not included in the parameter text.
                LogUtility.AddLogDetails("employee", sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw new Exception("GenericBDEError");
            }
            return ds;
        }



        /// <summary>
        /// Adds one part line to a service order segment through InsertPartDetails. Returns "" on
        /// success, or the joined ERROR texts when the service rejects the line; other failures are
        /// logged and rethrown as "GenericBDEError".
        /// </summary>
        public string AddPart(string companyName, string serviceOrder, string segment, string partCode, decimal partQuantity, string serviceWarehouse, string employeeno)
        {

            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string bdeErrMsg = string.Empty;

            // Proxy setup sits before the try, so a non-numeric companyName throws FormatException
            // straight to the caller, without logging or wrapping.
            SO.ESTServiceOrderService serviceSO = new SO.ESTServiceOrderService();
            SO.ActivationType activation = new SO.ActivationType();
            activation.company = Convert.ToInt32(companyName);
            activation.companySpecified = true;
            serviceSO.Activation = activation;
            serviceSO.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            serviceSO.Timeout = EstConstants.BDETimeout;
            SO.InsertPartDetailsRequestTypeESTServiceOrder[] dataArea = new SO.InsertPartDetailsRequestTypeESTServiceOrder[1];
            SO.InsertPartDetailsRequestType requests = new SO.InsertPartDetailsRequestType();
            SO.InsertPartDetailsResponseType response = new SO.InsertPartDetailsResponseType();

            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (withTraceLog)
                {
                    logParams = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "partCode" + partCode + "partQuantity:" + partQuantity.ToString();
                    LogUtility.AddLogDetails(employeeno, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                dataArea[0] = new SO.InsertPartDetailsRequestTypeESTServiceOrder();
                dataArea[0].serviceOrderNo = serviceOrder;
                dataArea[0].serviceSegmentNo = segment;
                dataArea[0].servicePart = partCode;
                // Zero quantity is sent as 1, so passing 0 adds one unit; technician is set from
                // the same employee number used for tracing.
                dataArea[0].serviceEstimatedQuantity = ((partQuantity == decimal.Zero) ? (decimal.One) : partQuantity);
                dataArea[0].serviceWarehouse = serviceWarehouse;
                dataArea[0].technician = employeeno;
                requests.DataArea = dataArea;
                // A failure of the call itself, unlike a rejection reported inside the reply, is
                // untagged and therefore ends as "GenericBDEError".
                response = serviceSO.InsertPartDetails(requests);
                // Messages are inspected only when the reply has a non-empty InformationArea; a
                // reply without messages counts as success and the method returns "".
                if (response != null && response.InformationArea != null && response.InformationArea.Length > 0)
                {
                    foreach (SO.InformationMessage bdeMsg in response.InformationArea)
                    {
                        // Only ERROR messages are collected, each followed by Environment.NewLine;
                        // e.g. errors "A" and "B" give "A\r\nB\r\n" on Windows, while other
                        // message types are dropped.
                        switch ((int)bdeMsg.messageType)
                        {
                            case ((int)SO.InformationMessageMessageType.ERROR):
                                bdeErrMsg = bdeErrMsg + bdeMsg.messageText + System.Environment.NewLine;
                                break;
                            default: break;
                        }
                    }
                    // Throwing with Source "eXtend" routes the service's own rejection into the
                    // catch below, which recognizes that marker and returns the text instead of
                    // rethrowing.
                    if (!bdeErrMsg.Equals(String.Empty))
                    { throw new Exception(bdeErrMsg) { Source = "eXtend" }; }
                }
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeno, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "partCode" + partCode + "partQuantity:" + partQuantity.ToString();
                }
                LogUtility.AddLogDetails(employeeno, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                // Both kinds of exception are logged first. Only those not tagged "eXtend"
                // propagate; tagged ones fall through to the return of bdeErrMsg, which still
                // holds the joined text collected before the throw.
                if (ex.Source != "eXtend")
                {
                    throw new Exception("GenericBDEError");
                }
            }


            return bdeErrMsg;
        }



        /// <summary>
        /// Lists the parts already on a service order segment through GET_SERVICE_ORDER_PARTS or
        /// its _ML variant.
        /// </summary>
        public DataSet GetServiceOrderParts(string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage)
        {
            DataSet serviceOrderPartsDs = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;

            // Evaluated before the try, so an exception from LogUtility.GetEmpForTraceLog leaves
            // this method without an exception entry, unlike siblings that decide tracing inside
            // the try.
            bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
            try
            {

                if (withTraceLog)
                {
                    logParams = "Parameters - Company: " + companyName + ", serviceOrder: " + serviceOrder + "segment:" + segment;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                DataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = (DataLanguage != "en_US") ? LocalDBProperties.GET_SERVICE_ORDER_PARTS_ML : LocalDBProperties.GET_SERVICE_ORDER_PARTS;
                SqlParameter[] partParams = new SqlParameter[4]
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyName ),
                    new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrder),
                    new SqlParameter(LocalDBProperties.Param_ServiceSegment, segment),
                    new SqlParameter (LocalDBProperties.Param_DLCode, DataLanguage)
                };

                // The DataSet is returned as the procedure built it; SQL errors are logged and
                // rethrown unchanged.
                serviceOrderPartsDs = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, partParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return serviceOrderPartsDs;
        }


        /// <summary>
        /// Asks ESTPickNConfirmService to pick and confirm the parts of one service order segment
        /// for the technician. Returns "" on success or the reworded ERROR text from the service;
        /// other failures become "GenericBDEError".
        /// </summary>
        public string PickNConfirm(string companyName, string serviceOrder, string segment, string EmployeeNum)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string bdeErrMsg = string.Empty;

            // Proxy and request objects are created before the try, but the company conversion
            // happens inside it, so a non-numeric companyName here is logged and becomes
            // "GenericBDEError".
            PNC.ESTPickNConfirmService pickNConfirmService = new PNC.ESTPickNConfirmService();
            PNC.PickNConfirmRequestType pickNConfirmRequest = new PNC.PickNConfirmRequestType();
            PNC.PickNConfirmRequestTypeESTPickNConfirm[] dataArea = new PNC.PickNConfirmRequestTypeESTPickNConfirm[1];
            PNC.PickNConfirmRequestTypeESTPickNConfirm est = new PNC.PickNConfirmRequestTypeESTPickNConfirm();

            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (withTraceLog)
                {
                    logParams = "Parameters -serviceOrder:" + Convert.ToString(serviceOrder) + "companyName:" + companyName;
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                PNC.ActivationType activation = new PNC.ActivationType();
                activation.company = Convert.ToInt32(companyName);
                activation.companySpecified = true;
                pickNConfirmService.Activation = activation;
                pickNConfirmService.Url = ApplicationParameters.Instance.AppConfigs.BDEPickNConfirm;
                pickNConfirmService.Timeout = EstConstants.BDETimeout;
                est.serviceOrderID = serviceOrder;
                est.segmentNo = segment;
                est.technician = EmployeeNum;
                // language is the fixed text "2" for every request, independent of the
                // data-language setting the SQL methods use.
                est.language = "2";
                dataArea[0] = est;
                pickNConfirmRequest.DataArea = dataArea;
                // Blocking call; the reply's InformationArea alone decides the outcome.
                PNC.PickNConfirmResponseType PicknConfirmResponse = pickNConfirmService.PickNConfirm(pickNConfirmRequest);
                // Only ERROR messages count; a reply whose InformationArea is null or empty is a
                // success and returns "".
                if (PicknConfirmResponse.InformationArea != null && PicknConfirmResponse.InformationArea.Length > 0)
                {
                    foreach (PNC.InformationMessage bdeMsg in PicknConfirmResponse.InformationArea)
                    {
                        switch ((int)bdeMsg.messageType)
                        {
                            case ((int)PNC.InformationMessageMessageType.ERROR):
                                bdeErrMsg = bdeErrMsg + bdeMsg.messageText + System.Environment.NewLine;
                                break;
                            default: break;
                        }
                    }
                    if (!bdeErrMsg.Equals(string.Empty))
                    {
                        // The service's "No Data within Selection" wording is replaced by "No
                        // parts available to pick" before throwing; any other error lines pass
                        // through unchanged.
                        bdeErrMsg = bdeErrMsg.Replace("No Data within Selection", "No parts available to pick");
                        throw new Exception(bdeErrMsg) { Source = "eXtend" };
                    }
                }
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // ex.Message is copied first, so a tagged "eXtend" rejection is returned as text
                // without being logged; only untagged exceptions are logged and replaced.
                bdeErrMsg = ex.Message;
                if (ex.Source != "eXtend")
                {
                    if (logParams == string.Empty)
                    {
                        logParams = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment;
                    }
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                    string strAlert = string.Empty;
                    throw new Exception("GenericBDEError");
                }
            }

            return bdeErrMsg;
        }

        /// <summary>
        /// Removes one parts line from a service order segment through DeletePartsLines, identified
        /// by segment and line number. The returned text is "" on success or the joined ERROR
        /// messages on a rejection.
        /// </summary>
        public string DeletePart(string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string strAlert = string.Empty;
            string bdeErrMsg = string.Empty;

            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    logParams = "Parameters -serviceOrder:" + Convert.ToString(serviceOrder) + "companyName:" + company
                    + System.Environment.NewLine + "segment:" + segment.ToString() + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                SO.ESTServiceOrderService serviceSO = new SO.ESTServiceOrderService();
                SO.DeletePartsLinesRequestType deletePartsLinesRequestType = new SO.DeletePartsLinesRequestType();
                SO.DeletePartsLinesRequestTypeESTServiceOrder[] dataArea = new SO.DeletePartsLinesRequestTypeESTServiceOrder[1];
                SO.DeletePartsLinesRequestTypeESTServiceOrder est = new SO.DeletePartsLinesRequestTypeESTServiceOrder();
                SO.DeletePartsLinesRequestTypeESTServiceOrderLineQuantity[] lineQuantity = new SO.DeletePartsLinesRequestTypeESTServiceOrderLineQuantity[1];
                SO.DeletePartsLinesRequestTypeESTServiceOrderLineQuantity lqType = new SO.DeletePartsLinesRequestTypeESTServiceOrderLineQuantity();
                SO.ActivationType activation = new SO.ActivationType();
                activation.company = Convert.ToInt32(company);
                activation.companySpecified = true;
                serviceSO.Activation = activation;
                serviceSO.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
                serviceSO.Timeout = EstConstants.BDETimeout;
                // Integers go out as text, e.g. segment 10 and lineNo 3 become "10" and "3";
                // exactly one LineQuantity entry is sent, so each call names a single line.
                lqType.lineNo = lineNo.ToString();
                lineQuantity[0] = lqType;
                est.LineQuantity = lineQuantity;
                est.serviceSegmentNo = segment.ToString();
                est.serviceOrderNo = serviceOrder;
                dataArea[0] = est;
                deletePartsLinesRequestType.DataArea = dataArea;
                // A failure of the call itself is untagged, so it is logged and replaced by
                // "GenericBDEError".
                SO.DeletePartsLinesResponseType deletePartsLinesResponse = serviceSO.DeletePartsLines(deletePartsLinesRequestType);

                // Same ERROR collection as AddPart; other message types are ignored and do not
                // prevent success.
                if (deletePartsLinesResponse.InformationArea != null && deletePartsLinesResponse.InformationArea.Length > 0)
                {
                    foreach (SO.InformationMessage bdeMsg in deletePartsLinesResponse.InformationArea)
                    {
                        switch ((int)bdeMsg.messageType)
                        {
                            case ((int)SO.InformationMessageMessageType.ERROR):
                                bdeErrMsg = bdeErrMsg + bdeMsg.messageText + System.Environment.NewLine;
                                break;
                            default: break;
                        }
                    }
                    if (!bdeErrMsg.Equals(string.Empty))
                    {
                        throw new Exception(bdeErrMsg) { Source = "eXtend" };
                    }
                }


                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // For a tagged rejection, the message is returned without being logged; anything
                // else is logged with its parameters and replaced by "GenericBDEError".
                bdeErrMsg = ex.Message;
                if (ex.Source != "eXtend")
                {
                    if (logParams == string.Empty)
                    {
                        logParams = "Parameters -serviceOrder:" + Convert.ToString(serviceOrder) + "companyName:" + company
                        + System.Environment.NewLine + "segment:" + segment.ToString() + System.Environment.NewLine;
                    }
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                    strAlert = string.Empty;
                    throw new Exception("GenericBDEError");
                }
            }
            return bdeErrMsg;
        }

        /// <summary>
        /// Sets a new quantity on one parts line through UpdatePartsQuantity. Unlike its siblings,
        /// it returns "Success" rather than "" when nothing went wrong, and the service's joined
        /// ERROR text otherwise.
        /// </summary>
        public string UpdatePartQuantity(string company,
                                            string serviceOrder,
                                            int segment,
                                            string part,
                                            double quantity, int lineNo, string employeeNo)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string alert = string.Empty;
            string strAlert = string.Empty;
            string bdeErrMsg = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    logParams = "Parameters -Company: " + company + ", serviceOrder: " + serviceOrder + ", segment: " + segment.ToString() + ", partCode: " + part + ", partQuantity: " + quantity.ToString() + ", lineNo: " + lineNo.ToString();
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                SO.ESTServiceOrderService serviceSO = new SO.ESTServiceOrderService();
                SO.UpdatePartsQuantityRequestType request = new SO.UpdatePartsQuantityRequestType();
                SO.UpdatePartsQuantityRequestTypeESTServiceOrder[] dataArea = new SO.UpdatePartsQuantityRequestTypeESTServiceOrder[1];
                SO.UpdatePartsQuantityRequestTypeESTServiceOrder est = new SO.UpdatePartsQuantityRequestTypeESTServiceOrder();
                SO.UpdatePartsQuantityRequestTypeESTServiceOrderLineQuantity[] lineQuantity = new SO.UpdatePartsQuantityRequestTypeESTServiceOrderLineQuantity[1];
                SO.UpdatePartsQuantityRequestTypeESTServiceOrderLineQuantity lqType = new SO.UpdatePartsQuantityRequestTypeESTServiceOrderLineQuantity();
                SO.ActivationType activation = new SO.ActivationType();
                activation.company = Convert.ToInt32(company);
                activation.companySpecified = true;
                serviceSO.Activation = activation;
                serviceSO.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
                serviceSO.Timeout = EstConstants.BDETimeout;
                lqType.lineNo = lineNo.ToString();
                // Convert.ToDecimal turns the double into a decimal, e.g. 2.5 gives 2.5m; NaN,
                // infinities or magnitudes beyond the decimal range throw OverflowException, which
                // ends as "GenericBDEError". Zero is sent as is, with no 0-to-1 substitution here.
                lqType.quantity = Convert.ToDecimal(quantity);
                lineQuantity[0] = lqType;
                est.LineQuantity = lineQuantity;
                est.serviceSegmentNo = segment.ToString();
                est.serviceOrderNo = serviceOrder;
                dataArea[0] = est;
                request.DataArea = dataArea;
                // Same rejection handling as DeletePart: ERROR texts are joined and thrown with
                // the "eXtend" marker.
                SO.UpdatePartsQuantityResponseType partsQuantityResponse = serviceSO.UpdatePartsQuantity(request);
                if (partsQuantityResponse.InformationArea != null && partsQuantityResponse.InformationArea.Length > 0)
                {
                    foreach (SO.InformationMessage bdeMsg in partsQuantityResponse.InformationArea)
                    {
                        switch ((int)bdeMsg.messageType)
                        {
                            case ((int)SO.InformationMessageMessageType.ERROR):
                                bdeErrMsg = bdeErrMsg + bdeMsg.messageText + System.Environment.NewLine;
                                break;
                            default: break;
                        }
                    }
                    if (!bdeErrMsg.Equals(string.Empty))
                    { throw new Exception(bdeErrMsg) { Source = "eXtend" }; }
                }
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters -Company: " + company + ", serviceOrder: " + serviceOrder + ", segment: " + segment.ToString() + ", partCode: " + part + ", partQuantity: " + quantity.ToString() + ", lineNo: " + lineNo.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                // alert keeps the exception message; it is only returned for a tagged "eXtend"
                // rejection, since other exceptions are rethrown below.
                alert = ex.Message;
                if (ex.Source != "eXtend")
                {
                    strAlert = string.Empty;
                    throw new Exception("GenericBDEError");
                }
            }
            //If invalid error message is Success
            if (bdeErrMsg.Equals(string.Empty))
            { return "Success"; }
            // Reached only after a tagged rejection, where bdeErrMsg is non-empty; alert then
            // equals that joined ERROR text.
            return alert;
        }

        // Get Vanwarehouse details
        public DataSet GetVanWareHouseDetails(string company, string EmployeeNum, string DataLanguage)
        {
            // Receives the rows of GET_VANWAREHOUSE_AUTHORIZATION_DETAILS or its _ML variant for a
            // company and employee; the result is returned unshaped.
            DataSet dsPartsAutoSuggest = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (withTraceLog)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNum;
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // Null or empty language means "en_US" and the plain procedure; any other code
                // uses the _ML one.
                DataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = (DataLanguage != "en_US") ? LocalDBProperties.GET_VANWAREHOUSE_AUTHORIZATION_DETAILS_ML : LocalDBProperties.GET_VANWAREHOUSE_AUTHORIZATION_DETAILS;
                SqlParameter[] sqlParams = new SqlParameter[3]
                {
                    new SqlParameter(LocalDBProperties.Param_Company,company),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNum,EmployeeNum),
                    new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage)
                };
                // SQL errors are logged with the company and employee text and rethrown unchanged.
                dsPartsAutoSuggest = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNum;
                }
                LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsPartsAutoSuggest;
        }


        //Set Vanwarehouse details
        public DataSet SetVanWareHouseDetails(string company, string EmployeeNumber, string WareHouseCode, string PartIssueAllowed)
        {
            // Never assigned: the save runs through ExecuteNonQuery, so the method returns null
            // after a successful write and reports failures only by rethrowing.
            DataSet ds = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string bdeErrMsg = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNumber);
                if (withTraceLog)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + Convert.ToString(EmployeeNumber) + "WareHouseCode: " + WareHouseCode + System.Environment.NewLine
                    + "PartIssueAllowed :" + PartIssueAllowed;
                    // Convert.ToString on a string returns it as is, null included, so the log key
                    // matches the plain EmployeeNumber used elsewhere in the method.
                    LogUtility.AddLogDetails(Convert.ToString(EmployeeNumber), sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }

                // Four parameters for SAVE_UPDATE_VAN_WAREHOUSE_AUTHORIZATION_DETAILS;
                // PartIssueAllowed is sent as the caller's text without conversion, and no
                // language parameter is involved.
                SqlParameter[] sqlParams = new SqlParameter[4]
                {
                    new SqlParameter  (LocalDBProperties.Param_Company,company),
                    new SqlParameter  (LocalDBProperties.Param_EmployeeNumber,EmployeeNumber),
                    new SqlParameter  (LocalDBProperties.Param_WareHouseCode,WareHouseCode),
                    new SqlParameter  (LocalDBProperties.Param_PartIssueAllowed,PartIssueAllowed)
                };

                // A single procedure performs the save or update; there is no language-based
                // choice of procedure here.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.SAVE_UPDATE_VAN_WAREHOUSE_AUTHORIZATION_DETAILS, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNumber, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNumber + "WareHouseCode: " + WareHouseCode + System.Environment.NewLine
                    + "PartIssueAllowed :" + PartIssueAllowed;
                }
                LogUtility.AddLogDetails(EmployeeNumber, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;

            }
            return ds;
        }

        /// <summary>
        /// Reverses a part issued on a service order line through InsertPartReversalDetails,
        /// optionally followed by CreatePartsReceipt, and reports both outcomes in the per-thread
        /// four-slot status array. Service rejections are returned in that array; other failures
        /// set the Error status, are logged and rethrown as "GenericBDEError".
        /// </summary>
        public KeyValuePair[] ReturnParts(string companyName, string serviceOrder, string segment, decimal partQuantity, string serviceWarehouse, string employeeno, string lineNo, bool IsCreateReturnReceipt)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string bdeErrMsg = string.Empty;

            SO.ESTServiceOrderService serviceSO = new SO.ESTServiceOrderService();
            SO.ActivationType activation = new SO.ActivationType();
            // As in AddPart, setup sits before the try, so a non-numeric companyName throws
            // FormatException to the caller before the status array is reset or written.
            activation.company = Convert.ToInt32(companyName);
            activation.companySpecified = true;
            serviceSO.Activation = activation;
            // Replaces this thread's status array with a fresh one before any service call, so the
            // array returned below carries only this call's results; arrays handed out earlier
            // keep their old values because a new array is created.
            InitializePartReturnReceiptKeyValuePair();
            serviceSO.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            serviceSO.Timeout = EstConstants.BDETimeout;
            SO.InsertPartDetailsRequestTypeESTServiceOrder[] dataArea = new SO.InsertPartDetailsRequestTypeESTServiceOrder[1];
            SO.InsertPartDetailsRequestType requests = new SO.InsertPartDetailsRequestType();
            SO.InsertPartDetailsResponseType response = new SO.InsertPartDetailsResponseType();

            // Only these reversal request objects are sent; the reply's ERROR messages and
            // DataArea drive the status slots.
            SO.InsertPartReversalDetailsRequestTypeESTServiceOrder[] dataAreaReversal = new SO.InsertPartReversalDetailsRequestTypeESTServiceOrder[1];
            SO.InsertPartReversalDetailsRequestType requestsReversal = new SO.InsertPartReversalDetailsRequestType();
            SO.InsertPartReversalDetailsResponseType responseReversal = new SO.InsertPartReversalDetailsResponseType();
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (withTraceLog)
                {
                    logParams = "Parameters - companyName:" + companyName + "serviceOrder:segment:" + segment + "partQuantity:" + partQuantity.ToString()
                    + ", serviceWarehouse: " + serviceWarehouse + "lineNo : " + lineNo;
                    LogUtility.AddLogDetails(employeeno, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                dataAreaReversal[0] = new SO.InsertPartReversalDetailsRequestTypeESTServiceOrder();
                dataAreaReversal[0].serviceOrderNo = serviceOrder;
                dataAreaReversal[0].serviceSegmentNo = segment;
                // Zero becomes 1 as in AddPart; serviceEstimatedQuantitySpecified must be true for
                // the generated request type to include the quantity.
                dataAreaReversal[0].serviceEstimatedQuantity = ((partQuantity == decimal.Zero) ? (decimal.One) : partQuantity);
                dataAreaReversal[0].serviceEstimatedQuantitySpecified = true;
                dataAreaReversal[0].serviceWarehouse = serviceWarehouse;
                dataAreaReversal[0].technician = employeeno;
                // lineNo identifies the issued line being reversed and is passed on as text
                // unchanged.
                dataAreaReversal[0].serviceLineNumber = lineNo;
             
                requestsReversal.DataArea = dataAreaReversal;
                // A failure of the call itself is untagged and ends in the catch as "Error" status
                // plus a "GenericBDEError" exception.
                responseReversal = serviceSO.InsertPartReversalDetails(requestsReversal);

                // A null reply leaves all four slots without any Value assigned here, and the
                // method still returns the array.
                if (responseReversal != null)
                {
                    // Messages take priority: when InformationArea has entries the DataArea branch
                    // is skipped, so a reply carrying only non-error messages leaves the return
                    // slots unwritten even if reversal data came back.
                    if (responseReversal.InformationArea != null && responseReversal.InformationArea.Length > 0)
                    {
                        foreach (SO.InformationMessage bdeMsg in responseReversal.InformationArea)
                        {
                            switch ((int)bdeMsg.messageType)
                            {
                                case ((int)SO.InformationMessageMessageType.ERROR):
                                    bdeErrMsg = bdeErrMsg + bdeMsg.messageText + System.Environment.NewLine;
                                    break;
                                default: break;
                            }
                        }
                        if (!bdeErrMsg.Equals(String.Empty))
                        {
                            throw new Exception(bdeErrMsg) { Source = "eXtend" };
                        }
                    }
                    else if (responseReversal.DataArea != null && responseReversal.DataArea.Length > 0)
                    {
                        // Success is recorded only when the reply had no messages and at least one
                        // DataArea entry; the receipt slots stay untouched unless
                        // CreatePartsReceipt runs next.
                        keyValuePair.Where(a => a.Key.Equals("PartReturnStaus")).FirstOrDefault().Value = "Success";
                        keyValuePair.Where(a => a.Key.Equals("PartReturnMsg")).FirstOrDefault().Value = "";
                        // The receipt is created only when the caller asked for it and the first
                        // DataArea entry exists; its reversalLineNo is converted to text and
                        // passed as LineNo.
                        if (responseReversal.DataArea[0] != null & IsCreateReturnReceipt)
                        {
                            // CreatePartsReceipt finds this thread's array already filled with
                            // keyed slots, so it writes the receipt slots into the same array
                            // returned here. A tagged rejection there is swallowed and recorded as
                            // receipt "Error" while the return stays "Success"; an untagged
                            // failure arrives here as "GenericBDEError" and flips the return slots
                            // to "Error".
                            CreatePartsReceipt(companyName, employeeno, serviceOrder, segment, responseReversal.DataArea[0].reversalLineNo.ToString());
                        }


                    }
                    

                }

                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeno, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // A tagged rejection sets the return status to "Error" with the joined text and is
                // then swallowed, so the caller reads the outcome from the array; untagged
                // exceptions also set these slots, are logged and replaced by "GenericBDEError".
                bdeErrMsg = ex.Message;
                keyValuePair.Where(a => a.Key.Equals("PartReturnStaus")).FirstOrDefault().Value = "Error";
                keyValuePair.Where(a => a.Key.Equals("PartReturnMsg")).FirstOrDefault().Value = bdeErrMsg;
                if (ex.Source != "eXtend")
                {
                    if (logParams == string.Empty)
                    {
                        logParams = "Parameters - companyName:" + companyName + "serviceOrder:segment:" + segment + "partQuantity:" + partQuantity.ToString()
                    + ", serviceWarehouse: " + serviceWarehouse + "lineNo : " + lineNo;
                    }
                    LogUtility.AddLogDetails(employeeno, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                    throw new Exception("GenericBDEError");
                }
            }
            return keyValuePair;
        }

        /// <summary>
        /// Creates a parts receipt for a service order segment through CreateReceipt, records the
        /// outcome in the receipt slots of the per-thread status array and returns that array. It
        /// works alone or as the follow-up step of ReturnParts.
        /// </summary>
        public KeyValuePair[] CreatePartsReceipt(string companyName, string employeeNo, string serviceOrderNo, string serviceSegmentNo, string LineNo = "0")
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            string bdeErrMsg = string.Empty;

            SO.ESTServiceOrderService serviceSO = new SO.ESTServiceOrderService();
            SO.ActivationType activation = new SO.ActivationType();
            activation.company = Convert.ToInt32(companyName);
            activation.companySpecified = true;
            serviceSO.Activation = activation;
            // Reinitializes only when this thread's array is null or has a null slot; otherwise
            // the existing array is reused, so after an earlier ReturnParts on the same thread its
            // return slots still hold that result.
            if (keyValuePair == null || keyValuePair.Any(s => s == null))
            { InitializePartReturnReceiptKeyValuePair(); }
            serviceSO.Url = ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            serviceSO.Timeout = EstConstants.BDETimeout;
            SO.CreateReceiptRequestType requests = new SO.CreateReceiptRequestType();
            requests.DataArea = new SO.CreateReceiptRequestTypeESTServiceOrder[1];
            SO.CreateReceiptResponseType response = new SO.CreateReceiptResponseType();

            try
            {
                // Tracing here adds only the end entry; no start entry is written for this method.
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                requests.DataArea[0] = new SO.CreateReceiptRequestTypeESTServiceOrder();
                requests.DataArea[0].serviceOrderNo = serviceOrderNo;
                requests.DataArea[0].serviceSegmentNo = serviceSegmentNo;
                // serviceLineNumber is the fixed text "0"; the LineNo argument, itself defaulting
                // to "0", appears only in the exception log text.
                requests.DataArea[0].serviceLineNumber = "0";
                // A failure of the call itself is untagged, so the catch records receipt "Error",
                // logs it and throws "GenericBDEError".
                response = serviceSO.CreateReceipt(requests);
                if (response != null)
                {
                    // A reply whose messages include no ERROR leaves the receipt slots unwritten;
                    // only a non-null reply with no messages at all records "Success".
                    if (response.InformationArea != null && response.InformationArea.Length > 0)
                    {
                        foreach (SO.InformationMessage bdeMsg in response.InformationArea)
                        {
                            switch ((int)bdeMsg.messageType)
                            {
                                case ((int)SO.InformationMessageMessageType.ERROR):
                                    bdeErrMsg = bdeErrMsg + bdeMsg.messageText + System.Environment.NewLine;
                                    break;
                                default: break;
                            }
                        }
                        if (!bdeErrMsg.Equals(string.Empty))
                        {
                            throw new Exception(bdeErrMsg) { Source = "eXtend" };
                        }
                    }
                    else
                    {
                        keyValuePair.Where(a => a.Key.Equals("PartReceiptStaus")).FirstOrDefault().Value = "Success";
                        keyValuePair.Where(a => a.Key.Equals("PartReceiptMsg")).FirstOrDefault().Value = "";
                    }
                }

                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // The receipt status becomes "Error" with the message for both kinds of failure;
                // tagged rejections are then swallowed, and untagged ones are logged and replaced
                // by "GenericBDEError".
                bdeErrMsg = ex.Message;
                keyValuePair.Where(a => a.Key.Equals("PartReceiptStaus")).FirstOrDefault().Value = "Error";
                keyValuePair.Where(a => a.Key.Equals("PartReceiptMsg")).FirstOrDefault().Value = bdeErrMsg;
                if (ex.Source != "eXtend")
                {
                    if (logParams == string.Empty)
                    {
                        logParams = "Parameters - companyName:" + companyName + "serviceOrder:segment:" + serviceSegmentNo + "lineNo : " + LineNo;
                    }
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                    throw new Exception("GenericBDEError");
                }
            }
            return keyValuePair;
        }

        /// <summary>
        /// Held per thread, so concurrent requests do not share it.
        /// ReturnParts and CreatePartsReceipt write their status and message into it and return
        /// this same array rather than a copy. Slots 0 and 1 hold the return result and slots 2 and
        /// 3 hold the receipt result. Each slot is found by its Key text, so the spellings here
        /// must match the lookups exactly.
        /// </summary>
        [ThreadStatic]
        private static KeyValuePair[] keyValuePair = new KeyValuePair[4];
        /// <summary>
        /// Assigns a new four-slot array to this thread's field and fills only each slot's Key; the
        /// Values stay as KeyValuePair leaves them until ReturnParts or CreatePartsReceipt write
        /// them. Because the reference is replaced, arrays already returned keep their contents.
        /// </summary>
        public static void InitializePartReturnReceiptKeyValuePair()//Setting Up to return Key Value pair - SO Level message in array
        {
            keyValuePair = new KeyValuePair[4];
            keyValuePair[0] = new KeyValuePair() { Key = "PartReturnStaus" };
            keyValuePair[1] = new KeyValuePair() { Key = "PartReturnMsg" };
            keyValuePair[2] = new KeyValuePair() { Key = "PartReceiptStaus" };
            keyValuePair[3] = new KeyValuePair() { Key = "PartReceiptMsg" };
        }

        /// <summary>
        /// Same authorization lookup as GetVanWareHouseDetails, narrowed by a warehouse code and
        /// run through the DETAILSFILTER procedures.
        /// </summary>
        public DataSet GetVanWareHouseDetailsFilter(string company, string EmployeeNum, string WarehouseCode, string DataLanguage)
        {
            DataSet dsPartsAutoSuggest = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (withTraceLog)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNum;
                    // The warehouse line is appended only when WarehouseCode is non-empty, e.g.
                    // "W1" adds "WareHouse :W1", while null or "" leaves the text as is.
                    logParams = (!string.IsNullOrEmpty(WarehouseCode)) ? logParams + System.Environment.NewLine + "WareHouse :" + WarehouseCode : logParams;
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // Only "" is mapped to "en_US" here; a null DataLanguage stays null, is not equal
                // to "en_US" and therefore selects the _ML procedure.
                DataLanguage = DataLanguage == "" ? "en_US" : DataLanguage;
                string procName = (DataLanguage != "en_US") ? LocalDBProperties.GET_VANWAREHOUSE_AUTHORIZATION_DETAILSFILTER_ML : LocalDBProperties.GET_VANWAREHOUSE_AUTHORIZATION_DETAILSFILTER;
                SqlParameter[] sqlParams = new SqlParameter[4]
                {
                    new SqlParameter(LocalDBProperties.Param_Company,company),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNum,EmployeeNum),
                    new SqlParameter(LocalDBProperties.Param_WarehouseCode,WarehouseCode),
                    new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage)
                };
                dsPartsAutoSuggest = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNum;
                }
                // Adds the warehouse line after the fallback text, so the exception entry names
                // the warehouse when one was given.
                logParams = (!string.IsNullOrEmpty(WarehouseCode)) ? logParams + System.Environment.NewLine + "WareHouse :" + WarehouseCode : logParams;
                LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsPartsAutoSuggest;
        }

        /// <summary>
        /// Static, so it needs no instance. Runs the warehouse autosuggest procedure and maps the
        /// first result table into InventoryByWarehouse objects carrying only WarehouseCode and
        /// WarehouseDescription; returns null when no table or no rows come back.
        /// </summary>
        public static InventoryByWarehouse[] GetWarehouseForAutoSuggest(
            string company,
            string employeeNo,
            string searchText,
            int noOfRecords,
            string DataLanguage)
        {
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            InventoryByWarehouse[] inventoryByWarehouseArray = null;

            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (withTraceLog)
                {
                    // DataLanguage is logged before defaulting, and searchText is not part of the
                    // logged text.
                    logParams = "Company: " + company + ", EmployeeNo: " + employeeNo + ", noOfRecords: " + noOfRecords.ToString() + ",DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                // As in GetVanWareHouseDetailsFilter, only "" becomes "en_US"; null selects the
                // _ML procedure.
                DataLanguage = DataLanguage == "" ? "en_US" : DataLanguage;
                string procName = (DataLanguage != "en_US") ? LocalDBProperties.GET_WAREHOUSES_AUTOSUGGEST_ML : LocalDBProperties.GET_WAREHOUSES_AUTOSUGGEST;
                // Uses the Param_companyname and Param_EmployeeNo constants and sends noOfRecords
                // as text, e.g. 10 becomes "10", unlike GetPartsForAutoSuggest, which sends an
                // int.
                SqlParameter[] sqlParams = new SqlParameter[5]
                {
                    new SqlParameter  (LocalDBProperties.Param_companyname,company),
                    new SqlParameter  (LocalDBProperties.Param_SearchText,searchText),
                    new SqlParameter  (LocalDBProperties.Param_DLCode,DataLanguage),
                    new SqlParameter  (LocalDBProperties.Param_NoOfRecords,noOfRecords.ToString ()),
                    new SqlParameter  (LocalDBProperties.Param_EmployeeNo,employeeNo)
                };

                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                // Requires a non-null DataSet with at least one table holding at least one row;
                // otherwise the array stays null rather than empty, so callers must check for
                // null.
                if ((ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0))
                {
                    // Sized to the row count; each row must have WarehouseCode and
                    // WarehouseDescription columns, read through ToString(), so a DBNull value
                    // becomes "".
                    inventoryByWarehouseArray = new InventoryByWarehouse[ds.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        inventoryByWarehouseArray[i] = new InventoryByWarehouse();
                        inventoryByWarehouseArray[i].WarehouseCode = dr["WarehouseCode"].ToString();
                        inventoryByWarehouseArray[i].WarehouseDescription = dr["WarehouseDescription"].ToString();
                        i++;
                    }
                }

                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Company: " + company + ", EmployeeNo: " + employeeNo + ", noOfRecords: " + noOfRecords.ToString() + ",DataLanguage:" + DataLanguage;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                // When the IndexOutOfRangeException came from the DataTableCollection indexer, the
                // caller receives a new exception with a fixed database-failure message; any other
                // IndexOutOfRangeException is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    // This catch falls back to a shorter text holding only the employee number
                    // when tracing did not build logParams.
                    logParams = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                LogUtility.AddLogDetails(employeeNo, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return inventoryByWarehouseArray;
        }

        /// <summary>
        /// Runs a technician authorization procedure with the same four inputs as
        /// GetVanWareHouseDetailsFilter and returns its DataSet as is.
        /// </summary>
        public DataSet GetVanTechnicianDetailsFilter(string company, string EmployeeNum, string WarehouseCode, string DataLanguage)
        {
            DataSet dsPartsAutoSuggest = null;
            string sourceName = className + "." + MethodBase.GetCurrentMethod().Name;
            string logParams = string.Empty;
            try
            {
                bool withTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (withTraceLog)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNum;
                    logParams = (!string.IsNullOrEmpty(WarehouseCode)) ? logParams + System.Environment.NewLine + "WareHouse :" + WarehouseCode : logParams;
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_START, logParams);
                }
                DataLanguage = DataLanguage == "" ? "en_US" : DataLanguage;
                // English uses GET_VANTECHNICIAN_AUTHORIZATION_DETAILSFILTER, while any other
                // language, null included, uses GET_VANTECHNICIAN_AUTHORIZATION_DETAILS_ML; both
                // receive the warehouse code.
                string procName = (DataLanguage != "en_US") ? LocalDBProperties.GET_VANTECHNICIAN_AUTHORIZATION_DETAILS_ML : LocalDBProperties.GET_VANTECHNICIAN_AUTHORIZATION_DETAILSFILTER;
                SqlParameter[] sqlParams = new SqlParameter[4]
                {
                    new SqlParameter(LocalDBProperties.Param_Company,company),
                    new SqlParameter(LocalDBProperties.Param_EmployeeNum,EmployeeNum),
                    new SqlParameter(LocalDBProperties.Param_WarehouseCode,WarehouseCode),
                    new SqlParameter(LocalDBProperties.Param_DLCode, DataLanguage)
                };
                dsPartsAutoSuggest = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, sqlParams);
                if (withTraceLog)
                {
                    LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Company:" + company + System.Environment.NewLine
                    + "Employee :" + EmployeeNum;
                }
                // The warehouse line follows the fallback text, so the exception entry names the
                // warehouse whenever WarehouseCode is non-empty.
                logParams = (!string.IsNullOrEmpty(WarehouseCode)) ? logParams + System.Environment.NewLine + "WareHouse :" + WarehouseCode : logParams;
                LogUtility.AddLogDetails(EmployeeNum, sourceName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dsPartsAutoSuggest;
        }

    }
}
