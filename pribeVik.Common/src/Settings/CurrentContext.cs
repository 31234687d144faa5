/*
 * Keeps a process-wide cache of employee time zones, keyed by employee number, company and service
 * center, and uses it to convert times between UTC and an employee's zone. Lookups try the cache
 * first with looser and looser matches. They then fall back to a stored-procedure query, and the
 * query's result is written back into the cache through SetEmployeeTimeZone, so later calls are
 * answered from memory. The three conversion methods look a zone up only when no zone id is passed
 * in, and they return the input time unchanged when none is found. Every read and write of the
 * cache takes the single _sync lock.
 */
using pribeVik.DataLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using pribeVik.Logging;
using System.Data.SqlClient;
using System.Data;
using pribeVik.Common.Core;
using pribeVik.Settings.DataContracts;

namespace pribeVik.Settings
{
    public class CurrentContext
    {
        private static string className = "CurrentContext";
        /// <summary>
        /// The one lock object for every access to _timezones, since a List&lt;T&gt; cannot be read
        /// and changed from several threads at once.
        /// </summary>
        private static object _sync = new object();
        /// <summary>
        /// Entries are only added or updated in this class, never removed. Because
        /// SetEmployeeTimeZone updates in place, each trimmed employee/company/service-center
        /// triple has at most one entry.
        /// </summary>
        private static List<EmployeeTimeZone> _timezones = new List<EmployeeTimeZone>();

        public static CommonDataContract CurrentCommonDataContract { get; set; }

        /// <summary>
        /// Works as an upsert. All four inputs are trimmed before they are compared and stored, so
        /// a null argument throws from Trim. SavedOn is stamped with the UTC now, which
        /// GetEmployeeTimeZone uses to choose the newest entry.
        /// </summary>
        public static void SetEmployeeTimeZone(string employeeNo, string company, string serviceCenter, string timeZone)
        {

            try
            {
                lock (_sync)
                {
                    // Stored keys are already trimmed, so trimming the inputs makes " E1" and "E1"
                    // land on the same entry.
                    EmployeeTimeZone timeZoneObj = _timezones.Where(p => p.EmployeeNo == employeeNo.Trim() && p.Company == company.Trim() && p.ServiceCenter == serviceCenter.Trim()).FirstOrDefault();
                    if (timeZoneObj != null)
                    {
                        timeZoneObj.TimeZone = timeZone.Trim();
                        timeZoneObj.SavedOn = DateTime.UtcNow;
                    }
                    else
                    {
                        EmployeeTimeZone empTimeZone = new EmployeeTimeZone()
                        {
                            EmployeeNo = employeeNo.Trim(),
                            Company = company.Trim(),
                            ServiceCenter = serviceCenter.Trim(),
                            TimeZone = timeZone.Trim(),
                            SavedOn = DateTime.UtcNow,
                        };
                        _timezones.Add(empTimeZone);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

        /// <summary>
        /// Looks up in order of widening match: exact employee, company and service center; then
        /// the newest entry for employee and company; then the newest for the employee; then, when
        /// no employee is given, the newest cached entry overall; and only then the database. Any exception is swallowed and
        /// an empty string is returned, so callers treat empty as "no zone known".
        /// </summary>
        public static string GetEmployeeTimeZone(string employeeNo, string company = "", string serviceCenter = "")
        {
            // Each later stage runs only while this value is still empty, so the first stage that
            // finds a zone decides the result.
            string timeZone = "";
            try
            {
                if (employeeNo != "" && company != "" && serviceCenter != "")
                {
                    lock (_sync)
                    {
                        EmployeeTimeZone timeZoneObj = _timezones.Where(p => p.EmployeeNo == employeeNo.Trim() && p.Company == company.Trim() && p.ServiceCenter == serviceCenter.Trim()).FirstOrDefault();
                        if (timeZoneObj != null)
                            timeZone = timeZoneObj.TimeZone;
                    }
                }
                if (employeeNo != "" && company != "" && timeZone == "")
                {
                    lock (_sync)
                    {
                        // Example: cached entries (E1, C1, S1, saved 09:00, zone "A") and (E1, C1,
                        // S2, saved 10:00, zone "B"). A call with (E1, C1, S3) misses the exact
                        // match and gets "B", because that entry is the newer one.
                        EmployeeTimeZone timeZoneObj = _timezones.Where(p => p.EmployeeNo == employeeNo.Trim() && p.Company == company.Trim()).OrderByDescending(x => x.SavedOn).FirstOrDefault();
                        if (timeZoneObj != null)
                            timeZone = timeZoneObj.TimeZone;
                    }
                }
                if (employeeNo != "" && timeZone == "")
                {
                    lock (_sync)
                    {
                        EmployeeTimeZone timeZoneObj = _timezones.Where(p => p.EmployeeNo == employeeNo.Trim()).OrderByDescending(x => x.SavedOn).FirstOrDefault();
                        if (timeZoneObj != null)
                            timeZone = timeZoneObj.TimeZone;
                    }
                }
                // Last resort before the database when no employee is given: takes the most
                // recently saved zone of any employee at all.
                if (timeZone == "" && employeeNo == "")
                {
                    lock (_sync)
                    {
                        EmployeeTimeZone timeZoneObj = _timezones.OrderByDescending(x => x.SavedOn).FirstOrDefault();
                        if (timeZoneObj != null)
                            timeZone = timeZoneObj.TimeZone;
                    }

                }
                // The lock is held for the whole database round trip, so other cache readers wait
                // for it. SetEmployeeTimeZone, called inside, takes the same lock again; this does
                // not deadlock because Monitor locks are reentrant on the same thread.
                if (timeZone == "")
                {
                    lock (_sync)
                    {
                        // The helper takes its arguments in a different order (company, service
                        // center, employee) from this method's own parameters.
                        timeZone = GetEmployeeTimezoneFromDB(company, serviceCenter, employeeNo);
                    }
                }
            }
            catch (Exception e)
            {

            }

            return timeZone;
        }

        /// <summary>
        /// Reads the wall-clock fields of dateTime as a time in the employee's zone. The value is
        /// rebuilt with kind Unspecified because ConvertTimeToUtc rejects a Local or Utc kind that
        /// does not match the source zone. Only whole seconds are copied, so 14:30:15.750 in a
        /// fixed UTC+2 zone becomes 12:30:15.000.
        /// </summary>
        public static DateTime GetUtctime(DateTime dateTime, string employeeNo, string company = "", string serviceCenter = "", string employeeTimezone = "")
        {
            var localTime = dateTime;
            try
            {
                if (string.IsNullOrEmpty(employeeTimezone))
                {
                    employeeTimezone = GetEmployeeTimeZone(employeeNo, company, serviceCenter);
                }
                // If no zone is known, the original dateTime is returned untouched, with its kind
                // and milliseconds.
                if (employeeTimezone != null && employeeTimezone != string.Empty)
                {
                    localTime = TimeZoneInfo.ConvertTimeToUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(employeeTimezone));
                }
            }
            catch (TimeZoneNotFoundException tzf) {
                String parameters = "Company: " + company + ", EmployeeNo: " + employeeNo + "dateTime:"+ dateTime.ToString();
                
                // Raised when the zone id is not among the system time zones. It reaches the
                // caller unchanged in type, so an invalid cached or stored id shows up there.
                throw tzf;
            }
            catch (Exception ex) {
                String parameters = "Company: " + company + ", EmployeeNo: " + employeeNo + "dateTime:"+ dateTime.ToString();
                
                throw;
            }
            return localTime;
        }

        /// <summary>
        /// Treats the input as UTC whatever its kind, since it is rebuilt with kind Utc, and
        /// converts it into the employee's zone; 12:00:00 converted to a fixed UTC-5 zone gives
        /// 07:00:00. Sub-second precision is dropped.
        /// </summary>
        public static DateTime GetLocaltime(DateTime dateTime, string employeeNo, string company = "", string serviceCenter = "", string employeeTimezone = "")
        {
            var localTime = dateTime;
            try
            {
                if (string.IsNullOrEmpty(employeeTimezone))
                {
                    employeeTimezone = GetEmployeeTimeZone(employeeNo, company, serviceCenter);
                }
                if (employeeTimezone != null && employeeTimezone != string.Empty)
                {
                    localTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Utc), TimeZoneInfo.FindSystemTimeZoneById(employeeTimezone));
                }
            }
            catch (TimeZoneNotFoundException tzf)
            {
                String parameters = "Company: " + company + ", EmployeeNo: " + employeeNo + "dateTime:" + dateTime.ToString();
                
                throw tzf;
            }
            catch (Exception ex)
            {
                String parameters = "Company: " + company + ", EmployeeNo: " + employeeNo + "dateTime:" + dateTime.ToString();
               
                throw;
            }
            return localTime;
        }

        /// <summary>
        /// Applies the same conversion as GetLocaltime to the current UTC time. When no zone is
        /// found, the caller gets that UTC time back.
        /// </summary>
        public static DateTime GetCurrentLocaltime(string employeeNo, string company = "", string serviceCenter = "", string employeeTimezone = "")
        {
            DateTime dateTime = DateTime.UtcNow;
            var localTime = dateTime;
            try
            {
                if (string.IsNullOrEmpty(employeeTimezone))
                {
                    employeeTimezone = GetEmployeeTimeZone(employeeNo, company, serviceCenter);
                }
                if (employeeTimezone != null && employeeTimezone != string.Empty)
                {
                    localTime = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, DateTimeKind.Utc), TimeZoneInfo.FindSystemTimeZoneById(employeeTimezone));
                }
            }
            catch (TimeZoneNotFoundException tzf)
            {
                String parameters = "Company: " + company + ", EmployeeNo: " + employeeNo + "dateTime:" + dateTime.ToString();
                throw tzf;
            }
            catch (Exception ex)
            {
                String parameters = "Company: " + company + ", EmployeeNo: " + employeeNo + "dateTime:" + dateTime.ToString();
                throw;
            }
            return localTime;
        }

        /// <summary>
        /// Runs the employee-details stored procedure with company, service center and employee
        /// number. It reads the EmployeeTimeZone column of the first row of the first table and
        /// caches it under the same three keys. It returns an empty string when no row comes back.
        /// </summary>
        private static string GetEmployeeTimezoneFromDB(string company, string serviceCenter, string employeeNo)
        {
            string employeeTimeZone = string.Empty;

            string methodName = "GetEmployeeTimezoneFromDB";

            string parameters = string.Empty;
            try
            {
                SqlParameter[] arrParam = new SqlParameter[3];
                arrParam[0] = new SqlParameter(LocalDBProperties.Param_Company, company);
                arrParam[1] = new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenter);
                arrParam[2] = new SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo);
                DataSet dsEmployee = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_EMPLOYEE_DETAILS, arrParam);
                if (null != dsEmployee && dsEmployee.Tables != null && dsEmployee.Tables.Count > 0 && dsEmployee.Tables[0].Rows.Count > 0)
                {
                    // A database NULL turns into an empty string through ToString. That empty
                    // value is cached too, and callers treat it as no zone known.
                    employeeTimeZone = dsEmployee.Tables[0].Rows[0]["EmployeeTimeZone"].ToString();
                    SetEmployeeTimeZone(employeeNo, company, serviceCenter, employeeTimeZone);
                }

            }
            catch (System.IndexOutOfRangeException ie)
            {

                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "Company: " + company + "Service Center: " + serviceCenter + ", EmployeeNo: " + employeeNo;
                }
                // Logs under the employee number with the method name and the parameter summary
                // before deciding whether to rethrow.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ie.Message, ie.StackTrace);

                // An index failure inside the table-collection indexer is replaced by a generic
                // fetch error, and any other index failure is rethrown as is. In both cases
                // GetEmployeeTimeZone's catch turns the failure into an empty result.
                if (ie.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception e)
            {

                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "Company: " + company + "Service Center: " + serviceCenter + ", EmployeeNo: " + employeeNo;
                }
                // Other failures are logged and not rethrown. The method then returns whatever had
                // been read before the failure, which is empty if the query itself failed.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", e.Message, e.StackTrace);
            }
            return employeeTimeZone;
        }

    }
    /// <summary>
    /// One cache entry. SavedOn holds the UTC time of its last write and is the tie-breaker when a
    /// looser lookup matches several entries.
    /// </summary>
    public class EmployeeTimeZone
    {
        public string EmployeeNo { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string TimeZone { get; set; }
        public DateTime SavedOn { get; set; }
    }

}
