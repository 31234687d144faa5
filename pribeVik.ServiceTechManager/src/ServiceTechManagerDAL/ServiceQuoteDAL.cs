/*
 * Writes service quote requests and their item lines to the main database, updates a quote's
 * receiver, status and remark, and reads notification templates, business partner contacts and
 * quote settings. Nearly every method follows one pattern: it decides once whether trace logging
 * applies, logs the start with its parameters, builds a SqlParameter array, runs a named procedure
 * through SqlHelper on a connection string from ApplicationParameters, logs the end and returns.
 * On any exception the parameter text is rebuilt if it is still empty, the message and stack trace
 * are logged, and the exception is rethrown with `throw;` so callers see the original stack. The
 * SQRID that SaveQuoteDetails returns is the key that SaveItemDetails and UpdateQuoteDetails send
 * as Param_SQRID. Four connections are used: pribeVik for writes, eScheduler for template bodies
 * and non-integrated settings, eXtend for contacts, and ePriroRia for integrated settings.
 */
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Settings;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Data;



namespace pribeVik.ServiceTechManagerDAL
{
    public class ServiceQuoteDAL
    {
        /// <summary>
        /// Prefix for the logged method name, but only GetSMSBody, GetEpriroRiaEMAILSMSSubjectBody
        /// and GetSQSetting add it; the other methods log their bare name.
        /// </summary>
        private static string className = "ServiceQuoteDAL";
        /// <summary>
        /// Inserts a quote header through SAVE_SERVICEQUOTES and returns its SQRID, read from the
        /// first row of the first result table. Company and service center come from the employee
        /// rather than from the unit or customer. When trace logging is on, Email, Notes and
        /// Mobileno must be non-null, because ToString is called on each while the parameter text
        /// is built.
        /// </summary>
        public int SaveQuoteDetails(UnitDetails Unitdetails, CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, pribeVik.OrganisationManager.DataContracts.Employee employee)
        {
            string methodName = "SaveQuoteDetails";
            string Inputfieldsval = string.Empty;
            try
            {
                // Computed once so the start and end entries agree; && short-circuits, so
                // GetEmpForTraceLog is not called at all when logging is globally off.
                bool IsTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (IsTraceLogEnabled)
                {
                    // Filled only when tracing; the catch checks for the empty string and builds
                    // its own, different text if this step never ran.
                    Inputfieldsval = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine + "Email:" + Email.ToString() + Environment.NewLine + "Notes:" + Notes.ToString() + Environment.NewLine + "Mobileno:" + Mobileno.ToString() + Environment.NewLine + "CustomerID:" + Cusdetails.CustomerID + Environment.NewLine + "EmpTimezone:" + employee.EmployeeTimeZone + Environment.NewLine + "EmpSC:" + employee.ServiceCenter + Environment.NewLine;
                    pribeVik.Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_START, Inputfieldsval, "", "", "");
                }
                SqlParameter[] param = new SqlParameter[9];
                param[0] = new SqlParameter(LocalDBProperties.Param_Company, employee.Company);
                param[1] = new SqlParameter(LocalDBProperties.Param_EquipmentDetails, Unitdetails.UnitNo);
                // Customer ID and name are joined into one value, so ID "C100" and name "Example"
                // are sent as "C100-Example".
                param[2] = new SqlParameter(LocalDBProperties.Param_CustomerDetails, Cusdetails.CustomerID + "-" + Cusdetails.CustomerName);
                param[3] = new SqlParameter(LocalDBProperties.Param_Notes, Notes);
                param[4] = new SqlParameter(LocalDBProperties.Param_CreatedBy, employee.EmployeeNo);
                // Creation time is the server's local clock; the employee's time zone appears only
                // in the log text, not in the insert.
                param[5] = new SqlParameter(LocalDBProperties.Param_Createdon, DateTime.Now);
                param[6] = new SqlParameter(LocalDBProperties.Param_Mobileno, Mobileno);
                param[7] = new SqlParameter(LocalDBProperties.Param_Email, Email);
                param[8] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, employee.ServiceCenter);
                DataSet dd = pribeVik.DataLibrary.SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SAVE_SERVICEQUOTES, param);
                if (IsTraceLogEnabled)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }
                // The end entry is written before this conversion, so an empty result set or a
                // DBNull SQRID throws here after the end has been logged, and the catch then adds
                // an exception entry as well.
                return Convert.ToInt32(dd.Tables[0].Rows[0]["SQRID"]);
            }
            catch (Exception ex)
            {
                // The fallback text describes the unit and takes CustomerID from Unitdetails, not
                // from Cusdetails as the trace text does.
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - Unit NO: " + Unitdetails.UnitNo + " ,ManufacturerCode:" + Unitdetails.ManufacturerCode + " ,Model Code:" + Unitdetails.ModelCode + " ,CustomerID:" + Unitdetails.CustomerID + " ,Mobileno:" + Mobileno + " ,Email:" + Email;
                }
                // Logged under the literal "employee" rather than an employee number; with a null
                // employee the NullReferenceException from the trace check still reaches this
                // entry, since the fallback text does not touch employee.
                pribeVik.Logging.LogUtility.AddLogDetails("employee", methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Inserts one item line for the quote whose key is SQIRD, through SAVE_ITEMDETAILS on the
        /// pribeVik connection; callers repeat it once per item. Nothing is returned, and a
        /// successful call writes only a start entry.
        /// </summary>
        public void SaveItemDetails(ItemDetails Itemdetails, string SQIRD, pribeVik.OrganisationManager.DataContracts.Employee employee)
        {
            string Inputfieldsval = string.Empty;
            string methodName = "SaveItemDetails";
            try
            {
                bool IsTraceLogEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo));
                if (IsTraceLogEnabled)
                {
                    Inputfieldsval = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine + "ItemCode:" + Itemdetails.ItemCode.ToString() + Environment.NewLine + "ItemType:" + Itemdetails.ItemType.ToString() + Environment.NewLine + "Quantity:" + Itemdetails.Quantity.ToString() + Environment.NewLine + "SQIRD:" + SQIRD;
                    pribeVik.Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_START, Inputfieldsval, "", "", "");
                }
                SqlParameter[] param = new SqlParameter[4];
                param[0] = new SqlParameter(LocalDBProperties.Param_SQRID, SQIRD);
                // Code and description are joined like the customer value above, for example
                // "P20-Filter"; quantity is sent as its string form, not as a number.
                param[1] = new SqlParameter(LocalDBProperties.Param_ItemDetails, Itemdetails.ItemCode + "-" + Itemdetails.ItemDescription);
                param[2] = new SqlParameter(LocalDBProperties.Param_ItemType, Itemdetails.ItemType);
                param[3] = new SqlParameter(LocalDBProperties.Param_Quantity, Itemdetails.Quantity.ToString());
                // The affected-row count returned by ExecuteNonQuery is discarded.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SAVE_ITEMDETAILS, param);

            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    // Identical to the trace text, so the exception entry shows the same fields
                    // whether or not tracing was on; it reads employee and Itemdetails again, so
                    // both must be non-null here.
                    Inputfieldsval = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine + "ItemCode:" + Itemdetails.ItemCode.ToString() + Environment.NewLine + "ItemType:" + Itemdetails.ItemType.ToString() + Environment.NewLine + "Quantity:" + Itemdetails.Quantity.ToString() + Environment.NewLine + "SQIRD:" + SQIRD;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(employee.EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, "", ex.Message, ex.StackTrace);

                throw;
            }
        }
        /// <summary>
        /// Sets receiver, status and remark on the quote with the given SQRID through
        /// Update_SERVICEQUOTES. Only an employee number is passed, and it serves only for logging.
        /// When tracing, the parameter text is prepared but no start entry is written; a successful
        /// call logs only its end.
        /// </summary>
        public void UpdateQuoteDetails(int SQRID, string ReceiverID, string Status, string Remark, string employeeNo)
        {
            string methodName = "UpdateQuoteDetails";
            string Inputfieldsval = string.Empty;
            try
            {
                bool IsTraceLogEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (IsTraceLogEnabled)
                {
                    // Prepared ahead so the catch can reuse it without rebuilding.
                    Inputfieldsval = "Parameters - ReceiverID:" + ReceiverID + Environment.NewLine + "Status:" + Status + Environment.NewLine + "Remark:" + Remark + Environment.NewLine + "SQRID:" + SQRID.ToString() + Environment.NewLine;
                }
                SqlParameter[] param = new SqlParameter[4];
                param[0] = new SqlParameter(LocalDBProperties.Param_SQRID, SQRID);
                param[1] = new SqlParameter(LocalDBProperties.Param_ReceiverID, ReceiverID);
                param[2] = new SqlParameter(LocalDBProperties.Param_Status, Status);
                param[3] = new SqlParameter(LocalDBProperties.Param_Remark, Remark);
                int userid = SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.Update_SERVICEQUOTES, param);
                if (IsTraceLogEnabled)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - ReceiverID:" + ReceiverID + Environment.NewLine + "Status:" + Status + Environment.NewLine + "Remark:" + Remark + Environment.NewLine + "SQRID:" + SQRID.ToString() + Environment.NewLine;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Returns the SMS body template for a quote request notification, read from eScheduler
        /// through GET_SMSBODY. The DataSet is passed back unchanged, so callers read its tables
        /// and columns themselves.
        /// </summary>
        public DataSet GetSMSBody(bool Exists, string CultureID, string Company, string ServiceCenter, string employeeNo)
        {
            string methodName = className + ".GetSMSBody";
            string Inputfieldsval = string.Empty;
            string NotificationCode = "";
            try
            {
                bool IsTraceLogEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (IsTraceLogEnabled)
                {
                    Inputfieldsval = "Parameters - Company:" + Company + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine + "Exists:" + Exists.ToString() + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine;
                    pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_START, Inputfieldsval, "", "", "");
                }
                // Exists chooses between two resource keys: true gives
                // "ServiceQuoteRequestNotifyForExistEquipTemplateSMS", false gives the NewEquip
                // key. The same key is then filtered by culture, company and service center.
                if (Exists)
                {
                    NotificationCode = "ServiceQuoteRequestNotifyForExistEquipTemplateSMS";
                }
                else
                {
                    NotificationCode = "ServiceQuoteRequestNotifyForNewEquipTemplateSMS";
                }

                SqlParameter[] param = new SqlParameter[4];
                param[0] = new SqlParameter(LocalDBProperties.Param_ResourceKey, NotificationCode);
                param[1] = new SqlParameter(LocalDBProperties.Param_CultureID, CultureID);
                param[2] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                param[3] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter);

                DataSet retval = pribeVik.DataLibrary.SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_SMSBODY, param);
                if (IsTraceLogEnabled)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }

                return retval;
            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - Company:" + Company + Environment.NewLine + "CultureID:" + CultureID + Environment.NewLine + "Exists:" + Exists.ToString() + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(employeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Email counterpart of GetSMSBody: same flag, same four parameters and the same
        /// connection, but the keys lack the "SMS" suffix and the procedure is GET_EMAILBODY. With
        /// tracing on, EmployeeNo, CultureID and Company must be non-null, as ToString is called on
        /// each.
        /// </summary>
        public DataSet GetEMAILSubjectBody(bool Exists, string CultureID, string Company, string ServiceCenter, string EmployeeNo)
        {
            string methodName = "GetEMAILSubjectBody";
            string Inputfieldsval = string.Empty;
            string NotificationCode = "";
            try
            {
                bool IsTraceLogEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                if (IsTraceLogEnabled)
                {
                    Inputfieldsval = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine + "Exists:" + Exists.ToString() + Environment.NewLine + "CultureID:" + CultureID.ToString() + Environment.NewLine + "Company:" + Company.ToString() + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine;
                    pribeVik.Logging.LogUtility.AddLogDetails(EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_START, Inputfieldsval, "", "", "");
                }
                // For example, Exists false selects
                // "ServiceQuoteRequestNotifyForNewEquipTemplate".
                if (Exists)
                {
                    NotificationCode = "ServiceQuoteRequestNotifyForExistEquipTemplate";
                }
                else
                {
                    NotificationCode = "ServiceQuoteRequestNotifyForNewEquipTemplate";
                }

                SqlParameter[] param = new SqlParameter[4];
                param[0] = new SqlParameter(LocalDBProperties.Param_ResourceKey, NotificationCode);
                param[1] = new SqlParameter(LocalDBProperties.Param_CultureID, CultureID);
                param[2] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                param[3] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter);

                DataSet retval = pribeVik.DataLibrary.SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_EMAILBODY, param);
                if (IsTraceLogEnabled)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }
                return retval;

            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine + "Exists:" + Exists.ToString() + Environment.NewLine + "CultureID:" + CultureID.ToString() + Environment.NewLine + "Company:" + Company.ToString() + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Picks one notification template table and one localized template table for a functional
        /// point. It first maps the numeric culture to a culture code, then loads both template
        /// tables for product "pribeVik", then filters each to a company and service center with a
        /// fallback to rows marked "all". The result holds both filtered tables or none.
        /// </summary>
        public DataSet GetEpriroRiaEMAILSMSSubjectBody(string FunctionalPointCode, int CultureID, string Company, string ServiceCenter, string EmployeeNo)
        {
            // Created up front so that, when either filter finds nothing, an empty DataSet with no
            // tables is returned instead of null.
            DataSet ds = new DataSet();

            string methodName = className + ".GetEpriroRiaEMAILSMSSubjectBody";
            string Inputfieldsval = string.Empty;

            try
            {
                bool IsTraceLogEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                if (IsTraceLogEnabled)
                {
                    Inputfieldsval = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine + "FunctionalPointCode:" + FunctionalPointCode.ToString() + Environment.NewLine + "CultureID:" + CultureID.ToString() + Environment.NewLine + "Company:" + Company.ToString() + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, Inputfieldsval, "", "", "");
                }

                // IDs are compared as strings; if no row carries this CultureID, FirstOrDefault
                // yields null and Convert.ToString passes that null on as CultureCode.
                string CultureCode = Convert.ToString(SettingsClass.GetERPCultureID().Tables[0].AsEnumerable().Where(a => a.Field<int>("CultureID").ToString() == CultureID.ToString()).Select(a => a.Field<object>("CultureCode").ToString()).FirstOrDefault());
                DataSet dsnotif = ServiceSettingsManager.GetePriroRiaEmailSMSTemplates(FunctionalPointCode, "pribeVik", CultureCode, Company, ServiceCenter, EmployeeNo);

                // Table 0 holds the notification rows and table 1 the localized rows; both must
                // exist in the returned set or indexing throws.
                DataTable dtnotif = dsnotif.Tables[0];
                DataTable dtnotiflocalized = dsnotif.Tables[1];

                DataTable dtNotifFiltered = null;
                DataTable dtNotifLocalFiltered = null;

                // Company is matched case-sensitively and ServiceCenter case-insensitively: with
                // Company "C1" and ServiceCenter "north", a row "C1"/"North" matches but
                // "c1"/"North" does not.
                var results = dtnotif.AsEnumerable().Where(r => r.Field<string>("Company") == Company && r.Field<string>("ServiceCenter").ToLower() == ServiceCenter.ToLower());
                if (results.Any())
                {
                    // CopyToDataTable throws on an empty sequence, so the Any check must come
                    // first.
                    dtNotifFiltered = results.CopyToDataTable();
                }
                if (dtNotifFiltered == null || dtNotifFiltered.Rows.Count == 0)
                {
                    //Find from all
                    var resultsAll = dtnotif.AsEnumerable().Where(r => r.Field<string>("Company").ToLower() == "all" && r.Field<string>("ServiceCenter").ToLower() == "all");
                    // Reached only when no exact row exists; "all" is matched case-insensitively
                    // in both columns, so "ALL"/"All" also qualifies.
                    if (resultsAll.Any())
                    {
                        dtNotifFiltered = resultsAll.CopyToDataTable();
                    }
                }


                if (dtNotifFiltered != null && dtNotifFiltered.Rows.Count > 0)
                {
                    // Localized rows are matched to the company and service center of the first
                    // chosen notification row, so after an "all" fallback above, this looks for
                    // "all" localized rows too.
                    var results1 = dtnotiflocalized.AsEnumerable().Where(r => r.Field<string>("Company") == Convert.ToString(dtNotifFiltered.Rows[0]["Company"]) && r.Field<string>("ServiceCenter").ToLower() == Convert.ToString(dtNotifFiltered.Rows[0]["ServiceCenter"]).ToLower());
                    if (results1.Any())
                    {
                        dtNotifLocalFiltered = results1.CopyToDataTable();
                    }
                }
                // Runs when the notification filter found nothing or no localized row matches; it
                // can pair a specific notification row with "all" localized rows.
                if (dtNotifLocalFiltered == null || dtNotifLocalFiltered.Rows.Count == 0)
                {
                    //Find localized row from all
                    var resultslocalAll = dtnotiflocalized.AsEnumerable().Where(r => r.Field<string>("Company").ToLower() == "all" && r.Field<string>("ServiceCenter").ToLower() == "all");
                    if (resultslocalAll.Any())
                    {
                        dtNotifLocalFiltered = resultslocalAll.CopyToDataTable();
                    }
                }
                // The copied tables belong to no DataSet yet, which Tables.Add requires; with only
                // one table found, nothing is added.
                if (dtNotifFiltered != null && dtNotifLocalFiltered != null)
                {
                    ds.Tables.Add(dtNotifFiltered);
                    ds.Tables.Add(dtNotifLocalFiltered);
                }
                if (IsTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }
                return ds;
            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - employeeno:" + EmployeeNo.ToString() + Environment.NewLine + "FunctionalPointCode:" + FunctionalPointCode.ToString() + Environment.NewLine + "CultureID:" + CultureID.ToString() + Environment.NewLine + "Company:" + Company.ToString() + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Reads the contacts of one business partner from the eXtend database through
        /// GetBusinessPartnerContacts, sending the company under Param_CompanyName. The DataSet is
        /// returned as the procedure produced it.
        /// </summary>
        public DataSet GetBusinessPartnerContacts(string company, string BusinessPartnerId, string EmployeeNo)
        {
            string methodName = "GetBusinessPartnerContacts";
            string Inputfieldsval = string.Empty;

            try
            {
                bool IsTraceLogEnabled = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                if (IsTraceLogEnabled)
                {
                    // Employee number is not part of this text, only company and partner ID.
                    Inputfieldsval = "Parameters - company: " + company + Environment.NewLine + "BusinessPartnerId:" + BusinessPartnerId;
                    pribeVik.Logging.LogUtility.AddLogDetails(EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_START, Inputfieldsval, "", "", "");
                }
                SqlParameter[] param = new SqlParameter[2];
                param[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, company);
                param[1] = new SqlParameter(LocalDBProperties.Param_BusinessPartnerId, BusinessPartnerId);

                DataSet retparam1 = pribeVik.DataLibrary.SqlHelper.ExecuteDataset(pribeVik.Common.Core.ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GetBusinessPartnerContacts, param);
                if (IsTraceLogEnabled)
                {
                    pribeVik.Logging.LogUtility.AddLogDetails(EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_END, string.Empty, "", "", "");
                }
                return retparam1;
            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - company: " + company + Environment.NewLine + "BusinessPartnerId:" + BusinessPartnerId;
                }
                pribeVik.Logging.LogUtility.AddLogDetails(EmployeeNo, methodName, pribeVik.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Loads quote settings. The configuration flag selects ePriroRia, filtered by company
        /// and service center, or the scheduler database, where Company and SC are not used. There
        /// is no trace logging here.
        /// </summary>
        public DataSet GetSQSetting(string Company, string SC)
        {
            // Used only when an exception is logged; the start and end are never logged here.
            string methodName = className + "GetSQSetting";
            string Inputfieldsval = string.Empty;
            try
            {
                DataSet ds;
                // The flag is read on every call, so a configuration change takes effect without a
                // new instance.
                if (pribeVik.Common.Core.ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia)
                {
                    SqlParameter[] param = new SqlParameter[2];
                    param[0] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                    param[1] = new SqlParameter(LocalDBProperties.Param_servicecenter, SC);
                    ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.ePriroRiaConnectionString, LocalDBProperties.GET_ePriroRiaSQSetting, param);
                }
                else
                {
                    // No parameters are sent on this branch, so every company and service center
                    // gets the same settings.
                    ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eSchedulerConnectionString, LocalDBProperties.GET_SQSetting);
                }
                return ds;
            }
            catch (Exception ex)
            {
                if (Inputfieldsval == string.Empty)
                {
                    Inputfieldsval = "Parameters - Company: " + Company + " ,SC: " + SC;
                }
                // Logged under the literal "employee", as this method receives no employee number.
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, Inputfieldsval, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

    }
}
