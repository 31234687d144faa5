/*
 * Static authentication operations for employees. They cover login against the database, the
 * on-premises directory or an Azure AD token, plus logout, password check and change, theme,
 * device and login-record saving, access-token generation, and Azure AD user and group lookups
 * through Microsoft Graph. Most methods create an AuthenticationDAL, forward their arguments and
 * wrap the call in one logging shape: start and end entries only when logging is on for that
 * employee, and an exception entry with the arguments on any failure before rethrowing.
 * Authenticate is the central path. It checks credentials by the ADCheck mode, reads the returned
 * dataset's tables by position, loads the employee through EmployeeManager and rejects unusable
 * accounts with short code messages. It then fills service-center mappings and meal-break times,
 * clears temporary report files and records the login through Savelogindetails, which LogOut later
 * updates.
 */
using pribeVik.CommonComponents.DataContracts;
using pribeVik.Common.Core;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.OrganisationManagerDAL;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using System.IO;
using Newtonsoft.Json;
using Microsoft.IdentityModel.Tokens;
using System.Net;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Protocols;
using System.Text;
using System.Globalization;
using Microsoft.Graph;
using Azure.Identity;
using Azure.Core;
using Microsoft.Graph.Models;
using Group = Microsoft.Graph.Models.Group;
using User = Microsoft.Graph.Models.User;
using Microsoft.IdentityModel.Logging;

namespace pribeVik.OrganisationManager
{
    #region class AuthenticationManager

    /// <summary>
    /// This class provides methods related to AuthenticationManager
    /// </summary>
    public class AuthenticationManager
    {
        #region Member Variables
        /// <summary>
        /// Prefix joined to each method name to form the method label written with every log entry,
        /// e.g. "AuthenticationManager.Logout".
        /// </summary>
        private static string className = "AuthenticationManager";

        /// <summary>
        /// Win32 codes that a failed directory bind reports inside the extended error text.
        /// Authenticate's DirectoryServicesCOMException handler reads that code and turns some of
        /// them into readable messages. Members with no case there, such as
        /// ERROR_PASSWORD_RESTRICTION, ERROR_INVALID_LOGON_HOURS or ERROR_ENTRY_EXISTS, fall
        /// through to the rethrow of the directory exception.
        /// </summary>
        private enum LDAPErrors : int
        {
            ERROR_INVALID_PASSWORD = 86,
            ERROR_PASSWORD_RESTRICTION = 1325,
            ERROR_LOGON_FAILURE = 1326,
            ERROR_ACCOUNT_RESTRICTION = 1327,
            ERROR_INVALID_LOGON_HOURS = 1328,
            ERROR_INVALID_WORKSTATION = 1329,
            ERROR_PASSWORD_EXPIRED = 1330,
            ERROR_ACCOUNT_DISABLED = 1331,
            ERROR_ACCOUNT_EXPIRED = 1793,
            ERROR_PASSWORD_MUST_CHANGE = 1907,
            ERROR_ACCOUNT_LOCKED_OUT = 1909,
            ERROR_ENTRY_EXISTS = 8305
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Saves the password into the database.
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="newpassword"></param>
        public static void SavePassword(string employeeno, string newpassword, string company, string servicecenter)
        {
            // Writes the new password straight through the DAL without checking the old one.
            // ValidateAndSavePassword is the method that checks the current password before
            // changing it.
            string methodName = className + ".SavePassword";
            string parameters = string.Empty;
            try
            {
                // Detailed start and end entries are written only when logging is enabled globally
                // and GetEmpForTraceLog selects this employee. The parameter text is built only in
                // that case, so on the normal path it stays empty.
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "appServiccenter:" + servicecenter + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // A new DAL instance is created per call; no DAL state is shared between the
                // methods of this class.
                AuthenticationDAL authenticationdal = new AuthenticationDAL();
                authenticationdal.ChangePassword(employeeno, newpassword, company, servicecenter);
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // When logging was off, the parameter text was never built, so it is built here.
                // The exception entry therefore always carries the arguments, and throw; rethrows
                // the original exception with its stack trace intact.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "appServiccenter:" + servicecenter + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This method authenticates a employeeNo and Password with the database.
        /// </summary>
        /// <param name="employeeNo"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static pribeVik.OrganisationManager.DataContracts.Employee Authenticate(string employeeno, string password, string company, string servicecenter, string computername, bool technicianAcrossTheCompanies, string licenseType, string deviceType,string accesstoken)
        {
            // On success, returns the loaded employee with its mappings filled in. Each rejection
            // is signalled by throwing an Exception whose message is a short code (INVALID,
            // USERNOTFOUND, ALREADYLOGGEDIN, INACTIVEEMPLOYEE, ROLENOTMAPPED, SHIFTNOTASSIGNED,
            // NOLICAVAIL, AZTOKENVAFAIL) or a readable directory message. It returns null without
            // throwing only when a database or directory-mode lookup returns a null dataset.
            string methodName = className + ".Authenticate";
            string parameters = string.Empty;
            // Stays null until the employee passes every check. The temporary-file cleanup and
            // login record near the end run only when it is set.
            Employee employee = null;
         
            try
            {
                // Same conditional-logging rule as the other methods: the argument text is built
                // only when this employee is traced.
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - " + "employeeNo:" + Convert.ToString(employeeno) + Environment.NewLine + "company:" + Convert.ToString(company) + Environment.NewLine + "appServiccenter:" + Convert.ToString(servicecenter) + Environment.NewLine + "Computername:" + Convert.ToString(computername) + Environment.NewLine + "technicianAcrossTheCompanies:" + Convert.ToString(technicianAcrossTheCompanies) + Environment.NewLine + "licenseType:" + Convert.ToString(licenseType) + Environment.NewLine + "deviceType:" + Convert.ToString(deviceType) + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                DataSet validateUserDataSet = null;
                // ADCheck is compared after trimming and lowercasing and selects one of three
                // modes. "azuread" checks a bearer token, except for the "webnonaz" device type,
                // which uses the database password. "ad" binds to the directory with the password.
                // Any other value checks the password against the database.
                if (ApplicationParameters.Instance.AppConfigs.ADCheck.ToString().Trim().ToLower() == "azuread")
                {
                    // ValidateAzureJwtToken throws AZTOKENVAFAIL on any failure, so a null token
                    // is not expected here; the null test still maps it to INVALID. The upn claim
                    // must equal the employee number ignoring case: "ABC" in the token passes for
                    // the login "abc", while any other text is INVALID.
                    if (deviceType.ToLower() != "webnonaz")
                    {
                        var VarToken = ValidateAzureJwtToken(employeeno, accesstoken);
                        string username = string.Empty;
                        if (VarToken != null)
                        {
                            // The payload is indexed directly. A token without a upn claim throws
                            // KeyNotFoundException, which the general catch logs and rethrows.
                            username = ((System.IdentityModel.Tokens.Jwt.JwtSecurityToken)VarToken).Payload["upn"].ToString();
                            if (employeeno.ToLower() != username.ToLower())
                            {
                                throw new Exception("INVALID");
                            }
                        }
                        else
                        {
                            throw new Exception("INVALID");
                        }
                    }
                    // Only webnonaz devices use the password here; every other device in azuread
                    // mode relies on the token checked above and looks the user up without a
                    // password.
                    if (deviceType.ToLower() == "webnonaz")
                    {
                        validateUserDataSet = authenticationDal.ValidateUser(employeeno, password, company, servicecenter, computername);
                    }
                    else
                    {
                        // The trimmed, lowercased ADCheck value is passed to the lookup. A null
                        // dataset, an empty first table or a blank EmployeeId all end as
                        // USERNOTFOUND.
                        validateUserDataSet = authenticationDal.ValidateADUser(employeeno, company, servicecenter, computername, ApplicationParameters.Instance.AppConfigs.ADCheck.ToString().Trim().ToLower());
                        // A dataset with no tables at all throws IndexOutOfRangeException from the
                        // table collection, which the first catch turns into the generic fetch
                        // error instead of USERNOTFOUND.
                        if (validateUserDataSet != null && validateUserDataSet.Tables != null & validateUserDataSet.Tables[0] != null & validateUserDataSet.Tables[0].Rows.Count > 0)
                        {
                            if (string.IsNullOrEmpty(validateUserDataSet.Tables[0].Rows[0]["EmployeeId"].ToString())) { throw new Exception("USERNOTFOUND"); }
                        }
                        else
                        {
                            throw new Exception("USERNOTFOUND");
                        }
                    }
                }
                else if (ApplicationParameters.Instance.AppConfigs.ADCheck.ToString().Trim().ToLower() == "ad")
                {
                    // Directory mode still runs the database lookup first. The LDAP path setting
                    // is stored encrypted and is decrypted with Common.Security before each use.
                    validateUserDataSet = authenticationDal.ValidateADUser(employeeno, company, servicecenter, computername, ApplicationParameters.Instance.AppConfigs.ADCheck.Trim().ToLower());
                    string ldapPath = Common.Security.Decrypt(ApplicationParameters.Instance.AppConfigs.LDAPPath.ToString());
                    // The bind is tried only when the database lookup returns a dataset. A null
                    // dataset skips it, and the method then returns null.
                    if (validateUserDataSet != null)
                    {
                        // Creating the DirectoryEntry does not contact the server. FindOne forces
                        // a Secure bind with the supplied employee number and password, so a wrong
                        // password or a blocked account surfaces here as a
                        // DirectoryServicesCOMException handled by its own catch below.
                        DirectoryEntry directoryEntry = new DirectoryEntry(ldapPath, employeeno, password);
                        directoryEntry.AuthenticationType = AuthenticationTypes.Secure;
                        DirectorySearcher directorySearcher = new DirectorySearcher(directoryEntry);
                        directorySearcher.Filter = "(&(objectClass=user)(objectCategory=person)(!userAccountControl:1.2.840.113556.1.4.803:=2))";
                        directorySearcher.FindOne();
                    }
                }
                else
                {
                    // Default mode: the employee number and password are checked together in the
                    // database.
                    validateUserDataSet = authenticationDal.ValidateUser(employeeno, password, company, servicecenter, computername);
                }
                // The dataset is read by fixed table position: 0 holds EmployeeId, KioskName and
                // ServiceCetner; 1 holds company and service-center mappings; 3 the tracing
                // module; 4 the licence; 5 the access token. A missing table throws
                // IndexOutOfRangeException from the table collection, and an empty first table
                // throws from the row collection.
                if (validateUserDataSet != null)
                {
                    var employeeNo = validateUserDataSet.Tables[0].Rows[0]["EmployeeId"].ToString();
                    var AppServiceCenter = validateUserDataSet.Tables[0].Rows[0]["KioskName"].ToString();
                    var serviceCetner = validateUserDataSet.Tables[0].Rows[0]["ServiceCetner"].ToString();
                    // When the caller leaves company or service center blank, each blank value is
                    // taken from the first mapping row. For example, company "C1" with an empty
                    // service center keeps "C1" but takes ServiceCenter from row 0, even if row 0
                    // belongs to another company. Later lookups and the login record use these
                    // filled values.
                    if (string.IsNullOrEmpty(company) || string.IsNullOrEmpty(servicecenter))
                    {
                        if (validateUserDataSet.Tables[1] != null && validateUserDataSet.Tables[1].Rows != null && validateUserDataSet.Tables[1].Rows.Count > 0)
                        {
                            if ((string.IsNullOrEmpty(company)))
                            {
                                company = Convert.ToString(validateUserDataSet.Tables[1].Rows[0]["Company"]);
                            }

                            if ((string.IsNullOrEmpty(servicecenter)))
                            {
                                servicecenter = Convert.ToString(validateUserDataSet.Tables[1].Rows[0]["ServiceCenter"]);
                            }
                        }
                    }
                    // The checks run in a fixed order, and the first failure decides the code
                    // returned: blank id, existing kiosk session, missing service center, then the
                    // employee checks below.
                    if (employeeNo == string.Empty)
                    {
                        throw new Exception("INVALID");
                    }
                    // A non-blank KioskName in the first row means a session is already recorded
                    // for this employee, so another login is refused with ALREADYLOGGEDIN.
                    if (!AppServiceCenter.Trim().Equals(string.Empty))
                    {
                        throw new Exception("ALREADYLOGGEDIN");
                    }
                    if (serviceCetner.Trim().Equals(string.Empty))
                    {
                        throw new Exception("SERVICECENTERNOTASSIGNED");
                    }

                    // Convert.ToInt32 requires EmployeeId to be numeric; other text throws
                    // FormatException into the general catch. The login string as typed is passed
                    // as the last argument along with the numeric id.
                    EmployeeManager employeeManager = new EmployeeManager();
                    employee = employeeManager.GetEmployee(Convert.ToInt32(employeeNo), company, servicecenter,employeeno);

                    // ExtendStatus and IsActive must both be true; failing either gives the same
                    // INACTIVEEMPLOYEE code. Setting employee to null before each throw does not
                    // change the result, since the throw leaves the method.
                    if (!employee.ExtendStatus)
                    {
                        employee = null;
                        throw new Exception("INACTIVEEMPLOYEE");
                    }

                    if (!employee.IsActive)
                    {
                        employee = null;
                        throw new Exception("INACTIVEEMPLOYEE");
                    }

                    // A missing role name or current shift means the employee cannot be placed in
                    // the application, so login stops with its own code.
                    if (employee.RoleName == null)
                    {
                        employee = null;
                        throw new Exception("ROLENOTMAPPED");
                    }

                    if (employee.CurrentShift == null)
                    {
                        employee = null;
                        throw new Exception("SHIFTNOTASSIGNED");
                    }

                    // Uses the licence type loaded by GetEmployee. The value read from table 4
                    // further down replaces it only after this check, so moving that assignment
                    // above would change which licence is tested. The check refuses only an "lms"
                    // request from a LimitedOutage holder, and the "Non Service Employee" role is
                    // exempt.
                    if (licenseType == "lms" && employee.LicenseType == Employee.licenseType.LimitedOutage && employee.RoleName != "Non Service Employee")
                    {
                        employee = null;
                        throw new Exception("NOLICAVAIL");
                    }

                    // Technicians working across companies get every valid pair from table 1.
                    // Everyone else gets only the company and service center they logged in with.
                    if (technicianAcrossTheCompanies)
                    {
                        if (validateUserDataSet.Tables[1] != null && validateUserDataSet.Tables[1].Rows.Count > 0)
                        {
                            #region Assigning Mapped by wfm Service Centers to Employee Object

                            // Rows with a null or blank company or service center are skipped.
                            // Each kept pair triggers its own extend-details query. When that
                            // query returns no row, the service center itself is stored as its
                            // extend value.
                            foreach (DataRow dr in validateUserDataSet.Tables[1].Rows)
                            {
                                if (dr["Company"] != null && dr["Company"].ToString().Trim() != string.Empty && dr["ServiceCenter"] != null && dr["ServiceCenter"].ToString().Trim() != string.Empty)
                                {
                                    if (employee.MappedCompaniesServiceCenters == null)
                                        employee.MappedCompaniesServiceCenters = new List<CompanyServiceCenterPair>();

                                    EmployeeDAL employeeDAL = new EmployeeDAL();
                                    DataSet dsExtend = employeeDAL.GetEmployeeExtendDetails(employee, dr["Company"].ToString().Trim(), dr["ServiceCenter"].ToString().Trim());
                                    if (dsExtend != null && dsExtend.Tables.Count > 0 && dsExtend.Tables[0] != null && dsExtend.Tables[0].Rows.Count > 0)
                                    {
                                        employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(dr["Company"].ToString().Trim(), dr["ServiceCenter"].ToString().Trim(), dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim()));
                                        // eXtendServiceCenterNotMapped is overwritten for every
                                        // row with a blank extend service center, so after the
                                        // loop it names the last such company.
                                        if ((dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"]) == null || (string.IsNullOrEmpty(dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim())))
                                        {
                                            employee.eXtendServiceCenterNotMapped = "Service Center not mapped for Company " + dr["Company"].ToString().Trim() + " in eXtend. Please contact Administrator.";
                                        }
                                    }
                                    else
                                    {
                                        employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(dr["Company"].ToString().Trim(), dr["ServiceCenter"].ToString().Trim(), dr["ServiceCenter"].ToString().Trim()));
                                    }
                                }
                            }

                            // The AutoMealBreak setting goes through Convert.ToBoolean. Meal-break
                            // times come from the extend details of the login company and service
                            // center, not from the mapped pairs.
                            if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.AutoMealBreak))
                            {
                                EmployeeDAL employeeDAL = new EmployeeDAL();
                                DataSet dsExtend = employeeDAL.GetEmployeeExtendDetails(employee, company.Trim(), servicecenter.Trim());
                                if (dsExtend != null && dsExtend.Tables[0] != null && dsExtend.Tables[0].Rows.Count > 0)
                                {
                                    string breakBegins = string.Empty;
                                    string breakEnds = string.Empty;
                                    employee.AutoMealBreakEnabled = Convert.ToBoolean(dsExtend.Tables[0].Rows[0]["AutoMealBreakEnabled"]);
                                    // Times are stored as up to four digits in HHMM form.
                                    // Left-padding to four digits and splitting builds a clock
                                    // string: 930 becomes "0930", then "09:30:00", which
                                    // Convert.ToDateTime parses as that time on the current date.
                                    if (dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"] != DBNull.Value && dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"].ToString() != string.Empty)
                                    {
                                        breakBegins = dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                        breakBegins += dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                        employee.AutoMealBreakStartTime = Convert.ToDateTime(breakBegins);
                                    }
                                    if (dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"] != DBNull.Value && dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"].ToString() != string.Empty)
                                    {
                                        breakEnds = dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                        breakEnds += dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                        employee.AutoMealBreakEndTime = Convert.ToDateTime(breakEnds);
                                        // An end earlier than the start means the break crosses
                                        // midnight, so the end moves one day ahead. For example,
                                        // start 2330 and end 0030 give 23:30 today and 00:30
                                        // tomorrow.
                                        if (employee.AutoMealBreakEndTime < employee.AutoMealBreakStartTime)
                                        {
                                            employee.AutoMealBreakEndTime = employee.AutoMealBreakEndTime.AddDays(1);
                                        }
                                    }
                                    // The login pair's extend mapping is checked separately, so
                                    // the warning can also come from this lookup after the loop.
                                    if (dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"] == null || string.IsNullOrEmpty(dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim()))
                                    {
                                        employee.eXtendServiceCenterNotMapped = "Service Center not mapped for Company " + company.ToString().Trim() + " in eXtend. Please contact Administrator.";
                                    }
                                }
                            }

                            #endregion
                        }
                    }
                    else
                    {
                        // Not across companies: the login pair is searched for among the mappings,
                        // and only that pair is added.
                        if (validateUserDataSet.Tables[1] != null && validateUserDataSet.Tables[1].Rows.Count > 0)
                        {
                            #region Assigning Mapped by wfm Service Centers to Employee Object

                            if (employee.MappedCompaniesServiceCenters == null)
                                employee.MappedCompaniesServiceCenters = new List<CompanyServiceCenterPair>();

                            // DataTable.Select parses an expression string, so each value sits
                            // inside single quotes with embedded quotes doubled by
                            // EscapeFilterValue. A company named A'B becomes 'A''B' in the
                            // expression.
                            DataRow[] drSelected = validateUserDataSet.Tables[1].Select("Company='" + EscapeFilterValue(company.Trim()) + "' AND ServiceCenter='" + EscapeFilterValue(servicecenter.Trim()) + "'");
                            if (drSelected != null && drSelected.Length > 0)
                            {
                                EmployeeDAL employeeDAL = new EmployeeDAL();
                                // This extend lookup feeds both the mapping entry and the
                                // meal-break fields below, so one query serves both.
                                DataSet dsExtend = employeeDAL.GetEmployeeExtendDetails(employee, company.Trim(), servicecenter.Trim());
                                if (dsExtend != null && dsExtend.Tables[0] != null && dsExtend.Tables[0].Rows.Count > 0)
                                {
                                    employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(company.Trim(), servicecenter.Trim(), dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim()));
                                    if ((dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"]) == null || (string.IsNullOrEmpty(dsExtend.Tables[0].Rows[0]["ExtendServiceCenter"].ToString().Trim())))
                                    {
                                        employee.eXtendServiceCenterNotMapped = "Service Center not mapped for Company " + company.ToString().Trim() + " in eXtend. Please contact Administrator.";
                                    }
                                }
                                else
                                {
                                    // With no extend row, the service center is stored as its own
                                    // extend value, as in the cross-company loop.
                                    employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(company.Trim(), servicecenter.Trim(), servicecenter.Trim()));
                                }

                                // Reuses the dsExtend already fetched for the login pair. Time
                                // conversion and midnight handling match the cross-company branch:
                                // a 2200 start with a 0100 end puts the end on the next day.
                                if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.AutoMealBreak))
                                {
                                    if (dsExtend != null && dsExtend.Tables[0] != null && dsExtend.Tables[0].Rows.Count > 0)
                                    {
                                        string breakBegins = string.Empty;
                                        string breakEnds = string.Empty;
                                        employee.AutoMealBreakEnabled = Convert.ToBoolean(dsExtend.Tables[0].Rows[0]["AutoMealBreakEnabled"]);
                                        if (dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"] != DBNull.Value && dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"].ToString() != string.Empty)
                                        {
                                            breakBegins = dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                            breakBegins += dsExtend.Tables[0].Rows[0]["AutoMealBreakStartTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                            employee.AutoMealBreakStartTime = Convert.ToDateTime(breakBegins);
                                        }
                                        if (dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"] != DBNull.Value && dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"].ToString() != string.Empty)
                                        {
                                            breakEnds = dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"].ToString().PadLeft(4, '0').Substring(0, 2) + ":";
                                            breakEnds += dsExtend.Tables[0].Rows[0]["AutoMealBreakEndTime"].ToString().PadLeft(4, '0').Substring(2, 2) + ":00";
                                            employee.AutoMealBreakEndTime = Convert.ToDateTime(breakEnds);
                                            if (employee.AutoMealBreakEndTime < employee.AutoMealBreakStartTime)
                                            {
                                                employee.AutoMealBreakEndTime = employee.AutoMealBreakEndTime.AddDays(1);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A login pair that is not among the mappings is still added with
                                // itself as extend value. This branch always leaves at least the
                                // login pair in the list.
                                employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(company.Trim(), servicecenter.Trim(), servicecenter.Trim()));
                            }
                            #endregion
                        }
                        else
                        {
                            #region Assigning Mapped by wfm Service Centers to Employee Object

                            // When table 1 has no rows, the login pair is again the only mapping,
                            // with the service center as its own extend value.
                            if (employee.MappedCompaniesServiceCenters == null)
                                employee.MappedCompaniesServiceCenters = new List<CompanyServiceCenterPair>();

                            employee.MappedCompaniesServiceCenters.Add(new CompanyServiceCenterPair(company.Trim(), servicecenter.Trim(), servicecenter.Trim()));
                            #endregion
                        }
                    }
                    // The optional tables 3 to 5 are applied only when they have rows. Each
                    // table's absence still throws IndexOutOfRangeException from the table
                    // collection before the null test is reached.
                    if (validateUserDataSet.Tables[3] != null && validateUserDataSet.Tables[3].Rows.Count > 0)
                    {
                        employee.TraceModule = Convert.ToString(validateUserDataSet.Tables[3].Rows[0]["TracingModule"]);
                    }
                    if (validateUserDataSet.Tables[4] != null && validateUserDataSet.Tables[4].Rows.Count > 0)
                    {
                        // Enum.Parse accepts a member name or a numeric string. Text that is
                        // neither throws ArgumentException. LicenseActiveStatus must read "True"
                        // or "False" for Convert.ToBoolean.
                        employee.LicenseType = (Employee.licenseType)(Enum.Parse(typeof(Employee.licenseType), validateUserDataSet.Tables[4].Rows[0]["LicenseTypeID"].ToString().Trim()));
                        employee.LicenseActiveStatus = Convert.ToBoolean(validateUserDataSet.Tables[4].Rows[0]["LicenseActiveStatus"].ToString());
                    }
                    if (validateUserDataSet.Tables[5] != null && validateUserDataSet.Tables[5].Rows.Count > 0)
                    {
                        employee.AccessToken = Convert.ToString(validateUserDataSet.Tables[5].Rows[0]["AccessToken"]);
                    }
                }
                // Runs only after a full load. Every file directly inside the employee's tempFiles
                // SignOffReport folder under the web root is deleted, while subfolders are left. A
                // login record is then inserted with the computer name as device info.
                if (employee != null)
                {
                    if (System.IO.Directory.Exists(System.Web.Hosting.HostingEnvironment.MapPath("~\\tempFiles\\" + employee.EmployeeNo.Trim() + "\\SignOffReport")))
                    {
                        Array.ForEach(System.IO.Directory.GetFiles(System.Web.Hosting.HostingEnvironment.MapPath("~\\tempFiles\\" + employee.EmployeeNo.Trim() + "\\SignOffReport")), System.IO.File.Delete);
                    }
                    // Uses the company and service center after any filling from table 1, so the
                    // record matches the session the employee actually got.
                    Savelogindetails(employee.EmployeeNo, company, servicecenter, computername, "Insert");
                }
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "employeeNo:" + Convert.ToString(employeeno) + Environment.NewLine + "company:" + Convert.ToString(company) + Environment.NewLine + "appServiccenter:" + Convert.ToString(servicecenter) + Environment.NewLine + "Computername:" + Convert.ToString(computername) + Environment.NewLine + "technicianAcrossTheCompanies:" + Convert.ToString(technicianAcrossTheCompanies) + Environment.NewLine + "licenseType:" + Convert.ToString(licenseType) + Environment.NewLine + "deviceType:" + Convert.ToString(deviceType) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                // DataTableCollection's integer indexer throws IndexOutOfRangeException for a
                // missing table position. That case is recognised from the stack trace and
                // replaced with a generic fetch error. Other index errors, such as a missing row,
                // are rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "appServiccenter:" + servicecenter + System.Environment.NewLine + "Computername:" + computername + System.Environment.NewLine + "technicianAcrossTheCompanies:" + technicianAcrossTheCompanies + System.Environment.NewLine + "licenseType:" + licenseType + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                // Starts at 0, which matches no case, so a message without a readable code falls
                // through to the rethrow.
                LDAPErrors errCode = 0;
                if (!string.IsNullOrEmpty(ex.ExtendedErrorMessage))
                {
                    // The extended message carries the Win32 code in hex after " data ". For
                    // example, "data 52e," parses as 0x52E = 1326, ERROR_LOGON_FAILURE, giving
                    // "Invalid AD Password". "data 775," gives 1909, the locked-out message.
                    Match match = Regex.Match(ex.ExtendedErrorMessage, " data (?<errCode>[0-9A-Fa-f]+),");
                    if (match.Success)
                    {
                        errCode = (LDAPErrors)Convert.ToInt32(match.Groups["errCode"].Value, 16);
                    }
                }
                // Mapped codes replace the directory exception with a readable message. Exceptions
                // thrown inside this catch are not handled by the general catch that follows.
                switch (errCode)
                {
                    case LDAPErrors.ERROR_ACCOUNT_DISABLED:
                        throw new Exception("User Account is Disabled");
                    case LDAPErrors.ERROR_PASSWORD_MUST_CHANGE:
                        throw new Exception("User password has expired and must be changed");
                    case LDAPErrors.ERROR_ACCOUNT_EXPIRED:
                        throw new Exception("User Account is expired");
                    case LDAPErrors.ERROR_ACCOUNT_LOCKED_OUT:
                        throw new Exception("User Account is locked out");
                    case LDAPErrors.ERROR_PASSWORD_EXPIRED:
                        throw new Exception("User Password is expired");
                    case LDAPErrors.ERROR_INVALID_PASSWORD:
                        throw new Exception("Invalid Password");
                    case LDAPErrors.ERROR_LOGON_FAILURE:
                        throw new Exception("Invalid AD Password");
                    default:
                        throw;
                }
            }
            catch (Exception ex)
            {
                // Handles all other failures, including the code exceptions thrown above. It logs
                // them and rethrows them unchanged, so callers see the code as the message.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "employeeNo:" + Convert.ToString(employeeno) + Environment.NewLine + "company:" + Convert.ToString(company) + Environment.NewLine + "appServiccenter:" + Convert.ToString(servicecenter) + Environment.NewLine + "Computername:" + Convert.ToString(computername) + Environment.NewLine + "technicianAcrossTheCompanies:" + Convert.ToString(technicianAcrossTheCompanies) + Environment.NewLine + "licenseType:" + Convert.ToString(licenseType) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return employee;
        }

        /// <summary>
        /// This method logs out the user and saves the logout details.
        /// </summary>
        /// <param name="employeeNo"></param>
        public static void LogOut(string employeeNo, string company, string servicecenter, string Computername)
        {
            // Clears the session through the DAL, then updates the login record that Authenticate
            // inserted, using the "Update" action. If Logout throws, the record is not updated.
            string methodName = className + ".Logout";
            string parameters = string.Empty;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "appServiccenter:" + servicecenter + System.Environment.NewLine + "Computername:" + Computername + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                authenticationDal.Logout(employeeNo, company, servicecenter);
                Savelogindetails(employeeNo, company, servicecenter, Computername, "Update");
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "appServiccenter:" + servicecenter + System.Environment.NewLine + "Computername:" + Computername + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///  Validates the User Name and Password
        /// </summary>
        /// <param name="employeeno"></param>
        /// <param name="password"></param>
        /// <param name="companyName"></param>
        /// <param name="applicationServiceCenter"></param>
        /// <param name="computerName"></param>
        /// <returns></returns>
        public static bool ValidatePassword(string employeeno, string password, string companyName, string applicationServiceCenter, string computerName)
        {
            // Returns true only when the database check gives a non-blank EmployeeId and
            // GetEmployee does not report EmployeeID -1. A null dataset leaves the result false.
            string methodName = className + ".ValidatePassword";
            string parameters = string.Empty;
            bool isValidUser = false;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine + "computerName" + computerName + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                DataSet validateUserDataSet = authenticationDal.ValidateUser(employeeno, password, companyName, applicationServiceCenter,computerName);
                if (validateUserDataSet != null)
                {
                    // An empty first table throws IndexOutOfRangeException from the row
                    // collection. Its stack trace does not name the table indexer, so it is
                    // rethrown as is.
                    var employeeNo = validateUserDataSet.Tables[0].Rows[0]["EmployeeId"].ToString();
                    if (employeeNo.Trim() == "")
                    {
                        // Returning here inside the try skips the end log entry.
                        return false;
                    }
                    else
                    {
                        EmployeeManager employeeManager = new EmployeeManager();
                        Employee employee = employeeManager.GetEmployee(Convert.ToInt32(employeeNo), companyName, applicationServiceCenter,employeeno);
                        if (employee.EmployeeID == -1)
                        {
                            isValidUser = false;
                        }
                        else
                        {
                            isValidUser = true;
                        }
                    }
                }
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine + "computerName" + computerName + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "applicationServiceCenter:" + applicationServiceCenter + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine + "computerName" + computerName + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return isValidUser;
        }

        /// <summary>
        /// This method validates and saves the password.
        /// </summary>
        /// <param name="employeeno"></param>
        /// <param name="oldpassword"></param>
        /// <param name="newpassword"></param>
        /// <returns></returns>
        public static bool ValidateAndSavePassword(string employeeno, string oldpassword, string newpassword, string company, string applicationServicecenter, string computername)
        {
            // The DAL instance is created before the try, so the password check and the change use
            // the same object.
            string methodName = className + ".ValidateAndSavePassword";
            string parameters = string.Empty;
            AuthenticationDAL authenticationDal = new AuthenticationDAL();
            bool isValidUser = false;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "applicationServicecenter:" + applicationServicecenter + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "computername" + computername + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // The old password is checked with the same rules as ValidatePassword: non-blank
                // EmployeeId and an employee id other than -1.
                DataSet validateUserDataSet = authenticationDal.ValidateUser(employeeno, oldpassword, company, applicationServicecenter, computername);
                if (validateUserDataSet != null)
                {
                    var employeeNo = validateUserDataSet.Tables[0].Rows[0]["EmployeeId"].ToString();
                    if (employeeNo.Trim() == "")
                    {
                        return false;
                    }
                    else
                    {
                        EmployeeManager employeeManager = new EmployeeManager();
                        Employee employee = employeeManager.GetEmployee(Convert.ToInt32(employeeNo), company, applicationServicecenter,employeeno);
                        if (employee.EmployeeID == -1)
                        {
                            isValidUser = false;
                        }
                        else
                        {
                            isValidUser = true;
                        }
                    }
                }
                // The password changes only after a successful check. A failing ChangePassword
                // escapes through the catch, so a true result means the write completed.
                if (isValidUser)
                {
                    authenticationDal.ChangePassword(employeeno, newpassword, company, applicationServicecenter);
                    isValidUser = true;
                }
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "applicationServicecenter:" + applicationServicecenter + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "computername" + computername + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "applicationServicecenter:" + applicationServicecenter + System.Environment.NewLine + "company:" + company + System.Environment.NewLine + "computername" + computername + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return isValidUser;
        }

        /// <summary>
        /// This methos saves the theme based on EmployeeNo
        /// </summary>
        /// <param name="employeeNo">EmployeeNo</param>
        /// <param name="theme">Theme Name</param>
        public static void SaveTheme(string employeeNo, string theme, string companyName)
        {
            // Forwards the theme name with the employee and company to the DAL, using the same
            // logging pattern as the other save methods.
            string methodName = className + ".SaveTheme";
            string parameters = string.Empty;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine + "theme:" + theme + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                authenticationDal.SaveTheme(employeeNo, theme,companyName);
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine + "theme:" + theme + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// This method fetches the companies mapped to particular employee number.
        /// </summary>
        /// <param name="EmployeeNumber">Employee Number as input parameter.</param>
        /// <returns>Returns companies mapped to employee number as string array.</returns>
        public static string[] GetCompanieswithEmployeeNumber(string EmployeeNumber,string ADEnabled)
        {
            // Returns the first column of every row in table 0. An empty table throws INVALIDID,
            // and a null dataset throws NullReferenceException at Tables, which is logged and
            // rethrown.
            string methodName = className + ".GetCompanieswithEmployeeNumber";
            string parameters = string.Empty;
            // This one-element array is always replaced before a normal return, because every
            // failure path throws.
            string[] companies = new string[1];
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNumber));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeNumber + System.Environment.NewLine + "ADEnabled:" + ADEnabled + System.Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                DataSet ds = authenticationDal.GetCompanieswithEmployeeNumber(EmployeeNumber,ADEnabled);
                // Only an empty first table counts as an unknown id. A dataset without tables
                // skips this test and fails on the index below with the generic fetch error.
                if(ds!=null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count == 0)
                {                    
                    throw new Exception("INVALIDID");
                }

                // Array length equals the row count, e.g. three rows give three company codes in
                // row order.
                companies = new string[ds.Tables[0].Rows.Count];
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    companies[i] = ds.Tables[0].Rows[i][0].ToString();
                }

                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeNumber + System.Environment.NewLine + "ADEnabled:" + ADEnabled + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeNumber + System.Environment.NewLine + "ADEnabled:" + ADEnabled + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNumber, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return companies;
        }


        /// <summary>
        /// This method fetches the service centers mapped to particular employee number and Company.
        /// </summary>
        /// <param name="EmployeeNo">Employee Number</param>
        /// <param name="Company">Company</param>
        /// <returns>Returns Service Centers</returns>
        public static Dictionary<string, string> GetServiceCenterwithEmployeeNoandCompany(string EmployeeNo, string Company,string ADEnabled)
        {
            // Builds a code-to-name map of service centers. Table 0 of the DAL result lists
            // responsible cost-object codes, and each code is matched on the t_cwoc column of the
            // service-center list fetched in the employee's ERP data language.
            string methodName = className + ".GetServiceCenterwithEmployeeNoandCompany";
            string parameters = string.Empty;
            Dictionary<string, string> ServiceCenters = null;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeNo + System.Environment.NewLine + "Company:" + Company + System.Environment.NewLine + "ADEnabled:" + ADEnabled + System.Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                pribeVik.SettingsDAL.SettingsDALClass wfmSD = new pribeVik.SettingsDAL.SettingsDALClass();
                // The language code has to be resolved first, because the service-center list is
                // fetched in that language.
                string DbLanguageCode = Common.ServiceSettingsManager.GetEmpERPDataLangCode(Company, EmployeeNo,ADEnabled);
                DataSet listOfKioskLoc = wfmSD.GetServiceCenterList(Company, EmployeeNo, DbLanguageCode);
                DataSet ds = authenticationDal.GetServiceCenterwithEmployeeNoandCompany(EmployeeNo, Company, ADEnabled);
                ServiceCenters = new Dictionary<string, string>();
                if (ds != null && ds.Tables.Count > 0 && listOfKioskLoc.Tables.Count > 0)
                {
                    // One DataView is reused. Each iteration replaces RowFilter and copies the
                    // matching rows with ToTable, and only the first match's first two columns
                    // become key and value.
                    DataView dv = listOfKioskLoc.Tables[0].DefaultView;
                    string strFilter;
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        var responsibleCostObjectCode = ds.Tables[0].Rows[i][0].ToString();
                        // The code is quoted and escaped for the RowFilter expression in the same
                        // way as the Select call in Authenticate.
                        dv.RowFilter = strFilter = "t_cwoc = '" + EscapeFilterValue(responsibleCostObjectCode) + "'";
                        DataTable dt = dv.ToTable();
                        if(dt != null && dt.Rows.Count > 0)
                        {
                            // Dictionary.Add throws ArgumentException on a repeated key, so two
                            // codes resolving to the same service center fail the whole call.
                            // Codes with no match are skipped.
                            ServiceCenters.Add(dt.Rows[0][0].ToString(), dt.Rows[0][1].ToString());
                        }
                    }
                }

                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeNo + System.Environment.NewLine + "Company:" + Company + System.Environment.NewLine + "ADEnabled:" + ADEnabled + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeNo + System.Environment.NewLine + "Company:" + Company + System.Environment.NewLine + "ADEnabled:" + ADEnabled + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            // The map is rebuilt in ascending order of the name values. For example, S1→"Beta" and
            // S2→"Alpha" come back with S2 first.
            return ServiceCenters.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

        }

        /// <summary>
        /// This method save the device details for Push Notifications based on filters.
        /// </summary>
        /// <param name="DeviceToken"></param>
        /// <param name="EmployeeId"></param>
        /// <param name="Company"></param>
        /// <param name="DeviceType"></param>
        /// <param name="NewDeviceToken"></param>
        public static void SaveDeviceDetails(string DeviceToken, string EmployeeId, string[] Company, string DeviceType, int Status, string NewDeviceToken, string Model, string OS, string MoreInfo)
        {
            // The log text shows only the first company of the array, while the DAL receives the
            // whole array.
            string methodName = className + ".SaveDeviceDetails";
            string parameters = string.Empty;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeId));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeId + System.Environment.NewLine + "Company:" + (((Company != null) && (Company.Length > 0)) ? Company[0] : string.Empty) + System.Environment.NewLine + "DeviceType:" + DeviceType + System.Environment.NewLine + "DeviceToken:" + DeviceToken + System.Environment.NewLine + "Status:" + Status + System.Environment.NewLine + "NewDeviceToken:" + NewDeviceToken + System.Environment.NewLine + "Model:" + Model + System.Environment.NewLine + "OS:" + OS + System.Environment.NewLine + "MoreInfo:" + MoreInfo + System.Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // Saving needs a non-empty device token, employee id and device type and a
                // non-empty company array. If any is missing, the method returns without saving
                // and without error. Company must not be null, because its Length is read without
                // a null test.
                if ((DeviceToken != string.Empty) && (DeviceToken != null) && (EmployeeId != string.Empty) && (EmployeeId != null) && (Company.Length > 0) && (DeviceType != string.Empty) && (DeviceType != null))
                {
                    AuthenticationDAL authenticationDal = new AuthenticationDAL();
                    authenticationDal.SaveDeviceDetails(DeviceToken, EmployeeId, Company, DeviceType, Status, NewDeviceToken, Model, OS, MoreInfo);
                }
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + EmployeeId + System.Environment.NewLine + "Company:" + (((Company != null) && (Company.Length > 0)) ? Company[0] : string.Empty) + System.Environment.NewLine + "DeviceType:" + DeviceType + System.Environment.NewLine + "DeviceToken:" + DeviceToken + System.Environment.NewLine + "Status:" + Status + System.Environment.NewLine + "NewDeviceToken:" + NewDeviceToken + System.Environment.NewLine + "Model:" + Model + System.Environment.NewLine + "OS:" + OS + System.Environment.NewLine + "MoreInfo:" + MoreInfo + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeId, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

         
        /// <summary>
        /// This method saves the login details of the user.
        /// </summary>
        /// <param name="User"></param>
        public static void  Savelogindetails(string User, string Company, string ServiceCenter, string DeviceInfo,string Action)
        {
            // Action is passed through to the DAL. This class passes "Insert" at login and
            // "Update" at logout, each with the same company, service center and computer name.
            string methodName = className + ".Savelogindetails";
            string parameters = string.Empty;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(User));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + User + System.Environment.NewLine + "Company:" + Company + System.Environment.NewLine + "ServiceCenter:" + ServiceCenter + System.Environment.NewLine + "DeviceInfo:" + DeviceInfo + System.Environment.NewLine + "Action:" + Action + System.Environment.NewLine;
                    LogUtility.AddLogDetails(User, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                authenticationDal.SaveLoginDetails(User, Company, ServiceCenter, DeviceInfo, Action);
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(User, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + User + System.Environment.NewLine + "Company:" + Company + System.Environment.NewLine + "ServiceCenter:" + ServiceCenter + System.Environment.NewLine + "DeviceInfo:" + DeviceInfo + System.Environment.NewLine + "Action:" + Action + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(User, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

         /// <summary>
        /// This method Generate Access Token.
        /// </summary>
        /// <param name="employeeNo"></param>
        public static string GenerateAccessToken(string employeeno, string companyName)
        {
            // Returns the AccessToken column of the first row the DAL returns, or an empty string
            // when there is no dataset, table or row.
            string methodName = className + ".GenerateAccessToken";
            string parameters = string.Empty;
            string AccessToken = string.Empty;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                DataSet ds = authenticationDal.GenerateAccessToken(employeeno, companyName);
                // Every level is checked before reading, so an empty result gives an empty token
                // rather than an index error.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    AccessToken = ds.Tables[0].Rows[0]["AccessToken"].ToString();
                }
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "company:" + companyName + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return AccessToken;

        }
      
        /// <summary>
        /// This method validates AZ resource
        /// </summary>
        /// <param name="username"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static SecurityToken ValidateAzureJwtToken(string username, string token)
        {
            // Validates a bearer token against the configured Azure AD tenant and application and
            // returns the validated token. Any failure, including a metadata download error,
            // becomes an Exception with message AZTOKENVAFAIL, and the original exception is not
            // kept.
            try
            {
                SecurityToken validatedToken = null;
                // Sets TLS 1.2 through ServicePointManager before the metadata request. This is a
                // process-wide setting that also applies to later connections.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // ShowPII makes identity-model exception messages include details that would
                // otherwise be hidden. The catch below replaces those messages anyway.
                IdentityModelEventSource.ShowPII = true;
                string tenant = Convert.ToString(ApplicationParameters.Instance.AppConfigs.AzTenantName).ToLower();
                string audience = Convert.ToString(ApplicationParameters.Instance.AppConfigs.AzClientId).ToLower();
                // Audience and tenant name are lowercased. The issuer follows the sts.windows.net
                // form built from the tenant id. The :D format has no effect because the argument
                // is already a string.
                string issuer = string.Format("https://sts.windows.net/{0:D}/", Convert.ToString(ApplicationParameters.Instance.AppConfigs.AzTenantId));
                // The tenant's OpenID discovery document supplies the signing keys. A new
                // ConfigurationManager is created on each call, and its metadata request is made
                // synchronously.
                string trustedDomain = string.Format(CultureInfo.InvariantCulture, "https://login.microsoftonline.com/{0}/.well-known/openid-configuration", tenant);
                ConfigurationManager<OpenIdConnectConfiguration> configurationManager = new ConfigurationManager<OpenIdConnectConfiguration>(trustedDomain, new OpenIdConnectConfigurationRetriever());
                OpenIdConnectConfiguration config = configurationManager.GetConfigurationAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                JwtSecurityTokenHandler jwthandler = new JwtSecurityTokenHandler();
                // Signature, audience, issuer and lifetime are all checked, so a token for another
                // application or tenant, or an expired one, fails validation.
                TokenValidationParameters validationParameters = new TokenValidationParameters
                {
                    ValidAudience = audience,
                    ValidIssuer = issuer,
                    IssuerSigningKeys = config.SigningKeys,
                    ValidateLifetime=true
                };
                jwthandler.ValidateToken(token, validationParameters, out validatedToken);
                return validatedToken;
            }
            catch (Exception)
            {
                throw new Exception("AZTOKENVAFAIL");
            }
        }

        /// <summary>
        /// This method gets AD user list
        /// </summary>
        /// <param name="employeeno"></param>
        /// <param name="filterby"></param>
        /// <param name="groupid"></param>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public static List<ADAuthenticationUsers> GetAzureADUserList(string employeeno, string filterby, string groupid, string searchString)
        {
            // Uses app-only Graph access with the configured client secret. "group" lists the
            // transitive members of groupid and keeps only users. "user" searches by prefix of
            // display name, given name or user principal name. Any other filterby returns an empty
            // list.
            string methodName = className + ".GetAzureADUserList";
            string parameters = string.Empty;
            List<ADAuthenticationUsers> lstADAuthUsers = new List<ADAuthenticationUsers>();
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "filterby:" + filterby + System.Environment.NewLine + "groupid:" + groupid + System.Environment.NewLine + "searchString:" + searchString + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                string filterString = string.Empty;
                string[] scopes = new[] { "https://graph.microsoft.com/.default" };
                var tenantId = ApplicationParameters.Instance.AppConfigs.AzTenantId;
                var clientId = ApplicationParameters.Instance.AppConfigs.AzClientId;
                var secretValue = ApplicationParameters.Instance.AppConfigs.AzClientSecretValue;
                // Tokens are requested from the public Azure cloud authority with the .default
                // scope, so the application's granted Graph permissions apply.
                var options = new TokenCredentialOptions()
                {
                    AuthorityHost = AzureAuthorityHosts.AzurePublicCloud
                };
                var clientSecretCredential = new ClientSecretCredential(tenantId, clientId, secretValue, options);
                var graphClient = new GraphServiceClient(clientSecretCredential, scopes);
                if (filterby.ToLower() == "group")
                {
                    // Blocks on each async call with GetAwaiter().GetResult(). Only the collection
                    // in the first response is read; no next-page link is followed.
                    var users = graphClient.Groups[groupid].TransitiveMembers.GetAsync().ConfigureAwait(false).GetAwaiter().GetResult().Value;
                    if (users != null)
                    {
                        var lstUsers = users.ToList();
                        foreach (var item in lstUsers)
                        {
                            // Transitive members can include groups and other objects. The exact
                            // type test keeps only User entries, mapping user principal name,
                            // display name and mail.
                            if (item.GetType() == typeof(User))
                            {
                                var graphUser = graphClient.Users[item.Id].GetAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                                User user = (User)item;
                                lstADAuthUsers.Add(new ADAuthenticationUsers() { UserName = user.UserPrincipalName, Name = user.DisplayName, Email = user.Mail });
                            }
                        }
                    }
                }
                else if (filterby.ToLower() == "user")
                {
                    // OData string literals escape a single quote by doubling it, which is the
                    // rule EscapeFilterValue applies. The same prefix is tested against all three
                    // fields.
                    filterString = "startswith(displayName, '" + EscapeFilterValue(searchString) + "') OR startswith(givenName, '" + EscapeFilterValue(searchString) + "') OR startswith(UserPrincipalName, '" + EscapeFilterValue(searchString) + "')";
                    var users = graphClient.Users.GetAsync((reqconfig) => reqconfig.QueryParameters.Filter = filterString).ConfigureAwait(false).GetAwaiter().GetResult().Value;
                    if (users != null)
                    {
                        var lstUsers = users.ToList();
                        foreach (var item in lstUsers)
                        {
                            if (item.GetType() == typeof(User))
                            {
                                User user = (User)item;
                                lstADAuthUsers.Add(new ADAuthenticationUsers() { UserName = user.UserPrincipalName, Name = user.DisplayName, Email = user.Mail });
                            }
                        }
                    }
                }
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "filterby:" + filterby + System.Environment.NewLine + "groupid:" + groupid + System.Environment.NewLine + "searchString:" + searchString + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return lstADAuthUsers;
        }

        /// <summary>
        /// This method gets AD Groups
        /// </summary>
        /// <param name="employeeno"></param>
        /// <param name="searchGroup"></param>
        /// <returns></returns>
        public static CommonComponents.DataContracts.KeyValuePair[] GetAzureAdGroups(string employeeno, string searchGroup)
        {
            // Prefix search on group display name, returning each group's Id as key and
            // DisplayName as value. It writes no end log entry.
            string methodName = className + ".GetAzureAdGroups";
            string parameters = string.Empty;
            List<CommonComponents.DataContracts.KeyValuePair> lstGroups = new List<CommonComponents.DataContracts.KeyValuePair>();
            try
            {
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno))
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "searchGroup:" + searchGroup + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // The search text is escaped for the OData literal, as in the user search.
                string filterString = "startswith(displayName, '" + EscapeFilterValue(searchGroup) + "')";
                string[] scopes = new[] { "https://graph.microsoft.com/.default" };
                
                var tenantId = ApplicationParameters.Instance.AppConfigs.AzTenantId;
                var clientId = ApplicationParameters.Instance.AppConfigs.AzClientId;
                var secretValue = ApplicationParameters.Instance.AppConfigs.AzClientSecretValue;
                var options = new TokenCredentialOptions()
                {
                    AuthorityHost = AzureAuthorityHosts.AzurePublicCloud
                };
               
                var clientSecretCredential = new ClientSecretCredential(tenantId, clientId, secretValue, options);
                var graphClient = new GraphServiceClient(clientSecretCredential, scopes);
                // Like the user search, this blocks on the call and reads only the first
                // response's groups.
                var groups = graphClient.Groups.GetAsync((reqconfig) => reqconfig.QueryParameters.Filter = filterString).ConfigureAwait(false).GetAwaiter().GetResult().Value;
                CommonComponents.DataContracts.KeyValuePair kvpAzAdGrp = null;
                var groupList = groups.ToList();
                foreach (var item in groupList)
                {
                    if (item.GetType() == typeof(Group))
                    {
                        Group grp = (Group)item;
                        kvpAzAdGrp = new CommonComponents.DataContracts.KeyValuePair();
                        kvpAzAdGrp.Key = grp.Id;
                        kvpAzAdGrp.Value = grp.DisplayName;
                        lstGroups.Add(kvpAzAdGrp);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine + "searchGroup:" + searchGroup + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return lstGroups.ToArray();
        }

        /// <summary>
        /// This method truncates access token
        /// </summary>
        /// <param name="employeeno"></param>
        public static void TruncateAccessToken(string employeeno)
        {
            // Forwards the employee number to the DAL's TruncateAccessToken, with the same
            // table-index error mapping as the other data methods.
            string methodName = className + ".TruncateAccessToken";
            string parameters = string.Empty;
            try
            {
                bool enableLogDetails = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno));
                if (enableLogDetails)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                AuthenticationDAL authenticationDal = new AuthenticationDAL();
                authenticationDal.TruncateAccessToken(employeeno);
                if (enableLogDetails)
                {
                    LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeno + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Escapes single quotes of a value placed inside a quoted filter literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Null passes through unchanged. Otherwise each single quote is doubled, e.g. "it's"
            // becomes "it''s". The result is used inside DataTable.Select and RowFilter
            // expressions and Graph OData filters, which all read a doubled quote inside a quoted
            // literal as one quote.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
    }
    #endregion
    
}
