/*
 * Static helpers used by the pages for date text, time-zone conversion, directory settings and
 * logging. Date text is written and read with the format from the session's CurrentSettings, and
 * times move between UTC and the employee's zone from CurrentUser, so most methods need a
 * signed-in session. The static DateFormat, TwelveHr and TwentyFourHr strings are filled once per
 * application domain from the settings service, on the class's first use. LoadADDetails copies
 * directory settings into a static holder, and WriteLogFile appends lines under a lock.
 */
using System;
using System.Web;
using pribeVik.Settings.DataContracts;
using pribeVik.UserAuthentication;
using System.IO;
using System.Globalization;

public static class CommonFunctions
{
    /// <summary>
    /// Static initializers run in textual order, so DateFormat is fetched before TwelveHr and
    /// TwentyFourHr append their time patterns. These come from the settings service, not from the
    /// session CurrentSettings that the methods below read. An exception from that call surfaces as
    /// a TypeInitializationException on first use of the class.
    /// </summary>
    public static string DateFormat = getDateFormat();
    public static string TwelveHr = DateFormat + " hh:mm tt";
    public static string TwentyFourHr = DateFormat + " HH:mm";
    /// <summary>
    /// Serializes WriteLogFile so concurrent requests in this process don't interleave lines or
    /// collide on a file opened with FileShare.None.
    /// </summary>
    private static readonly object logLock = new object();

    /// <summary>
    /// Opens a new settings client, fetches the whole Settings object, closes the client and
    /// returns only its DateFormat.
    /// </summary>
    public static string getDateFormat()
    {
        ServiceOrder.SettingsService.SettingsClient proxySettings = new ServiceOrder.SettingsService.SettingsClient();
        if (proxySettings.State == System.ServiceModel.CommunicationState.Faulted && proxySettings != null)
        {
            if (proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                proxySettings.Close();
        }
        if (proxySettings.State != System.ServiceModel.CommunicationState.Opened)
            proxySettings.Open();
        Settings Objsettings = proxySettings.GetSettings();
        if (proxySettings != null)
        {
            if (proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                proxySettings.Close();
        }
        return Objsettings.DateFormat;
    }

    /// <summary>
    /// Converts the Date Into UTC Time
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public static DateTime GetUtctime(DateTime dateTime)
    {
        // CurrentUser must be set; with a null or empty zone the input is returned unchanged.
        DateTime utcDateTime = dateTime;
        try
        {

            if (Authentication.CurrentUser.EmployeeTimeZone != null && Authentication.CurrentUser.EmployeeTimeZone != string.Empty)
            {
                // Rebuilding the value as Unspecified makes ConvertTimeToUtc read it as a time in
                // the employee's zone, whatever its original Kind, and drops anything below a
                // second. For a zone at UTC+02:00 with no daylight saving, 10:30:15 becomes
                // 08:30:15.
                utcDateTime = TimeZoneInfo.ConvertTimeToUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(Authentication.CurrentUser.EmployeeTimeZone));
            }

        }
        catch (TimeZoneNotFoundException)
        {
            throw;
        }
        catch (Exception)
        {
            throw;
        }
        return utcDateTime;
    }
    /// <summary>
    /// Formats with an explicit pattern under the invariant culture, so separators and AM/PM text
    /// don't follow the server culture.
    /// </summary>
    public static string convertDateToString(DateTime inputDate, string dateFormat)
    {
        return inputDate.ToString(dateFormat, CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// converts the given date to string using the current user date format 
    /// </summary>
    /// <param name="inputDate"></param>
    /// <returns></returns>
    public static string convertDateToString(DateTime inputDate, bool isTimeRequired)
    {
        String rString = String.Empty;
        String dateFormat = Authentication.CurrentSettings.DateFormat;
        if (isTimeRequired)
        {
            // Any DisplayDateTimeFormat containing "12 hr" picks the AM/PM pattern, and anything
            // else gets 24-hour time. For 14:30 the time part is "02:30 PM" or "14:30 " with a
            // trailing space.
            if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
            {
                rString = inputDate.ToString(dateFormat + " hh:mm tt", CultureInfo.InvariantCulture);
            }
            else
            {
                // The trailing space belongs to the pattern and matches the 24-hour pattern that
                // convertStringToDate parses.
                rString = inputDate.ToString(dateFormat + " HH:mm ", CultureInfo.InvariantCulture);
            }

        }
        else
        {
            rString = inputDate.ToString(dateFormat, CultureInfo.InvariantCulture);
        }
        return rString;
    }
    /// <summary>
    /// converts the given string to date using the current user date format  etc dd-mm-yyyy is stored in the db in the format yyyy-mm-dd so convert it into a date type variable
    /// </summary>
    /// <param name="inputDate"></param>
    /// <returns></returns>
    public static DateTime convertStringToDate (string inputDate, bool isTimeRequired)
    {
        // Every branch below either assigns rDate or throws, so this default is never returned.
        DateTime rDate = new DateTime();
        String dateFormat = Authentication.CurrentSettings.DateFormat;
        try
        {
            if (isTimeRequired)
            {
                if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                {
                    dateFormat += " hh:mm tt";
                    // The input is parsed with the configured format using the invariant culture,
                    // matching the output of convertDateToString.
                    rDate = DateTime.ParseExact(inputDate, dateFormat, CultureInfo.InvariantCulture);
                }
                else
                {
                    dateFormat += " HH:mm ";
                    // The provider is null here, so the current culture applies, unlike the
                    // invariant culture in the 12-hour branch; the input must include the trailing
                    // space.
                    rDate = DateTime.ParseExact(inputDate, dateFormat, null);
                }
            }
            else
            {
                // A text in the configured format is read as such; any other (ApproveLabors passes
                // the server culture's date and time) is read in the server culture as before.
                if (!DateTime.TryParseExact(inputDate, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out rDate))
                {
                    // Round-tripping through ToString(dateFormat) keeps only the fields the format
                    // holds, so with a date-only format any time of day in the input is dropped
                    // and the result falls at midnight.
                    rDate = DateTime.ParseExact(Convert.ToDateTime(inputDate).ToString(dateFormat), dateFormat, null);
                }
            }

        }
        catch (Exception)
        {
            throw;
        }
        return rDate;
    }
    /// <summary>
    /// Parses date-only text strictly with the session format under the current culture; any text
    /// that doesn't match exactly throws FormatException.
    /// </summary>
    public static DateTime parseStringToDate(string inputDate)
    {
        string dateFormat = Authentication.CurrentSettings.DateFormat;
        return DateTime.ParseExact(inputDate, dateFormat, null);
      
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

            // CurrentUser must be set; with a null or empty zone the input is returned unchanged.
            if (Authentication.CurrentUser.EmployeeTimeZone != null && Authentication.CurrentUser.EmployeeTimeZone != string.Empty)
            {
                // Tagging the value as Utc lets ConvertTimeFromUtc accept it whatever its original
                // Kind, and drops anything below a second. For a zone at UTC-05:00 with no
                // daylight saving, 15:00:00 becomes 10:00:00.
                localDateTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Utc), TimeZoneInfo.FindSystemTimeZoneById(Authentication.CurrentUser.EmployeeTimeZone));
            }

        }
        catch (TimeZoneNotFoundException)
        {
            throw;
        }
        catch (Exception)
        {
            throw;
        }
        return localDateTime;
    }


    /// <summary>
    /// Retuens the DateTime converted into local time from Utc according to time zone selected in Tech Portal
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public static DateTime GetLocaltimeTechStatusClockOut(DateTime dateTime, String timezone)
    {
        // Same conversion as GetLocaltime, but the zone id is passed in, so no session user is
        // needed. A null or empty id returns the input unchanged, and an unknown id throws
        // TimeZoneNotFoundException.
        DateTime localDateTime = dateTime;
        try
        {
            if (timezone != null && timezone != string.Empty)
            {
                localDateTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Utc), TimeZoneInfo.FindSystemTimeZoneById(timezone));
            }

        }
        catch (TimeZoneNotFoundException)
        {
            throw;
        }
        catch (Exception)
        {
            throw;
        }
        return localDateTime;
    }






    /// <summary>
    /// Fills the static ADUserDetails holder from the session settings when no argument is given,
    /// or from the argument when no session settings exist. When both or neither are present,
    /// nothing is copied. LDAPPath, ADUser and ADpwd pass through ServiceOrder.Security.Decrypt,
    /// ADCheck is trimmed and lower-cased and so must be non-null, and the remaining values are
    /// copied as they are.
    /// </summary>
    public static void LoadADDetails(pribeVik.Settings.DataContracts.Settings settings = null)
    {
        if (settings == null && Authentication.CurrentSettings != null)
        {
            pribeVik.Settings.Settings.ADUserDetails.ADCheck = Authentication.CurrentSettings.ADCheck.Trim().ToLower();
            pribeVik.Settings.Settings.ADUserDetails.LDAPPath = ServiceOrder.Security.Decrypt(Authentication.CurrentSettings.LDAPPath);
            pribeVik.Settings.Settings.ADUserDetails.ADUser = ServiceOrder.Security.Decrypt(Authentication.CurrentSettings.ADUser);
            pribeVik.Settings.Settings.ADUserDetails.ADpwd = ServiceOrder.Security.Decrypt(Authentication.CurrentSettings.ADpwd);

            pribeVik.Settings.Settings.ADUserDetails.ValidateBy = Authentication.CurrentSettings.LDAPValidateBy;
            pribeVik.Settings.Settings.ADUserDetails.ADRoot = Authentication.CurrentSettings.ADRoot;
            pribeVik.Settings.Settings.ADUserDetails.ADFilter = Authentication.CurrentSettings.ADFilter;

            pribeVik.Settings.Settings.ADUserDetails.AzServiceName =Authentication.CurrentSettings.AzServiceName;
            pribeVik.Settings.Settings.ADUserDetails.AzTenantName = Authentication.CurrentSettings.AzTenantName;
            pribeVik.Settings.Settings.ADUserDetails.AzTenantId = Authentication.CurrentSettings.AzTenantId;
            pribeVik.Settings.Settings.ADUserDetails.AzAppName = Authentication.CurrentSettings.AzAppName;
            pribeVik.Settings.Settings.ADUserDetails.AzDomain = Authentication.CurrentSettings.AzDomain;
            pribeVik.Settings.Settings.ADUserDetails.AzClientId = Authentication.CurrentSettings.AzClientId;
            pribeVik.Settings.Settings.ADUserDetails.AzInstanceUrl = Authentication.CurrentSettings.AzInstanceUrl;
            pribeVik.Settings.Settings.ADUserDetails.AzClientSecretId = Authentication.CurrentSettings.AzClientSecretId;
            pribeVik.Settings.Settings.ADUserDetails.AzClientSecretValue=Authentication.CurrentSettings.AzClientSecretValue;
            pribeVik.Settings.Settings.ADUserDetails.AzRedirectUriWeb = Authentication.CurrentSettings.AzRedirectUriWeb;
            pribeVik.Settings.Settings.ADUserDetails.AzRedirectUriiOS = Authentication.CurrentSettings.AzRedirectUriiOS;
            pribeVik.Settings.Settings.ADUserDetails.AzMSALConfigAndroid = Authentication.CurrentSettings.AzMSALConfigAndroid;
        }
        else if (settings != null && Authentication.CurrentSettings == null)
        {
            pribeVik.Settings.Settings.ADUserDetails.ADCheck = settings.ADCheck.Trim().ToLower();
            pribeVik.Settings.Settings.ADUserDetails.LDAPPath = ServiceOrder.Security.Decrypt(settings.LDAPPath);
            pribeVik.Settings.Settings.ADUserDetails.ADUser = ServiceOrder.Security.Decrypt(settings.ADUser);
            pribeVik.Settings.Settings.ADUserDetails.ADpwd = ServiceOrder.Security.Decrypt(settings.ADpwd);

            pribeVik.Settings.Settings.ADUserDetails.ValidateBy = settings.LDAPValidateBy;
            pribeVik.Settings.Settings.ADUserDetails.ADRoot = settings.ADRoot;
            pribeVik.Settings.Settings.ADUserDetails.ADFilter = settings.ADFilter;

            pribeVik.Settings.Settings.ADUserDetails.AzServiceName = settings.AzServiceName;
            pribeVik.Settings.Settings.ADUserDetails.AzTenantName = settings.AzTenantName;
            pribeVik.Settings.Settings.ADUserDetails.AzTenantId = settings.AzTenantId;
            pribeVik.Settings.Settings.ADUserDetails.AzAppName = settings.AzAppName;
            pribeVik.Settings.Settings.ADUserDetails.AzDomain = settings.AzDomain;
            pribeVik.Settings.Settings.ADUserDetails.AzClientId = settings.AzClientId;
            pribeVik.Settings.Settings.ADUserDetails.AzInstanceUrl = settings.AzInstanceUrl;
            pribeVik.Settings.Settings.ADUserDetails.AzClientSecretId = settings.AzClientSecretId;
            pribeVik.Settings.Settings.ADUserDetails.AzClientSecretValue = settings.AzClientSecretValue;
            pribeVik.Settings.Settings.ADUserDetails.AzRedirectUriWeb = settings.AzRedirectUriWeb;
            pribeVik.Settings.Settings.ADUserDetails.AzRedirectUriiOS = settings.AzRedirectUriiOS;
            pribeVik.Settings.Settings.ADUserDetails.AzMSALConfigAndroid = settings.AzMSALConfigAndroid;
        }

    }

    /// <summary>
    /// Writes an appropriate message to a log file name mentioned under settings
    /// </summary>
    /// <param name="sDescription"></param>
    public static void WriteLogFile(string sDescription)
    {
        try
        {
            // EnableLog is turned into text and parsed, so its text must read True or False in any
            // case, or FormatException is thrown.
            if (Convert.ToBoolean(Authentication.CurrentSettings.EnableLog.ToString()))
            {
                lock (logLock)
                {
                // LogPath must contain a backslash, since everything before the last one is taken
                // as the directory; without one, Substring throws ArgumentOutOfRangeException.
                string strFile = Authentication.CurrentSettings.LogPath;
                StreamWriter sw = null;
                if (!Directory.Exists(strFile.Substring(0, strFile.LastIndexOf("\\"))))
                {
                    Directory.CreateDirectory(strFile.Substring(0, strFile.LastIndexOf("\\")));
                }
                // A missing file is created with no sharing for the length of this write; an
                // existing one is opened for appending.
                if (!File.Exists(strFile))
                {
                    sw = new StreamWriter(new FileStream(strFile, FileMode.Create, FileAccess.Write, FileShare.None));
                }
                else
                {
                    sw = new StreamWriter(strFile, true);
                }
                // Each entry is the message, then the date as dd/MM/yyyy, then hour, minute,
                // second and millisecond without padding, for example 9:5:3:7.
                sw.WriteLine(sDescription + " " + System.DateTime.Today.ToString("dd/MM/yyyy") + " " + System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString() + ":" + System.DateTime.Now.Millisecond.ToString());
                // The newline character plus the line terminator leaves blank lines between
                // entries.
                sw.WriteLine("\n");
                sw.Close();
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
}
