/*
 * Wraps customer search, quick-add and lookup calls to CustomerDAL, adding per-employee trace
 * logging around each call. Every method builds a CustomerDAL, checks once whether trace logging
 * is on for the employee, and logs start and end entries only in that case. Any exception is
 * logged with the call's parameters, whether or not tracing is on. The two search methods differ
 * on failure: getAllCustomerFromeXtend and QuickAddCustomer rethrow, while GetCustomerDetails
 * swallows the exception and returns null.
 */
using pribeVik.Logging;
using pribeVik.Common.Core;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManagerDAL;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace pribeVik.OrganisationManager
{
    public class CustomerManager
    {
        /// <summary>
        /// Prefix joined with each method name to label its log entries.
        /// </summary>
        static string className = "CustomerManager";
        /// <summary>
        /// Searches customers through Searchdcustomer and returns them as an array, or null when
        /// the data layer returns null.
        /// </summary>
        public static CustomerDetails[] getAllCustomerFromeXtend(string companyName, string searchText, string NoofRecords, string employeeNo, string DataLanguage)
        {
            string methodname = className + ".getAllCustomerFromeXtend";
            string paraval = string.Empty;
            try
            {
                // The && short-circuits, so the per-employee lookup runs only when logging is
                // globally enabled.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    paraval = "Parameters - Company:" + companyName + Environment.NewLine + "searchText: " + searchText + Environment.NewLine + "NO of Records:" + NoofRecords;

                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, paraval);
                }

                List<CustomerDetails> empcusinXtend = null;

                pribeVik.OrganisationManagerDAL.CustomerDAL customerDAL = new pribeVik.OrganisationManagerDAL.CustomerDAL();
                var empasCus = customerDAL.Searchdcustomer(companyName, searchText, NoofRecords, employeeNo, DataLanguage);
                if (empasCus != null)
                {
                    empcusinXtend = empasCus.ToList();
                }
                // This early return skips the end-of-method log entry.
                if (empcusinXtend == null)
                {
                    return null;
                }
                if (empasCus != null)
                    foreach (var cusextend in empasCus)
                    {
                        // Matching trims and lowercases both IDs, so " ab1 " and "AB1" count as
                        // the same customer.
                        var cusineXtend = (from emply in empcusinXtend where emply.CustomerID.Trim().ToLower() == cusextend.CustomerID.Trim().ToLower() select cusextend);
                        // Exactly one match means the ID is unique in the list, so entries whose
                        // ID occurs more than once are left unchanged.
                        if (cusineXtend.Count() == 1)
                        {
                            // FindIndex returns the position of the first entry with the same
                            // normalised ID, and that entry then takes the ID and name of the
                            // current result. A null CustomerID makes Trim throw, which lands in
                            // the catch below.
                            var cu = empcusinXtend[empcusinXtend.FindIndex(s => s.CustomerID.Trim().ToLower() == cusineXtend.ElementAt(0).CustomerID.Trim().ToLower())];
                            cu.CustomerID = cusextend.CustomerID;
                            cu.CustomerID = cusextend.CustomerID;
                            cu.CustomerName = cusextend.CustomerName;
                        }
                    }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END);
                }

                return empcusinXtend.ToArray();
            }
            catch (Exception ex)
            {
                // An empty paraval means tracing was off or failed before the text was built, so
                // it is rebuilt here to keep the parameters in every exception entry.
                if (paraval == string.Empty)
                {
                    paraval = "Parameters - Company:" + companyName + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "NO of Records:" + NoofRecords;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, paraval, "", ex.Message, ex.StackTrace);
                // The bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
        /// <summary>
        /// Adds a customer through the data layer and returns whatever CustomerDAL.QuickAddCustomer
        /// gives back. Any failure is logged and rethrown.
        /// </summary>
        public static CustomerDetails QuickAddCustomer(string employeeNo, CustomerDetails customerDetails)
        {
            CustomerDetails _customerDetails = null;
            string methodname = className + ".QuickAddCustomer";
            string paraval = string.Empty;
            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    // Only the name, line of business and both address lines go into the log, not
                    // the whole record.
                    paraval = "Parameters - CustomerName:" + customerDetails.CustomerName + Environment.NewLine + "LineOfBusiness:" + customerDetails.LineOfBusiness +
                        Environment.NewLine + "Address1:" + customerDetails.Address1 +
                        Environment.NewLine + "Address2:" + customerDetails.Address2;

                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_START, paraval);
                }

                pribeVik.OrganisationManagerDAL.CustomerDAL _customerDAL = new pribeVik.OrganisationManagerDAL.CustomerDAL();

                _customerDetails = _customerDAL.QuickAddCustomer(employeeNo,customerDetails);

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Same rebuild as in the search method, so the exception entry always lists the
                // customer fields.
                if (paraval == string.Empty)
                {
                    paraval = "Parameters - CustomerName:" + customerDetails.CustomerName + Environment.NewLine + "LineOfBusiness:" + customerDetails.LineOfBusiness +
                        Environment.NewLine + "Address1:" + customerDetails.Address1 +
                        Environment.NewLine + "Address2:" + customerDetails.Address2;
                }
                LogUtility.AddLogDetails(employeeNo, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, paraval, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _customerDetails;
        }
        /// <summary>
        /// Pages through customer details. pageSize, index and isLookup pass unchanged to the data
        /// layer, which does the paging.
        /// </summary>
        public static CustomerDetails[] GetCustomerDetails(string employeeNo,string company,string searchText, int isLookup,int pageSize, int index, String DataLanguage)
        {
            String methodName = className + ".GetCustomerDetails";
            String paraVal = string.Empty;
            try
            {
                // Tracing is decided once here and reused for the end entry.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);  
                if (isTraceLogEnabled)
                {
                    paraVal = "Parameters -searchText:" + searchText + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, paraVal);
                }

                pribeVik.OrganisationManagerDAL.CustomerDAL custDAL = new pribeVik.OrganisationManagerDAL.CustomerDAL();
                CustomerDetails[] res = custDAL.GetCustomerDetails(employeeNo,company,searchText,isLookup, pageSize, index,DataLanguage);

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return res;
            }
            catch (Exception ex)
            {
                if (paraVal == string.Empty)
                {
                    paraVal = "Parameters -searchText:" +  searchText + Environment.NewLine +
                        "companyName:" + company + Environment.NewLine;
                }
                // Unlike the other methods, this catch does not rethrow. Control falls through to
                // return null, so callers get null both on failure and when nothing is returned.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, paraVal, "", ex.Message, ex.StackTrace);
            }
            return null;
        }

    }
}
