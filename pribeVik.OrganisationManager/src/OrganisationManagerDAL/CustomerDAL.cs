/*
 * Reads and creates customer records: two searches call stored procedures through SqlHelper on the
 * eXtend connection string, and a quick add sends one customer to the ManageCustomer web service
 * proxy. Each search picks an English or a multilingual procedure from the data language and maps
 * result rows into CustomerDetails objects. Every method writes start and end trace entries only
 * when logging is enabled and the employee is selected for tracing. On failure, each method logs
 * the exception with its parameters and rethrows, sometimes as a replacement exception. The only
 * state shared between methods is the class name prefix used in log entries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using pribeVik.Logging;
using pribeVik.DataLibrary;
using pribeVik.Common.Core;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.ManageCustomerService;
using ManageCustomerService = pribeVik.OrganisationManager.ManageCustomerService;

namespace pribeVik.OrganisationManagerDAL
{
    public class CustomerDAL
    {
        /// <summary>
        /// Prefixed to each method name so log entries show which class and method wrote them.
        /// </summary>
        private static String className = "CustomerDAL";


        /// <summary>
        /// Description : This method performs the search for the customers based on the search text given
        /// </summary>
        /// <param name="company"></param>
        /// <param name="SearchText"></param>
        /// <param name="NoofRecords"></param>
        /// <returns></returns>
        public CustomerDetails[] Searchdcustomer(String company, String SearchText,String NoofRecords,String employeeNo, String DataLanguage)
        {
            // Used as the method identifier in every log entry written by this method.
            string sMethodName = className + ".Searchdcustomer";
            string logParameters = string.Empty;
            CustomerDetails[] sd = null;
            try
            {
                #region Logging
                // The && short-circuits, so GetEmpForTraceLog is only consulted when logging is
                // globally enabled.
                bool IsEmployeeRequiredForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (IsEmployeeRequiredForTraceLog)
                {
                    logParameters = "Parameters - Company:" + company + Environment.NewLine +
                     "searchText: " + SearchText + Environment.NewLine +
                     "NO of Records:" + NoofRecords + Environment.NewLine + 
                     "DataLanguage: " + DataLanguage;

                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                #endregion
                // A null or empty language falls back to en_US, and only the exact value en_US
                // selects the plain procedure; any other code, for example en_GB, goes to the
                // multilingual (_ML) procedure.
                string _DataLanguage = (string.IsNullOrEmpty(DataLanguage)) ? "en_US" : DataLanguage;
                string dbstring = _DataLanguage == "en_US"? LocalDBProperties.GETCUSTOMER_DETAILS: LocalDBProperties.GETCUSTOMER_DETAILS_ML;

               

                // The record limit is passed as the caller's string unchanged, and the language
                // parameter gets the defaulted value rather than the raw argument.
                SqlParameter[] arrParams = new SqlParameter[4]; 
                arrParams[0] = new SqlParameter(LocalDBProperties.Param_companyname, company);
                arrParams[1] = new SqlParameter(LocalDBProperties.Param_SearchText, SearchText);
                arrParams[2] = new SqlParameter(LocalDBProperties.Param_NoOfRecords, NoofRecords);
                arrParams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, _DataLanguage);
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, dbstring, arrParams);
                // When the procedure returns no table or no rows, sd stays null, so callers get
                // null rather than an empty array.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count, and iRow walks it in row order; only
                    // the id and name columns are filled.
                    sd = new CustomerDetails[ds.Tables[0].Rows.Count];
                    int iRow = 0;

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        sd[iRow] = new CustomerDetails();
                        sd[iRow].CustomerID = row["CustomerID"].ToString();
                        sd[iRow].CustomerName = row["CustomerName"].ToString();
                        iRow++;
                    }
                }
                #region Logging
                // The end entry is written only on success; the exception path writes an exception
                // entry instead.
                if (IsEmployeeRequiredForTraceLog) LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_END,"", "", "", "");
                #endregion
            }

            catch (IndexOutOfRangeException ex)
            {
                // logParameters is still empty when trace logging was off, so a shorter parameter
                // string is built here and the exception is always logged.
                if (logParameters == string.Empty)
                {
                    logParameters = "company: " + company + ", SearchText:" + SearchText + ", NoofRecords: "
                                    + NoofRecords;
                }

                LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParameters, "", ex.Message, ex.StackTrace);
                // A failure inside the DataSet table lookup is replaced by a generic message. The
                // original details survive only in the log entry written just above.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }

                // Any other IndexOutOfRangeException is rethrown unchanged with its original
                // stack.
                throw;
            }
            catch (Exception ex)
            {
                if (logParameters == string.Empty)
                {
                    logParameters = "company: " + company + ", SearchText:" + SearchText + ", NoofRecords: "
                                    + NoofRecords;
                }

                LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return sd;
        }

       


        #region Quick Add Customer
        /// <summary>
        /// Description : This method performs the quick add of the customer based on input data
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="customerDetails"></param>
        /// <returns></returns>
        public CustomerDetails QuickAddCustomer(String employeeNo,CustomerDetails customerDetails)
        {
            //this function will call the backend service to do the add customer and obtain the customer details that needs to be returned back from the service layer
            string responseMessage = "";
            CustomerDetails cd = null;
            var sMethodName = className + ".QuickAddCustomer";
            var logParameters = String.Empty;
            // The proxy is created before the try so that the finally block can dispose it on
            // every path.
            ManageCustomerService.ManageCustomerService svc = new ManageCustomerService.ManageCustomerService();
            try
            {
                #region Logging
                bool IsEmployeeRequiredForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (IsEmployeeRequiredForTraceLog)
                {
                    logParameters = "Parameters - CustomerName:" + customerDetails.CustomerName + Environment.NewLine +
                     "LineOfBusiness:" + customerDetails.LineOfBusiness + Environment.NewLine +
                     "Address1:" + customerDetails.Address1 + Environment.NewLine +
                     "Address2:" + customerDetails.Address2 ;

                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                #endregion
                AddCustomerResponseType responseData = new AddCustomerResponseType();
                AddCustomerResponseTypeManageCustomer[] adcdata = new AddCustomerResponseTypeManageCustomer[1];

                AddCustomerRequestType requestData = new AddCustomerRequestType();
                // The service takes its customer data as an array, so the single customer is
                // wrapped in a one-element array and set as the request's DataArea.
                AddCustomerRequestTypeManageCustomer[] addCustomer = new AddCustomerRequestTypeManageCustomer[1];
                addCustomer[0] = new AddCustomerRequestTypeManageCustomer();

                // The customer's name is sent as the company name, and the old BP number is passed
                // through as given.
                addCustomer[0].companyName = customerDetails.CustomerName;
                addCustomer[0].address1 = customerDetails.Address1;
                addCustomer[0].address2 = customerDetails.Address2;
                addCustomer[0].city = customerDetails.City;
                addCustomer[0].country = customerDetails.Country;
                addCustomer[0].state = customerDetails.State;
                addCustomer[0].zipCode = customerDetails.ZipCode;
                addCustomer[0].firstName = customerDetails.FirstName;
                addCustomer[0].lastName = customerDetails.LastName;
                addCustomer[0].lineOfBusiness  = customerDetails.LineOfBusiness;
                addCustomer[0].oldBPNumber = customerDetails.OldBPNumber;
                requestData.DataArea = addCustomer;
                responseData = svc.AddCustomer(requestData);

                // A non-empty InformationArea is treated as a rejection, and the response DataArea
                // is then ignored.
                if (responseData.InformationArea != null && responseData.InformationArea.Length != 0)
                {
                    foreach (InformationMessage msg in responseData.InformationArea)
                    {
                        // Only messages of type Information are appended to the text that becomes
                        // the exception message.
                        if (msg.messageType == InformationMessageMessageType.Information)
                        {
                            responseMessage = responseMessage + msg.messageText+ Environment.NewLine;
                        }
                        if (!responseMessage.Equals(string.Empty))
                        {
                            // Source is set to eXtend so that the catch block below rethrows this
                            // exception as is instead of replacing it with the generic error.
                            throw new Exception(responseMessage) { Source="eXtend"};
                        }
                    }
                }
                else if (responseData != null && responseData.DataArea.Length != 0)
                {
                    cd = new CustomerDetails();
                    adcdata[0] = new AddCustomerResponseTypeManageCustomer();

                    adcdata = responseData.DataArea;
                    cd.CustomerName = adcdata[0].companyName;
                    cd.CustomerID = adcdata[0].newBPNumber ;
                    cd.Address1 = adcdata[0].address1;
                    cd.ContactID = adcdata[0].contactID;
                }
                #region Logging
                if (IsEmployeeRequiredForTraceLog) LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                #endregion
            }

            catch (Exception ex)
            {
                // When tracing was off, the parameter text is built here so the exception entry
                // still records the customer input.
                if (logParameters == string.Empty)
                {
                    logParameters=logParameters = "Parameters - CustomerName:" + customerDetails.CustomerName + Environment.NewLine +
                     "LineOfBusiness:" + customerDetails.LineOfBusiness + Environment.NewLine +
                     "Address1:" + customerDetails.Address1 + Environment.NewLine +
                     "Address2:" + customerDetails.Address2 ;
                }

                LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParameters, "", ex.Message, ex.StackTrace);
                responseMessage = ex.Message;
                // Exceptions not marked with Source eXtend, such as transport or mapping failures,
                // reach the caller only as GenericBDEError. Service messages keep their text.
                if (ex.Source != "eXtend")
                {
                    throw new Exception("GenericBDEError");
                }
                throw;
            }
            finally
            {
                // Disposal runs after both a normal return and a rethrow.
                svc.Dispose();
            }
            return cd;
        }
        #endregion

        #region Customer Details Search
        /// <summary>
        /// Description : This method performs the search for the customers based on the search text given
        /// </summary>
        /// <param name="company"></param>
        /// <param name="searchText"></param>
        /// <param name="isLookup"></param>
        /// <returns></returns>
        public CustomerDetails[] GetCustomerDetails(String employeeNo, String company, String searchText, int isLookup, int pageSize, int index, string DataLanguage)
        {
            CustomerDetails[] customerDetails = null;
            int totalCount = 0;
            string sMethodName = className + ".GetCustomerDetails";
            string logParameters = string.Empty;
            try
            {
                #region Logging
                bool IsEmployeeRequiredForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (IsEmployeeRequiredForTraceLog)
                {
                    logParameters = "Parameters - Company:" + company + Environment.NewLine +
                     "searchText:" + searchText + Environment.NewLine +
                     "DataLanguage:" + DataLanguage + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_START, logParameters, "", "", "");
                }
                #endregion

                // Same language defaulting as the other search: only en_US picks
                // GET_CUSTOMER_DETAILS, and everything else picks the _ML procedure.
                string _DataLanguage = (string.IsNullOrEmpty(DataLanguage)) ? "en_US" : DataLanguage;
                string dbstring = _DataLanguage == "en_US" ? LocalDBProperties.GET_CUSTOMER_DETAILS : LocalDBProperties.GET_CUSTOMER_DETAILS_ML;
                SqlParameter[] arrParams = new SqlParameter[4];
                arrParams[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                arrParams[1] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                // isLookup is passed to the procedure as an integer. Paging is not done in SQL;
                // the full result set comes back and is paged in memory below.
                arrParams[2] = new SqlParameter(LocalDBProperties.Param_IsLookup, isLookup);
                arrParams[3] = new SqlParameter(LocalDBProperties.Param_DLCode, _DataLanguage);
                DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, dbstring, arrParams);
                DataTable data = null;

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    
                        // totalCount is the full row count before paging. It is copied into every
                        // returned item so the caller can work out the number of pages.
                        totalCount = ds.Tables[0].Rows.Count;
                       int  startrecord = 0;
                        // index is a zero-based page number, and any index of zero or below starts
                        // at the first row.
                        if (totalCount > 0 && index > 0)
                        {
                            startrecord = pageSize * index;
                        }
                    #region rangeFilter
                    // Example: pageSize 10, index 2, 25 rows gives startrecord 20, so rows 20 to
                    // 24 (five items) are returned. With 20 rows, startrecord 20 is not below
                    // totalCount, data stays null and the method returns null.
                    if (startrecord < totalCount)
                    
                        data = ds.Tables[0].AsEnumerable().Select(x => x).Skip(startrecord).Take(pageSize).CopyToDataTable();                   
                    
                    // Each paged row is projected into a CustomerDetails that carries address,
                    // city, zip code, state and the shared TotalCount.
                    if (data != null)
                    customerDetails = data.AsEnumerable().Select(row =>
                        new CustomerDetails
                        {
                            CustomerID = row["CustomerID"].ToString(),
                            CustomerName = row["CustomerName"].ToString(),
                            Address1 = row["Address1"].ToString(),
                            City = row["City"].ToString(),
                            ZipCode = row["ZipCode"].ToString(),
                            State = row["State"].ToString(),
                            TotalCount = totalCount,
                        }).ToArray();
                    #endregion
                }
                #region Logging
                // Written only when the whole search and mapping succeeded.
                if (IsEmployeeRequiredForTraceLog) LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                #endregion
            }
            catch (Exception ex)
            {
               // The fallback parameter text omits the data language; it is used only when trace
               // logging did not already build the fuller string.
               if (logParameters == string.Empty)
                {
                    logParameters = "Parameters - Company:" + company + Environment.NewLine +
                     "searchText:" + searchText + Environment.NewLine;
                   
                }

                LogUtility.AddLogDetails(employeeNo, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Null means either that the procedure returned no rows or that the requested page
            // starts past the last row.
            return customerDetails;
        }

        #endregion
    }
}
