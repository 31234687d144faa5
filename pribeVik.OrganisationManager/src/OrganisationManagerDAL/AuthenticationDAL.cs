/*
 * Wraps stored-procedure calls for login checks, password and theme changes, login and logout
 * records, company and service-center lookups, device registration and access tokens. Each call
 * runs through SqlHelper against the connection string from ApplicationParameters.Instance. Every
 * public method has the same shape: decide whether tracing is on for the employee, log a start
 * entry, build SqlParameter objects named by LocalDBProperties, execute, then log an end entry. On
 * any exception it writes an exception entry with the message and stack trace and rethrows. The
 * class keeps no instance state, and rows that procedures return are handed back as the DataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;

namespace pribeVik.OrganisationManagerDAL
{
    /// <summary>
    /// Holds no fields besides the static class name, so one instance can serve any number of
    /// calls; each method builds its own parameters and opens its work through SqlHelper.
    /// </summary>
    public class AuthenticationDAL
    {
        /// <summary>
        /// Prefix joined to each method's name to form the methodName passed to LogUtility, for
        /// example "AuthenticationDAL.ValidateUser".
        /// </summary>
        private static string className = "AuthenticationDAL";
        /// <summary>
        /// Runs the employee validation procedure with employee number, password, service center,
        /// computer name and company, and returns whatever DataSet the procedure yields;
        /// interpreting the rows is left to the caller.
        /// </summary>
        public DataSet ValidateUser(string employeeno, string password, string company, string servicecenter, string computername)
        {
            bool TraceControlInfo;
            // Stays empty unless tracing is on; the catch block tests for empty to know whether it
            // must still build the parameter text.
            string InputParams = string.Empty;
            string methodName = className + ".ValidateUser";

            // Starts as null and is only assigned by the database call, so an exception path never
            // returns a partial result; it rethrows instead.
            DataSet objDataset = null;
            try
            {
                // Tracing needs both the global switch and a per-employee check; &&
                // short-circuits, so GetEmpForTraceLog is only called when
                // LoggingConstants.EnableLog is true. It sits inside the try, so a failure here is
                // also logged and rethrown.
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    // The password is not written into this logged parameter text; only employee
                    // number, service center, company and computer name appear.
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "computername" + computername + Environment.NewLine;

                    // The two trailing empty strings are the message and stack-trace slots that
                    // only the exception entry fills.
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty,string.Empty);
                  
                }
                // Array size must match the number of slots filled below; an unfilled slot would
                // leave a null entry in the array handed to SqlHelper.
                SqlParameter[] arParams = new SqlParameter[5];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_password, password);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_servicecentername, servicecenter);
                arParams[3] = new SqlParameter(LocalDBProperties.Param_computername, computername);
                arParams[4] = new SqlParameter(LocalDBProperties.Param_Company, company);  
                // Any SqlException or connection failure from here jumps to the catch, so the end
                // entry is only written after a successful call.
                objDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_VALIDATE, arParams);


                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty,string.Empty);
                   
                }
            }
            catch (Exception ex)
            {
                // Empty means either tracing was off or the failure came before the text was
                // built; rebuilding here makes every exception entry carry the inputs, even for
                // employees who are not traced.
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "computername" + computername + Environment.NewLine;
                }
                // The exception entry is written whether or not tracing was on for this employee.
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message,ex.StackTrace);
                // Bare throw rethrows the same exception with its original stack trace, so callers
                // see the database error, not a wrapped one.
                throw;
            }
            return objDataset;
        }

        /// <summary>
        /// Same flow as ValidateUser but without a password; the adcheck string is passed as its
        /// own procedure parameter and the ADVALIDATE procedure's DataSet is returned as is.
        /// </summary>
        public DataSet ValidateADUser(string employeeno, string company, string servicecenter, string computername, string adcheck)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".ValidateADUser";

            DataSet objDataset = null;
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    // Convert.ToString on a string returns the value unchanged, and a null joined
                    // with + becomes empty text, so null inputs do not break building the log
                    // text.
                    InputParams = "Parameters - employeeNo:" + Convert.ToString(employeeno) + Environment.NewLine +
                        "servicecenter:" + Convert.ToString(servicecenter) + Environment.NewLine +
                        "company:" + Convert.ToString(company) + Environment.NewLine +
                        "computername" + Convert.ToString(computername) + Environment.NewLine +
                        "adcheck" + Convert.ToString(adcheck) + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                   
                }
                SqlParameter[] arParams = new SqlParameter[5];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_servicecentername, servicecenter);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_computername, computername);
                arParams[3] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // adcheck goes to the database as a string, whatever form the caller uses for it.
                arParams[4] = new SqlParameter(LocalDBProperties.Param_ADCheck, adcheck);
                objDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.ADVALIDATE, arParams);


                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                  
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the same five-field text as the start entry so the exception entry
                // matches what a traced call would have logged.
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + Convert.ToString(employeeno) + Environment.NewLine +
                        "servicecenter:" + Convert.ToString(servicecenter) + Environment.NewLine +
                        "company:" + Convert.ToString(company) + Environment.NewLine +
                        "computername" + Convert.ToString(computername) + Environment.NewLine +
                        "adcheck" + Convert.ToString(adcheck) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return objDataset;
        }

        /// <summary>
        /// Sends the new password to the update procedure for the employee within a service center
        /// and company; nothing is returned, so success is only signalled by the absence of an
        /// exception.
        /// </summary>
        public void ChangePassword(string employeeno, string password, string company, string servicecenter)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".ChangePassword";

            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    // As in ValidateUser, the password is not part of the logged parameter text.
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "company:" + company + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                }
                SqlParameter[] arParams = new SqlParameter[4];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_password, password);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_servicecentername, servicecenter);
                arParams[3] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // ExecuteNonQuery's result is discarded here, so this method does not report how
                // many rows the procedure changed.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.UPDATE_PASSWORD, arParams);

                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty,string.Empty, string.Empty);
                   
                }
            }
            catch (Exception ex)
            {
                if(InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message,ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Stores the chosen theme string for the employee and company through the theme procedure;
        /// the value is passed through without checks here.
        /// </summary>
        public void SaveTheme(string employeeno, string selectedtheme, string company)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".SaveTheme";
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "selectedtheme:" + selectedtheme + Environment.NewLine +
                        "company:" + company + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                   
                }
                // Three parameters: employee number, selected theme and company, matching the
                // three slots allocated.
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_selectedtheme, selectedtheme);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_Company, company);
                // No row count or result is kept; failure surfaces only as an exception caught
                // below.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.CHANGE_THEME, arParams);
                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty,string.Empty);
                 
                }
            }
            catch (Exception ex)
            {
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "selectedtheme:" + selectedtheme + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message,ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Records a login-related action for a user, company, service center and device, stamping
        /// it with the current time taken on this server.
        /// </summary>
        public void SaveLoginDetails(string User, string Company, string ServiceCenter, string DeviceInfo, string Action)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".SaveLoginDetails";
            try
            {
                // Uses the User argument as the employee key for the per-employee tracing check
                // and for every log entry.
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(User);
                if (TraceControlInfo)
                {
                    InputParams = "Parameters - employeeNo:" + User + Environment.NewLine +
                        "Company:" + Company + Environment.NewLine +
                        "ServiceCenter:" + ServiceCenter + Environment.NewLine +
                        "DeviceInfo:" + DeviceInfo + Environment.NewLine +
                        "Action:" + Action + Environment.NewLine;

                    LogUtility.AddLogDetails(User, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                  
                }
                SqlParameter[] arParams = new SqlParameter[6];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_User, User);
                // Company uses the Param_company property here while most other methods use
                // Param_Company; both are passed as named by LocalDBProperties.
                arParams[1] = new SqlParameter(LocalDBProperties.Param_company, Company);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter);
                arParams[3] = new SqlParameter(LocalDBProperties.Param_DeviceInfo, DeviceInfo);
                // DateTime.Now is read when the parameter is built, so the stored time is this
                // server's local clock at the moment of the call, not a value from the client.
                arParams[4] = new SqlParameter(LocalDBProperties.Param_LoginTime, DateTime.Now);
                arParams[5] = new SqlParameter(LocalDBProperties.Param_Action, Action);
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SAVELOGIN_DETAILS, arParams);
                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(User, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                    
                }
            }
            catch (Exception ex)
            {
                // Builds the full five-field text when tracing was off, as the other methods do,
                // before the exception entry is written.
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + User + Environment.NewLine +
                        "Company:" + Company + Environment.NewLine +
                        "ServiceCenter:" + ServiceCenter + Environment.NewLine +
                        "DeviceInfo:" + DeviceInfo + Environment.NewLine +
                        "Action:" + Action + Environment.NewLine;
                }
                InputParams = "Parameters - employeeNo:" + User + Environment.NewLine;
                // The exception entry then records whatever InputParams holds at this point,
                // together with the exception message and stack trace.
                LogUtility.AddLogDetails(User, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message,ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Calls the logout procedure for the employee in a company and service center; like the
        /// other non-query methods it returns nothing and relies on exceptions to signal failure.
        /// </summary>
        public void Logout(string employeeno, string company, string servicecenter)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".Logout";
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    // The service center is logged under the label appServiccenter, so log
                    // searches for this method need that spelling.
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "appServiccenter:" + servicecenter + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                   
                }
                // Parameter order here is employee number, service center, company; SqlParameter
                // binds by name, so the order only has to fill all three slots.
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_servicecentername, servicecenter);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_Company, company);
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.EMPLOYEE_LOGOUT, arParams);
                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                   
                }
            }
            catch (Exception ex)
            {
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "appServiccenter:" + servicecenter + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message,ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Looks up company rows for an employee number, passing the ADEnabled string through as
        /// the AD check parameter, and returns the procedure's DataSet.
        /// </summary>
        public DataSet GetCompanieswithEmployeeNumber(string EmployeeNumber, string ADEnabled)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".GetCompanieswithEmployeeNumber";
            DataSet objDataset = null;
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNumber);
                if (TraceControlInfo)
                {
                    InputParams = "Parameters - employeeNo:" + EmployeeNumber + Environment.NewLine +
                        "ADEnabled:" + ADEnabled + Environment.NewLine;

                    LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_START, InputParams,string.Empty, string.Empty, string.Empty);
                   
                }
                SqlParameter[] arParams = new SqlParameter[2];
                // Uses Param_EmployeeNumber rather than Param_employeeno, so this procedure's
                // parameter is named by a different LocalDBProperties entry than the validation
                // calls.
                arParams[0] = new SqlParameter(LocalDBProperties.Param_EmployeeNumber, EmployeeNumber);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_ADCheck, ADEnabled);
                // A procedure that returns no rows still yields a DataSet; whether it holds tables
                // is up to the procedure, and callers must check before indexing.
                objDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GetCompanieswithEmployeeNumber, arParams);
                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                   
                }
            }
            catch (Exception ex)
            {
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + EmployeeNumber + Environment.NewLine +
                        "ADEnabled:" + ADEnabled + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty,ex.Message,ex.StackTrace);
                throw;
            }
            return objDataset;
        }
        /// <summary>
        /// Returns service-center rows for an employee within one company, again passing ADEnabled
        /// as a string for the AD check.
        /// </summary>
        public DataSet GetServiceCenterwithEmployeeNoandCompany(string EmployeeNo, string Company, string ADEnabled)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".GetServiceCenterwithEmployeeNoandCompany";
            DataSet objDataset = null;
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (TraceControlInfo)
                {
                    InputParams = "Parameters - employeeNo:" + EmployeeNo + Environment.NewLine +
                        "Company:" + Company + Environment.NewLine +
                        "ADEnabled:" + ADEnabled + Environment.NewLine;

                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty,string.Empty);
                  
                }
                SqlParameter[] arParams = new SqlParameter[3];
                // Param_EmployeeNo is yet another casing of the employee-number parameter; each
                // comes from LocalDBProperties and must match the procedure it is sent to.
                arParams[0] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, EmployeeNo);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                arParams[2] = new SqlParameter(LocalDBProperties.Param_ADCheck, ADEnabled);
                objDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GetServiceCenterwithEmployeeNoandCompany, arParams);
                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                 
                }
            }
            catch (Exception ex)
            {
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + EmployeeNo + Environment.NewLine +
                        "Company:" + Company + Environment.NewLine +
                        "ADEnabled:" + ADEnabled + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty,ex.Message,ex.StackTrace);
                throw;
            }
            return objDataset;
        }
        /// <summary>
        /// Saves or updates a device token record once per company in the Company array, with
        /// status, replacement token, model, OS and extra text sent unchanged on every call.
        /// </summary>
        public void SaveDeviceDetails(string DeviceToken, string EmployeeId, string[] Company, string DeviceType, int Status, string NewDeviceToken, string Model, string OS, string MoreInfo)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".SaveDeviceDetails";
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeId);
                if (TraceControlInfo)
                {
                    // The log text shows only the first company, or empty text when the array is
                    // null or empty, so multi-company calls are only partly visible in the log.
                    InputParams = "Parameters - employeeNo:" + EmployeeId + Environment.NewLine +
                        "Company:" + (Company != null && Company.Length > 0 ? Company[0] : string.Empty) + Environment.NewLine +
                        "DeviceType:" + DeviceType + Environment.NewLine +
                        "DeviceToken:" + DeviceToken + Environment.NewLine +
                        "Status:" + Status.ToString() + Environment.NewLine +
                        "NewDeviceToken:" + NewDeviceToken + Environment.NewLine +
                        "Model:" + Model + Environment.NewLine +
                        "OS:" + OS + Environment.NewLine +
                        "MoreInfo:" + MoreInfo + Environment.NewLine;

                    LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                   
                }
                SqlParameter[] arParams = new SqlParameter[9];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_DeviceToken, DeviceToken);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_employeeno, EmployeeId);
                // This slot first holds the whole Company array as its value, but the loop below
                // replaces it before any execution, so only the per-company value set in the loop
                // reaches the database.
                arParams[2] = new SqlParameter(LocalDBProperties.Param_Company, Company);
                arParams[3] = new SqlParameter(LocalDBProperties.Param_DeviceType, DeviceType);
                arParams[4] = new SqlParameter(LocalDBProperties.Param_Status, Status);
                arParams[5] = new SqlParameter(LocalDBProperties.Param_NewDeviceToken, NewDeviceToken);
                arParams[6] = new SqlParameter(LocalDBProperties.Param_Model, Model);
                arParams[7] = new SqlParameter(LocalDBProperties.Param_OS, OS);
                arParams[8] = new SqlParameter(LocalDBProperties.Param_MoreInfo, MoreInfo);

                // One ExecuteNonQuery per company; with three companies the procedure runs three
                // times with the same eight other values. An empty array runs nothing, and a null
                // array throws inside the try and is logged and rethrown.
                for (int i = 0; i < Company.Length; i++)
                {
                    // Only slot 2 is replaced on each pass, so the same SqlParameter objects in
                    // the other slots are handed to SqlHelper again on every iteration.
                    arParams[2] = new SqlParameter(LocalDBProperties.Param_company, Company[i]);
                    // Each call is separate, so if a later company fails, rows written for earlier
                    // companies are not undone by this code.
                    SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.SaveDeviceTokenDetails, arParams);
                }

                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // The rebuilt text uses the same null and empty guard for Company as the start
                // entry, so logging the exception cannot itself fail on a null array.
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + EmployeeId + Environment.NewLine +
                        "Company:" + (Company != null && Company.Length > 0 ? Company[0] : string.Empty) + Environment.NewLine +
                        "DeviceType:" + DeviceType + Environment.NewLine +
                        "DeviceToken:" + DeviceToken + Environment.NewLine +
                        "Status:" + Status.ToString() + Environment.NewLine +
                        "NewDeviceToken:" + NewDeviceToken + Environment.NewLine +
                        "Model:" + Model + Environment.NewLine +
                        "OS:" + OS + Environment.NewLine +
                        "MoreInfo:" + MoreInfo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Runs the access-token procedure for an employee and company and returns its DataSet; how
        /// the token is produced, and in which column it comes back, is decided by the procedure.
        /// </summary>
        public DataSet GenerateAccessToken(string employeeno, string company)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".GenerateAccessToken";
            DataSet objDataset = null;
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "company:" + company + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                }
                // Two parameters only: employee number and company.
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = new SqlParameter(LocalDBProperties.Param_employeeno, employeeno);
                arParams[1] = new SqlParameter(LocalDBProperties.Param_Company, company);
                objDataset = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GenerateAccessToken, arParams);

                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return objDataset;
        }

        /// <summary>
        /// Runs the token-truncation procedure and discards its result; employeeno is used only for
        /// the tracing check and log entries.
        /// </summary>
        public void TruncateAccessToken(string employeeno)
        {
            bool TraceControlInfo;
            string InputParams = string.Empty;
            string methodName = className + ".TruncateAccessToken";
            try
            {
                TraceControlInfo = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (TraceControlInfo)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, InputParams, string.Empty, string.Empty, string.Empty);
                }
                // No parameters are sent, so the procedure runs the same way whichever employee
                // number the caller supplies.
                SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.TruncateAccessToken);

                if (TraceControlInfo)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // With tracing off, the exception entry still records the employee number so the
                // failure can be traced back to the caller.
                if (InputParams == string.Empty)
                {
                    InputParams = "Parameters - employeeNo:" + employeeno + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, InputParams, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
