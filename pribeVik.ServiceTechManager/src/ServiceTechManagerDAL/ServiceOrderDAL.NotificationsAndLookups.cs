/*
 * Reads SMS text and SMTP settings from the eScheduler or ePriroRia databases, creates business
 * partner addresses through the EPS addresses web service, and looks up addresses, job groups, job
 * codes and service types from the eXtend database. Every method follows the same shape: it
 * decides once whether to trace for the given employee, logs a start entry, does a single stored
 * procedure or service call, maps the first result table into data contracts, and logs an end
 * entry. On failure each method logs the exception, with the parameter text rebuilt if tracing had
 * not already built it, and then rethrows or replaces the exception. The lookup methods pick a
 * multi-language stored procedure whenever the data language is set and is not exactly "en_US".
 * The methods share no state beyond className and the application-wide connection strings.
 */
using pribeVik.Common.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using pribeVik.ServiceTechManager.DataContracts;
using STDataContracts = pribeVik.ServiceTechManager.DataContracts;
using EPSAddressesService = pribeVik.ServiceTechManager.EPSAddressesService;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using System.Linq;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        /// <summary>
        /// Returns the raw DataSet from the GET_SMSBODY procedure on the eScheduler database,
        /// filtered by resource key, culture, company and service center; shaping the result is
        /// left to the caller.
        /// </summary>
        public DataSet GetSMSNotificationDetails(string cultureID, string resourceKey, string company, string serviceCenter, string employeeNo)
        {
            string functionName = className + ".GetSMSNotificationDetails";
            // Stays empty unless tracing is on; the catch block relies on the empty value to know
            // it must build the parameter text itself.
            string parameters = string.Empty;
            DataSet ds = null;
            try
            {
                // The && short-circuits, so the per-employee trace lookup only runs when logging
                // is enabled globally.
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracelog)
                {
                    // Only resource key and culture are written to the log; company and service
                    // center go to the procedure but not into this text.
                    parameters = "Parameters - ResourceKey:" + resourceKey + Environment.NewLine + "CultureID:" + cultureID + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, functionName, LoggingConstants.MSG_METHOD_START, parameters, string.Empty, string.Empty, string.Empty);
                }
                // Four parameters, matched to the procedure by the parameter names in
                // LocalDBProperties rather than by array position.
                SqlParameter[] parameterArray = new SqlParameter[4];
                parameterArray[0] = new SqlParameter(LocalDBProperties.Param_ResourceKey, resourceKey);
                parameterArray[1] = new SqlParameter(LocalDBProperties.Param_CultureID, cultureID);
                parameterArray[2] = new SqlParameter(LocalDBProperties.Param_Company, company);
                parameterArray[3] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter);
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_SMSBODY, parameterArray);
                if (tracelog)
                {
                    LogUtility.AddLogDetails(employeeNo, functionName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception exc)
            {
                // Builds the parameter text here when tracing was off, so exception entries always
                // carry the inputs.
                if (parameters == string.Empty)
                {
                    parameters =
                        "Parameters - ResourceKey:" + resourceKey + Environment.NewLine + "CultureID:" + cultureID + Environment.NewLine;
                }
                // Exception entries are written whether or not tracing is enabled for this
                // employee.
                LogUtility.AddLogDetails(employeeNo, functionName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters,
                string.Empty, exc.Message, exc.StackTrace);
                // Rethrows with the original stack trace, so callers see the database error
                // itself.
                throw;
            }

            return ds;
        }
        #region GetSMTPDetails

        /// <summary>
        /// Method to get the SMTP Details
        /// </summary>
        /// <returns>Dictionary</returns>
        public Dictionary<string, string> GetSMTPDetails(bool integrateWitheSevicePlus, string EmployeeNo)
        {
            string parameters = "";
            string functionname = className + ".GetSMTPDetails";
            // Starts empty, so a source that yields no rows produces an empty dictionary, not
            // null.
            Dictionary<string, string> smtpDetails = new Dictionary<string, string>();

            try
            {
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (tracelog)
                {
                    parameters = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine +
                                 "integrateWitheSevicePlus:" + integrateWitheSevicePlus.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, functionname, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                DataSet ds = new DataSet();
                // The flag is compared by its string form. Any true value selects the ePriroRia
                // connection, and false selects the eScheduler settings.
                if (integrateWitheSevicePlus.ToString().ToLower() == "true")
                {
                    // First looks for MFA-specific SMTP settings on the ePriroRia connection.
                    DataSet mfaSMTPDetailsDataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.ePriroRiaConnectionString, LocalDBProperties.GET_GetMFASMTPDetails);
                    // The MFA settings win only when the first row's MFAEnabled column reads
                    // "true" in any letter case. Any other value, DBNull included, falls through
                    // to the regular ePriroRia settings.
                    if(mfaSMTPDetailsDataSet!=null && mfaSMTPDetailsDataSet.Tables.Count > 0 && mfaSMTPDetailsDataSet.Tables[0].Rows.Count > 0 && Convert.ToString(mfaSMTPDetailsDataSet.Tables[0].Rows[0]["MFAEnabled"]).ToLower() == "true")
                    {
                        // Turns the single MFA row sideways: each column name becomes a key, and
                        // the first row's cell in that column becomes its value.
                        for (int j = 0; j < mfaSMTPDetailsDataSet.Tables[0].Columns.Count; j++)
                        {
                            if (!smtpDetails.ContainsKey(mfaSMTPDetailsDataSet.Tables[0].Rows[0][j].ToString()))
                            {
                                smtpDetails.Add(mfaSMTPDetailsDataSet.Tables[0].Columns[j].ColumnName, mfaSMTPDetailsDataSet.Tables[0].Rows[0][j].ToString());
                            }
                        }
                        // Returns before the end-of-method trace entry, so a traced MFA call logs
                        // a start entry with no end entry.
                        return smtpDetails;
                    }

                    // Runs the standard ePriroRia SMTP settings procedure. Its rows are turned
                    // into key/value pairs by the shared code after the if/else.
                    ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.ePriroRiaConnectionString, LocalDBProperties.GET_EPriroRiaSMTPDETAILS);
                    // Tables[0] is indexed without checking Tables.Count. A result with no tables
                    // throws IndexOutOfRangeException here, which the first catch block turns into
                    // a plain error.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                            {
                                // Every cell in every column is checked, so a matching value is
                                // rewritten wherever it appears. For example, a row with Key
                                // "ADMINEMAILID" ends up with Key "AdminEmailID", and "ccEmails"
                                // becomes "CopyToEmailID".
                                if (ds.Tables[0].Rows[i][j].ToString().ToLower() == "adminemailid")
                                {
                                    ds.Tables[0].Rows[i][j] = "AdminEmailID";
                                }
                                else if (ds.Tables[0].Rows[i][j].ToString().ToLower() == "ccemails")
                                {
                                    ds.Tables[0].Rows[i][j] = "CopyToEmailID";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With the flag false, the settings come from the eScheduler database and are
                    // used without any renaming.
                    ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_SMTPDETAILS);
                }
                // Both non-MFA sources must return a result whose first table has columns named
                // "Key" and "Value". Otherwise the row indexer throws and the general catch logs
                // and rethrows.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // ToDictionary throws when two rows share the same Key text, so after the
                    // renaming above each key must appear only once. For example, rows
                    // "adminEmailId" and "AdminEmailID" would both become "AdminEmailID" and make
                    // this call fail.
                    smtpDetails = ds.Tables[0].AsEnumerable().ToDictionary(row => row["Key"].ToString(), row => row["Value"].ToString());
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(EmployeeNo, functionname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }

            catch (System.IndexOutOfRangeException e)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine +
                                 "integrateWitheSevicePlus:" + integrateWitheSevicePlus.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", e.Message, e.StackTrace);
                // Only an index error raised inside the DataSet's table indexer, meaning the
                // procedure returned no tables, is replaced with the generic database message.
                // That replacement carries no inner exception, so the original stack trace exists
                // only in the log entry written above.
                if (e.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    // Any other index error, such as a missing row or column position, is rethrown
                    // unchanged.
                    throw;
                }
            }
            catch (Exception e)
            {
                // Also covers ArgumentException from a duplicate key or a missing "Key"/"Value"
                // column in the mapping above.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine +
                                 "integrateWitheSevicePlus:" + integrateWitheSevicePlus.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", e.Message, e.StackTrace);
                throw;
            }

            return smtpDetails;
        }
        #endregion
        #region AddNewAddress
        /// <summary>
        /// Method to create a new BusinessPartner Address
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public STDataContracts.Address AddNewAddress(string employeeNo, STDataContracts.Address address)
        {
            string exceptionMessage = "";
            STDataContracts.Address result = null;
            string functionname = className + ".AddNewAddress";
            string parameters = string.Empty;
            // The proxy is created outside the try block so the finally block can always dispose
            // it, including when the call fails or when an error is swallowed.
            EPSAddressesService.EPSAddressesService service = new EPSAddressesService.EPSAddressesService();
            try
            {
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracelog)
                {
                    // The label says Company, but the value logged is the employee number.
                    parameters = "Parameters - Company:" + employeeNo + Environment.NewLine + "BusinessPartnerID:" + address.BusinessPartnerID + Environment.NewLine
                                 + "Name:" + address.Name + Environment.NewLine
                                 + "AddressLine:" + address.AddressLine;
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                EPSAddressesService.CreateEditDeleteAddressResponseType res = new EPSAddressesService.CreateEditDeleteAddressResponseType();
                EPSAddressesService.CreateEditDeleteAddressResponseTypeEPSAddresses[] rslt = new EPSAddressesService.CreateEditDeleteAddressResponseTypeEPSAddresses[1];
                EPSAddressesService.CreateEditDeleteAddressRequestType request = new EPSAddressesService.CreateEditDeleteAddressRequestType();
                // The request holds exactly one address entry. Only name, address line, country,
                // state and zip code are sent; BusinessPartnerID is used only in the log text.
                EPSAddressesService.CreateEditDeleteAddressRequestTypeEPSAddresses[] requestArea = new EPSAddressesService.CreateEditDeleteAddressRequestTypeEPSAddresses[1];
                requestArea[0] = new EPSAddressesService.CreateEditDeleteAddressRequestTypeEPSAddresses();
                requestArea[0].name = address.Name;
                requestArea[0].address = address.AddressLine;
                requestArea[0].country = address.Country;
                requestArea[0].state = address.State;
                requestArea[0].zipCode = address.ZipCode;

                request.DataArea = requestArea;
                res = service.CreateEditDeleteAddress(request);
                // Any information messages take priority: when some are present, DataArea is never
                // read and the result stays null, even if none of the messages is an error.
                if (res.InformationArea != null && res.InformationArea.Length > 0)
                {
                    foreach (EPSAddressesService.InformationMessage iMessage in res.InformationArea)
                    {
                        // Messages of any type other than error are ignored.
                        if (iMessage.messageType == EPSAddressesService.MessageTypeEnum.error)
                        {
                            exceptionMessage += iMessage.messageText + Environment.NewLine;
                        }
                        // This check sits inside the loop, so the method throws at the first error
                        // message it meets, and later messages never join the text.
                        if (!string.IsNullOrEmpty(exceptionMessage))
                        {
                            Exception ex = new Exception(exceptionMessage);
                            // The "eXtend" source marks this as a service-reported error. The
                            // catch block uses that mark to log it without rethrowing, so the
                            // caller gets null instead of an exception.
                            ex.Source = "eXtend";
                            throw ex;
                        }
                    }
                }
                else if (res != null && res.DataArea.Length > 0)
                {
                    result = new STDataContracts.Address();
                    rslt[0] = new EPSAddressesService.CreateEditDeleteAddressResponseTypeEPSAddresses();
                    rslt = res.DataArea;
                    // Maps only the first returned entry and copies its code, address line, city,
                    // country and zip code. Name, State and BusinessPartnerID are left at their
                    // defaults on the returned contract.
                    result.AddressCode = rslt[0].addressCode;
                    result.AddressLine = rslt[0].address;
                    result.City = rslt[0].city;
                    result.Country = rslt[0].country;
                    result.ZipCode = rslt[0].zipCode;
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company:" + employeeNo + Environment.NewLine + "BusinessPartnerID:" + address.BusinessPartnerID + Environment.NewLine
                                 + "Name:" + address.Name + Environment.NewLine
                                 + "AddressLine:" + address.AddressLine;
                }
                LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Every failure other than a service-reported error, including network or proxy
                // errors, is replaced by a bare "GenericBDEError" exception whose original detail
                // exists only in the log.
                if (ex.Source != "eXtend")
                {
                    throw new Exception("GenericBDEError");
                }
            }
            finally
            {
                // Disposes the proxy on every path, whether the method returns, swallows an error
                // or throws.
                service.Dispose();
            }
            // Null means either no data came back or the service reported an error; the caller
            // cannot tell which from the return value.
            return result;
        }
        #endregion
        #region GetBusinessPartnerAddress
        /// <summary>
        /// Method to get the Business Partner address
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="businessPartnerID"></param>
        /// <param name="bpType"></param>
        /// <param name="company"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public STDataContracts.Address[] GetBusinessPartnerAddress(string employeeNo, string businessPartnerID,
            int bpType, string company, string searchText, int isLookup, string DataLanguage)
        {
            string functionname = className + ".GetBusinessPartnerAddress";
            string parameters = string.Empty;
            DataSet ds = null;
            STDataContracts.Address[] result = null;
            try
            {
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracelog)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                     "businessPartnerID:" + businessPartnerID + Environment.NewLine
                                     + "bpType:" + bpType.ToString() + Environment.NewLine
                                     + "company:" + company + Environment.NewLine
                                     + "searchText:" + searchText + Environment.NewLine
                                     + "DataLanguage:" + DataLanguage;
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // An empty or null language falls back to "en_US". The comparison on the next line
                // is exact and case-sensitive, so "en_US" selects the plain procedure, while
                // "de_DE" or even "en_us" selects the _ML variant.
                string StrDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = StrDataLanguage != "en_US" ? LocalDBProperties.GET_BUSINESSPARTNER_ADDRESS_ML : LocalDBProperties.GET_BUSINESSPARTNER_ADDRESS;
                SqlParameter[] par = new SqlParameter[6];
                par[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                par[1] = new SqlParameter(LocalDBProperties.Param_BusinessPartnerId, businessPartnerID);
                par[2] = new SqlParameter(LocalDBProperties.Param_BPType, bpType);
                par[3] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                par[4] = new SqlParameter(LocalDBProperties.Param_IsLookup, isLookup);
                // The language code is passed to both procedure variants, including the plain one.
                par[5] = new SqlParameter(LocalDBProperties.Param_DLCode, StrDataLanguage);

                // Business partner data comes from the eXtend database.
                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, par);
                // Returns null rather than an empty array when no rows match; callers have to
                // check for null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Every named column must be present in the result or the row indexer throws.
                    // A DBNull cell becomes an empty string through ToString.
                    result = ds.Tables[0].AsEnumerable().Select(row => new STDataContracts.Address
                    {
                        AddressCode = row["AddressCode"].ToString(),
                        AddressLine = row["AddressLine"].ToString(),
                        BusinessPartnerID = row["BusinessPartnerID"].ToString(),
                        City = row["City"].ToString(),
                        Country = row["Country"].ToString(),
                        Name = row["Name"].ToString(),
                        State = row["State"].ToString(),
                        ZipCode = row["ZipCode"].ToString(),
                        DisplayWorksiteAddress = row["DisplayWorksiteAddress"].ToString()
                    }).ToArray();
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    // Rebuilds the log text when tracing was off, so the exception entry still
                    // records the search inputs.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine +
                                     "businessPartnerID:" + businessPartnerID + Environment.NewLine
                                     + "bpType:" + bpType.ToString() + Environment.NewLine
                                     + "company:" + company + Environment.NewLine
                                     + "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Rethrows unchanged after logging, unlike AddNewAddress, which replaces
                // exceptions.
                throw;
            }
            return result;
        }
        #endregion

        #region GetJobGroups
        /// <summary>
        /// Method to get the job groups
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="company"></param>
        /// <param name="byModel"></param>
        /// <param name="model"></param>
        /// <param name="manufacturer"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public STDataContracts.JobGroup[] GetJobGroups(string employeeNo, string company,
         int byModel, string model, string manufacturer, string searchText, string DataLanguage)
        {
            string functionname = className + ".GetJobGroups";
            string parameters = string.Empty;
            DataSet ds = null;
            STDataContracts.JobGroup[] result = null;
            try
            {
                // The trace check is inlined here rather than kept in a local variable.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    // Model and manufacturer are concatenated directly, so a null value is written
                    // as empty text here when tracing is on, and again in the catch block
                    // below.
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                                     + "byModel:" + byModel.ToString() + Environment.NewLine
                                     + "model:" + model + Environment.NewLine
                                     + "manufacturer:" + manufacturer + Environment.NewLine
                                     + "company:" + company + Environment.NewLine
                                     + "searchText:" + searchText;
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                string StrDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // Same language rule as the address lookup: only an exact "en_US", or an empty
                // value, selects the plain GET_JOBGROUPS procedure.
                string procName = StrDataLanguage != "en_US" ? LocalDBProperties.GET_JOBGROUPS_ML : LocalDBProperties.GET_JOBGROUPS;
                SqlParameter[] par = new SqlParameter[6];
                par[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // byModel is passed as an int flag, and model and manufacturer are passed as
                // given. How they narrow the search is decided in the stored procedure.
                par[1] = new SqlParameter(LocalDBProperties.Param_ByModel, byModel);
                par[2] = new SqlParameter(LocalDBProperties.Param_Model, model);
                par[3] = new SqlParameter(LocalDBProperties.Param_Manufacturer, manufacturer);
                par[4] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                par[5] = new SqlParameter(LocalDBProperties.Param_DLCode, StrDataLanguage);

                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, par);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Each row maps its JobGroup and Description columns to the code and
                    // description fields, plus the manufacturer and model the group belongs to. No
                    // rows gives null.
                    result = ds.Tables[0].AsEnumerable().Select(row => new STDataContracts.JobGroup
                    {
                        JobGroupCode = row["JobGroup"].ToString(),
                        JobGroupDescription = row["Description"].ToString(),
                        Manufacturer = row["Manufacturer"].ToString(),
                        Model = row["Model"].ToString()
                    }).ToArray();
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                                     + "byModel:" + byModel.ToString() + Environment.NewLine
                                     + "model:" + model + Environment.NewLine
                                     + "manufacturer:" + manufacturer + Environment.NewLine
                                     + "company:" + company + Environment.NewLine
                                     + "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Method to get the jobcodes
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="company"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public STDataContracts.JobCodes[] GetJobCodes(string employeeNo, string company,
           string searchText, string DataLanguage)
        {
            // This name is used as is in the log entries, without the className prefix the other
            // methods add.
            string functionname = "GetJobCodes";
            string parameters = string.Empty;
            DataSet ds = null;
            STDataContracts.JobCodes[] result = null;

            try
            {
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracelog)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                                 + "company:" + company + Environment.NewLine
                                 + "searchText:" + searchText;
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                string StrDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string procName = StrDataLanguage != "en_US" ? LocalDBProperties.GET_JOBCODES_ML : LocalDBProperties.GET_JOBCODES;
                // Takes only company, search text and language. The _ML procedure is chosen by the
                // same exact "en_US" test as the other lookups.
                SqlParameter[] par = new SqlParameter[3];
                par[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                par[1] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                par[2] = new SqlParameter(LocalDBProperties.Param_DLCode, StrDataLanguage);

                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, par);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    result = ds.Tables[0].AsEnumerable().Select(row => new STDataContracts.JobCodes
                    {
                        JobCode = row["JobCode"].ToString(),
                        Description = row["Description"].ToString(),
                        JobCodeUniqueID = Convert.ToInt32(row["JobCodeUniqueID"].ToString()),
                        ServiceType = row["ServiceType"].ToString(),
                        ServiceTypeDescription = row["ServiceTypeDescription"].ToString()
                    }).ToArray();
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                                 + "company:" + company + Environment.NewLine
                                 + "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Looks up service types by company and search text, using the same language fallback,
        /// procedure choice, null-on-no-rows result and log-then-rethrow handling as the job code
        /// lookup.
        /// </summary>
        public STDataContracts.ServiceTypes[] GetServiceTypes(string employeeNo, string company, string searchText, string DataLanguage)
        {
            string functionname = className + ".GetServiceTypes";
            string parameters = string.Empty;
            DataSet ds = null;
            STDataContracts.ServiceTypes[] result = null;

            try
            {
                bool tracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracelog)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                                 + "company:" + company + Environment.NewLine
                                 + "searchText:" + searchText;
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                string StrDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // For example, DataLanguage "fr_FR" runs GET_SERVICETYPES_ML with DLCode "fr_FR",
                // while null runs GET_SERVICETYPES with DLCode "en_US".
                string procName = StrDataLanguage != "en_US" ? LocalDBProperties.GET_SERVICETYPES_ML : LocalDBProperties.GET_SERVICETYPES;
                SqlParameter[] par = new SqlParameter[3];
                par[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                par[1] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
                par[2] = new SqlParameter(LocalDBProperties.Param_DLCode, StrDataLanguage);

                ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, procName, par);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Only the ServiceType and Description columns are read, and any extra columns
                    // in the result are ignored.
                    result = ds.Tables[0].AsEnumerable().Select(row => new STDataContracts.ServiceTypes
                    {
                        ServiceType = row["ServiceType"].ToString(),
                        Description = row["Description"].ToString()
                    }).ToArray();
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine
                                 + "company:" + company + Environment.NewLine
                                 + "searchText:" + searchText;
                }
                LogUtility.AddLogDetails(employeeNo, functionname, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Rethrows after logging so callers still receive the database exception.
                throw;
            }
            return result;
        }
        #endregion
    }
}
