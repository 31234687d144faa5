using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using pribeVik.Settings.DataContracts;
using pribeVik.OrganisationManager.DataContracts;

namespace pribeVik.UserAuthentication
{
    /// <summary>
    /// shared class used across application to fetch the User details, character set, settings, Employee Access rights, CultureInfo etc
    /// these objects are made available after the user has Signed In, prior to the user logging into the application these variables will be null
    /// </summary>
    public class Authentication
    {
        /// <summary>
        /// Gets or sets the current user CultureInfo from the Session
        /// </summary>
        public static ServiceOrder.SettingsService.ERPCultureInfo[] CultureInfo
        {
            // The getter returns null when there is no session or no value stored. The setter
            // assumes a session exists.
            get
            {
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["CultureInfo"] != null)
                    return (ServiceOrder.SettingsService.ERPCultureInfo[])HttpContext.Current.Session["CultureInfo"];
                else
                    return null;
            }
            set
            {
                HttpContext.Current.Session["CultureInfo"] = value;
            }
        }

        /// <summary>
        /// Gets the settings of the application and stored in Session
        /// </summary>
        public static Settings.DataContracts.Settings CurrentSettings
        {
            get
            {
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentSettings"] != null)
                    return (Settings.DataContracts.Settings)HttpContext.Current.Session["CurrentSettings"];
                else
                    return null;
            }
            set
            {
                HttpContext.Current.Session["CurrentSettings"] = value;
            }
        }

        /// <summary>
        /// for getting the company parameter stored in session
        /// </summary>
        /// <param name="company">company of this parameters</param>
        /// <returns></returns>
        public static Settings.DataContracts.CompanyParameters CurrentCompanyParameters(string company)
        {
            Settings.DataContracts.CompanyParameters CompanyParams = null;
            // Company parameters are kept in a single session dictionary keyed by company name,
            // with a case-sensitive lookup.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["CompanyParameters"] != null)
            {
                Dictionary<string, Settings.DataContracts.CompanyParameters> CompanyParamDict = (Dictionary<string, Settings.DataContracts.CompanyParameters>)HttpContext.Current.Session["CompanyParameters"];
                if (CompanyParamDict != null && CompanyParamDict.Count > 0 && CompanyParamDict.ContainsKey(company))
                {
                    CompanyParams = CompanyParamDict[company];
                }
            }
            return CompanyParams;
        }

        /// <summary>
        /// for setting the company parameter stored in session
        /// </summary>
        /// <param name="company">company name of parameters</param>
        /// <param name="companyParameters">company parameters withe the above company name</param>
        public static void SetCurrentCompanyParameters(string company, Settings.DataContracts.CompanyParameters companyParameters)
        {
            // The key is replaced if present and added otherwise. A null company key makes
            // ContainsKey or Add throw.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["CompanyParameters"] != null)
            {
                Dictionary<string, Settings.DataContracts.CompanyParameters> CompanyParamDict = (Dictionary<string, Settings.DataContracts.CompanyParameters>)HttpContext.Current.Session["CompanyParameters"];
                if (CompanyParamDict != null && CompanyParamDict.Count > 0 && CompanyParamDict.ContainsKey(company))
                {
                    CompanyParamDict[company] = companyParameters;
                }
                else
                {
                    CompanyParamDict.Add(company, companyParameters);
                }

                HttpContext.Current.Session["CompanyParameters"] = CompanyParamDict;
            }
            else
            {
                Dictionary<string, Settings.DataContracts.CompanyParameters> CompanyParamDict = new Dictionary<string, Settings.DataContracts.CompanyParameters>();
                CompanyParamDict.Add(company, companyParameters);

                HttpContext.Current.Session["CompanyParameters"] = CompanyParamDict;
            }
        }
       
        /// <summary>
        /// Gets the IP Adress of the Current system
        /// </summary>
        public static string CurrentUserIPAddress
        {
            get
            {
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentUserIPAddress"] != null)
                    return HttpContext.Current.Session["CurrentUserIPAddress"].ToString();
                else
                    return null;
            }
            set
            {
                HttpContext.Current.Session["CurrentUserIPAddress"] = value;
            }
        }

        /// <summary>
        /// Gets the Current Time RETURNS THE Current SYSTEM DATE AND TIME
        /// </summary>
        public static DateTime CurrentTime
        {
            get
            {
                // Falls back to the server's local clock when no time is stored in the session.
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentTime"] != null)
                    return (DateTime)HttpContext.Current.Session["CurrentTime"];
                else
                    return System.DateTime.Now;
            }
            set
            {
                HttpContext.Current.Session["CurrentTime"] = value;
            }
        }

        /// <summary>
        /// Gets the logged-in User(Employee) details from the Session
        /// </summary>
        public static Employee CurrentUser
        {
            get
            {
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["CurrentUser"] != null)
                    return (Employee)HttpContext.Current.Session["CurrentUser"];
                else
                    return null;
            }
            set
            {
                HttpContext.Current.Session["CurrentUser"] = value;
            }
        }

        /// <summary>
        /// Gets the Theme Dictionary file to set the Screen Resolution
        /// </summary>
        public static string ResolutionDictionryFile
        {
            get
            {
                // This reads the WPF primary screen width of the machine running the code, not the
                // browser.
                if (System.Windows.SystemParameters.PrimaryScreenWidth >= 1400)
                    return "1400ResolutionDictionary.xaml";
                else
                    return "1360ResolutionDictionary.xaml";

            }
        }

        /// <summary>
        /// Gets the date and time to UTC from the current application.
        /// </summary>
        /// <returns></returns>
        public static DateTime GetUtctime(DateTime dateTime)
        {
            DateTime utcDateTime = dateTime;
            try
            {

                // CurrentUser must be non-null. A null zone id reaches FindSystemTimeZoneById and
                // throws. An empty zone returns the input unchanged.
                if (CurrentUser.EmployeeTimeZone != string.Empty)
                {
                    utcDateTime = TimeZoneInfo.ConvertTimeToUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(CurrentUser.EmployeeTimeZone));
                }

            }
            catch (TimeZoneNotFoundException tex)
            {
                 // Rethrowing with "throw tex" resets the stack trace to this method.
                 throw tex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return utcDateTime;
        }


        /// <summary>
        /// Retuens the DateTime converted into local time from Utc
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime GetLocaltime(DateTime dateTime)
        {
            DateTime localDateTime = dateTime;
            try
            {

                if (CurrentUser.EmployeeTimeZone != string.Empty)
                {
                    // The value is passed as Unspecified and is treated as UTC by
                    // ConvertTimeFromUtc. An empty zone returns the input unchanged.
                    localDateTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(CurrentUser.EmployeeTimeZone));
                }

            }
            catch (TimeZoneNotFoundException tex)
            {
                 throw tex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return localDateTime;
        }

        /// <summary>
        /// Returns the Access right of the logged -in user
        /// </summary>
        public static System.Collections.Generic.List<AccessRights> AccessRights
        {
            get
            {
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["AccessRights"] != null)
                    return (System.Collections.Generic.List<AccessRights>)HttpContext.Current.Session["AccessRights"];
                else
                    return null;
            }
            set
            {
                HttpContext.Current.Session["AccessRights"] = value;
            }
        }
    }
}
