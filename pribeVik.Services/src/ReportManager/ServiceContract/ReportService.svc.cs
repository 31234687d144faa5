/*
 * Serves report files to callers as byte arrays. Each public method follows the same path: it
 * decides once whether trace logging is on for the employee, checks the access token, resolves
 * physical paths for header images, PDF XML settings and a per-employee temp output file, and
 * hands the work to a report manager. MapPathWithin is the shared guard that keeps caller-supplied
 * names inside a base folder. getSignOffReport and getSignOffReportWithFilter pass
 * tempFiles\<employee>\SignOffReport\<order>_<segment>.pdf to their manager.
 * getSignOffReportWithSign passes that same path along with a matching _Final.pdf path. Failures
 * are logged with a parameter summary, and some failure types are replaced with fixed messages
 * before being thrown again.
 */
using System;
using System.Linq;
using System.Web;
using currentOrganization = pribeVik.OrganisationManager.DataContracts;
using System.Data;
using pribeVik.Settings;
using pribeVik.ReportManager.DataContracts;
using pribeVik.Logging;
using pribeVik.Common;
using pribeVik.ServiceTextBOI;
using System.Web.Hosting;

namespace pribeVik.ReportManager.ServiceContract
{
    /// <summary>
    /// The class holds no instance state. Each call builds its own report manager, so calls on this
    /// class do not share data beyond the static log prefix.
    /// </summary>
    public class ReportService : IReportService
    {
        /// <summary>
        /// Prefix for the method names written to the log, giving values such as
        /// "ReportService.getSignOffReport".
        /// </summary>
        private static String className = "ReportService";

        /// <summary>
        /// Turns a virtual folder plus a file name into a physical path and refuses any result that
        /// falls outside that folder. fileName may contain caller input such as company, service
        /// center, order or segment values, and ".." segments in it are collapsed by GetFullPath
        /// before the check. For example, with base C:\site\Images\, a fileName of "..\web.config"
        /// becomes C:\site\web.config and throws. If fileName is rooted, Path.Combine returns it
        /// unchanged, and it is rejected unless it lies under the base. Only fileName is checked,
        /// because baseVirtualPath is trusted as given.
        /// </summary>
        private static String MapPathWithin(String baseVirtualPath, String fileName)
        {
            // The trailing separator is added so the prefix test cannot match a sibling folder.
            // Without it, the base C:\site\Images would also accept C:\site\ImagesOld\x.png.
            // TrimEnd first stops a base that already ends in a separator from getting two.
            String basePath = System.IO.Path.GetFullPath(HostingEnvironment.MapPath(baseVirtualPath)).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            String fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, fileName));
            // The comparison ignores case to match Windows file-system paths. If it were
            // case-sensitive, a path that differs only in letter case from the mapped base would
            // be wrongly rejected.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Invalid file name");
            }
            return fullPath;
        }

        /// <summary>
        /// Builds the sign-off PDF for one service order segment. It uses a company-specific header
        /// image when one exists, and it uses culture codes looked up from the ERP culture table.
        /// </summary>
        public Byte[] getSignOffReport(String accesstoken, currentOrganization.Employee currentEmployee, String companyName, String serviceOrder, String segNo)
        {
            String methodName = className + ".getSignOffReport";
            String msgInfo = String.Empty;
            try
            {
                // The flag is computed once and reused for both the start and end log entries.
                // Because of short-circuit evaluation, GetEmpForTraceLog is called only when
                // logging is globally enabled. msgInfo is filled only here, so the catch blocks
                // rebuild it when tracing was off.
                bool traceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentEmployee.EmployeeNo);
                if (traceLogEnabled)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, msgInfo, "", "", "");
                }
                // The token is checked after the start entry is logged. A failure throws
                // UnauthorizedAccessException, which reaches the general catch below and is logged
                // and rethrown unchanged.
                if (!Security.ValidateAccessToken(currentEmployee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // Registers the employee's time zone in CurrentContext before any report work
                // runs.
                CurrentContext.SetEmployeeTimeZone(currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);
                DateTime serverTime = DateTime.UtcNow;
                Nullable<DateTime> loginTime = CurrentContext.GetLocaltime(serverTime, currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);

                // Company-specific header name; a companyName of "ACME" gives
                // ReportHeader_ACME.png.
                String header = "ReportHeader_" + companyName + ".png";
                // MapPathWithin runs for both the existence test and the chosen value. A
                // companyName that escapes the Images folder throws here instead of falling back.
                // The default ReportHeader.png is a fixed name, so it is mapped directly and is
                // not checked for existence.
                String headerpdf = (System.IO.File.Exists(MapPathWithin("~" + "\\Images", header)) == true) ?
                    MapPathWithin("~" + "\\Images", header) : HostingEnvironment.MapPath("~" + "\\Images\\" + "ReportHeader.png");

                // If the returned DataSet has no tables, the Tables[0] lookups below throw
                // IndexOutOfRangeException from DataTableCollection.get_Item. The first catch
                // block turns that into a database-fetch error.
                DataSet ERPCulture = SettingsClass.GetERPCultureID();

                // Selects the ERPCultureID of each row whose CultureID matches the employee's
                // CultureID, comparing both as strings. The query is deferred and runs only at
                // FirstOrDefault in the report call. If no row matches, FirstOrDefault yields null
                // and the ToString call throws NullReferenceException, which the general catch
                // logs and rethrows.
                var CPCode = (from a in ERPCulture.Tables[0].AsEnumerable() where a.Field<int>("CultureID").ToString() == currentEmployee.CultureID.ToString() select a.Field<object>("ERPCultureID").ToString()).Select(a => a);

                string ERPDataLang = "";

                // A null or empty ERPDataLang on the employee falls back to "en_US". The lookup
                // below therefore always has a language to match.
                if (!string.IsNullOrEmpty(currentEmployee.ERPDataLang))
                {
                    ERPDataLang = currentEmployee.ERPDataLang;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                // Selects the ERPCultureID of rows whose ERPDataLang exactly equals the chosen
                // language, with a case-sensitive match. Only the first match is used. If none
                // matches, the same null-then-ToString failure as CPCode occurs.
                var CPCode1 = (from a in ERPCulture.Tables[0].AsEnumerable() where a.Field<string>("ERPDataLang").ToString() == ERPDataLang select a.Field<object>("ERPCultureID").ToString()).Select(a => a);

                pribeVik.ReportManager.SignOffReportManager reportManager = new pribeVik.ReportManager.SignOffReportManager();
                // The output file goes to tempFiles\<trimmed employee
                // number>\SignOffReport\<serviceOrder>_<segNo>.pdf. For example, order 1001 and
                // segment 02 give 1001_02.pdf. Only the order and segment file name is checked by
                // MapPathWithin. Both culture queries run during this call, in argument order.
                Byte[] report = reportManager.getSignOffReport(companyName, serviceOrder, segNo, currentEmployee.EmployeeNo.Trim(), currentEmployee.EmployeeName, currentEmployee.CultureID.ToString(), CPCode.FirstOrDefault().ToString(), HostingEnvironment.MapPath("~" + "\\XMLFiles\\" + "PdfTag.xml"), HostingEnvironment.MapPath("~" + "\\XMLFiles\\" + "PdfConfig.xml"), MapPathWithin("~" + "\\tempFiles\\" + currentEmployee.EmployeeNo.Trim() + "\\SignOffReport", serviceOrder + "_" + segNo + ".pdf"), headerpdf, CPCode1.FirstOrDefault().ToString());
                // The end entry is written only when the report returns without throwing.
                if (traceLogEnabled)
                {
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return report;
            }
            catch (IndexOutOfRangeException ex)
            {
                // msgInfo is still empty when tracing was off, so the parameters are rebuilt here
                // so the exception log always records them.
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                // The stack trace tells a missing DataSet table apart from other index errors.
                // Only the former is replaced with a database message, and the original detail
                // stays in the log entry written above.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    // A bare throw keeps the original stack trace for index errors not caused by
                    // the DataSet.
                    throw;
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // Same parameter rebuild as above, for communication failures.
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                String errMsg = String.Empty;
                // Callers receive only the fixed text "GenericBDEError". The communication error's
                // message and stack are kept only in the log entry written just before.
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                // Catch-all for every other failure, including a failed token check and a null
                // culture lookup. It is placed last so the two more specific handlers above take
                // precedence.
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                // Rethrown unchanged after logging, so callers see the original exception type.
                throw;
            }
        }

        /// <summary>
        /// Same flow as getSignOffReport, but it calls the manager's filter variant and picks the
        /// header image at three levels. The order is company plus service center, then company,
        /// then the default ReportHeader.png.
        /// </summary>
        public Byte[] getSignOffReportWithFilter(String accesstoken, currentOrganization.Employee currentEmployee, String companyName, String serviceOrder, String segNo)
        {
            String methodName = className + ".getSignOffReportWithFilter";
            String msgInfo = String.Empty;
            try
            {
                bool traceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentEmployee.EmployeeNo);
                if (traceLogEnabled)
                {
                    // Built only when tracing is on; the catch blocks fill it in otherwise.
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, msgInfo, "", "", "");
                }
                // The token is validated against the employee number carried in currentEmployee.
                if (!Security.ValidateAccessToken(currentEmployee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                CurrentContext.SetEmployeeTimeZone(currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);
                DateTime serverTime = DateTime.UtcNow;
                Nullable<DateTime> loginTime = CurrentContext.GetLocaltime(serverTime, currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);

                String header = "ReportHeader.png";

                //Changes made for service center based logo. If Image doesn't exist then get Organization based Image.
                if (System.IO.File.Exists(MapPathWithin("~" + "\\Images", "ReportHeader_" + companyName + "_" + currentEmployee.ServiceCenter + ".png")))
                {
                    // With company "ACME" and service center "SC1", this picks
                    // ReportHeader_ACME_SC1.png. Otherwise the check below tries
                    // ReportHeader_ACME.png before keeping the default.
                    header = "ReportHeader_" + companyName + "_" + currentEmployee.ServiceCenter + ".png";
                }
                else if (System.IO.File.Exists(MapPathWithin("~" + "\\Images", "ReportHeader_" + companyName + ".png")))
                {
                    header = "ReportHeader_" + companyName + ".png";
                }
                // Custom names have already passed MapPathWithin in the existence checks, so the
                // chosen name is mapped directly here. The default image is not checked for
                // existence.
                String headerpdf = HostingEnvironment.MapPath("~" + "\\Images\\" + header);


                pribeVik.ReportManager.SignOffReportManager reportManager = new SignOffReportManager();

                DataSet ERPCulture = SettingsClass.GetERPCultureID();

                // Same CultureID-to-ERPCultureID lookup as in getSignOffReport. A missing match
                // fails at FirstOrDefault().ToString() in the call below.
                var CPCode = (from a in ERPCulture.Tables[0].AsEnumerable() where a.Field<int>("CultureID").ToString() == currentEmployee.CultureID.ToString() select a.Field<object>("ERPCultureID").ToString()).Select(a => a);

                string ERPDataLang = "";

                // Null or empty language falls back to "en_US" before the second lookup.
                if (!string.IsNullOrEmpty(currentEmployee.ERPDataLang))
                {
                    ERPDataLang = currentEmployee.ERPDataLang;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                // Exact, case-sensitive match on ERPDataLang. The first matching ERPCultureID is
                // used.
                var CPCode1 = (from a in ERPCulture.Tables[0].AsEnumerable() where a.Field<string>("ERPDataLang").ToString() == ERPDataLang select a.Field<object>("ERPCultureID").ToString()).Select(a => a);

                // Writes to the same tempFiles\<employee>\SignOffReport\<order>_<segment>.pdf path
                // as getSignOffReport. A filtered and an unfiltered report for the same segment
                // therefore share one file name.
                Byte[] report = reportManager.getSignOffReportWithFilter(companyName, serviceOrder, segNo, currentEmployee.EmployeeNo.Trim(), currentEmployee.EmployeeName, currentEmployee.CultureID.ToString(), CPCode.FirstOrDefault().ToString(), HostingEnvironment.MapPath("~" + "\\XMLFiles\\" + "PdfTag.xml"), HostingEnvironment.MapPath("~" + "\\XMLFiles\\" + "PdfConfig.xml"), MapPathWithin("~" + "\\tempFiles\\" + currentEmployee.EmployeeNo.Trim() + "\\SignOffReport", serviceOrder + "_" + segNo + ".pdf"), headerpdf, CPCode1.FirstOrDefault().ToString());
                if (traceLogEnabled)
                {
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return report;
            }
            catch (IndexOutOfRangeException ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                // A missing DataSet table is reported as a database fetch failure, and any other
                // index error is rethrown as is.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                String errMsg = String.Empty;
                // Communication failures reach the caller only as "GenericBDEError".
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }



        /// <summary>
        /// Passes the per-employee sign-off PDF path and a &lt;order&gt;_&lt;segment&gt;_Final.pdf
        /// path to getFinalSignOffReport, together with signer names, signature bytes, the unit
        /// number, the customer-signed flag, fileName and the checklist URLs. No header image or
        /// culture table lookup happens here, and ERPDataLang is passed as stored, with no "en_US"
        /// fallback.
        /// </summary>
        public Byte[] getSignOffReportWithSign(String accesstoken, currentOrganization.Employee currentEmployee, String companyName, String serviceOrder, String segNo, String techName, String custName, Byte[] techSign, Byte[] custSign, String UnitNo, Boolean isCustomerSigned, string fileName, string[] checklistFileURLs)
        {
            String methodName = className + ".getSignOffReportWithSign";
            String msgInfo = String.Empty;
            try
            {
                bool traceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentEmployee.EmployeeNo);
                if (traceLogEnabled)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, msgInfo, "", "", "");
                }
                if (!Security.ValidateAccessToken(currentEmployee.EmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The employee's time zone is set before the final report is built, as in the
                // other sign-off methods.
                CurrentContext.SetEmployeeTimeZone(currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);
                DateTime serverTime = DateTime.UtcNow;
                Nullable<DateTime> loginTime = CurrentContext.GetLocaltime(serverTime, currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);

                
                pribeVik.ReportManager.SignOffReportManager reportManager = new pribeVik.ReportManager.SignOffReportManager();

                // Both paths pass through MapPathWithin, so an order or segment value that leaves
                // the SignOffReport folder throws before the manager runs.
                Byte[] report = reportManager.getFinalSignOffReport(MapPathWithin("~" + "\\tempFiles\\" + currentEmployee.EmployeeNo.Trim() + "\\SignOffReport", serviceOrder + "_" + segNo + ".pdf"), MapPathWithin("~" + "\\tempFiles\\" + currentEmployee.EmployeeNo.Trim() + "\\SignOffReport", serviceOrder + "_" + segNo + "_Final.pdf"), currentEmployee.CultureID.ToString(), techName, custName, techSign, custSign, serviceOrder, segNo, UnitNo, companyName, currentEmployee.EmployeeName, currentEmployee.EmployeeNo.Trim(), isCustomerSigned, fileName, checklistFileURLs, currentEmployee.ERPDataLang);
                if (traceLogEnabled)
                {
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return report;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                String errMsg = String.Empty;
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + System.Environment.NewLine + "segNo:" + segNo + System.Environment.NewLine + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the filter entries for one order segment. It receives the employee number as a
        /// plain string instead of an Employee object, so it sets no time zone and builds no paths.
        /// </summary>
        public ReportFilter[] getSignOffReportFilter(String accesstoken, String SO, string SOS, string Company, String Emp)
        {
            String methodName = className + ".getSignOffReportFilter";
            String msgInfo = String.Empty;
            try
            {
                bool traceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(Emp);
                if (traceLogEnabled)
                {
                    // SO, SOS and Company are logged under the labels serviceOrder, segNo and
                    // companyName, matching the sign-off methods.
                    msgInfo = "Parameters -serviceOrder:" + SO + System.Environment.NewLine + "segNo:" + SOS + System.Environment.NewLine + "companyName:" + Company;
                    LogUtility.AddLogDetails(Emp, methodName, LoggingConstants.MSG_METHOD_START, msgInfo, "", "", "");
                }
                // Both the token check and all log entries use Emp.
                if (!Security.ValidateAccessToken(Emp, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // A static manager method is used, so no manager instance is created.
                ReportFilter[] filters = pribeVik.ReportManager.SignOffReportManager.GetSignOffReportFilter(SO, SOS, Company, Emp);
                if (traceLogEnabled)
                {
                    LogUtility.AddLogDetails(Emp, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return filters;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + SO + System.Environment.NewLine + "segNo:" + SOS + System.Environment.NewLine + "companyName:" + Company;
                }
                LogUtility.AddLogDetails(Emp, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                String errMsg = String.Empty;
                // Communication failures are replaced with "GenericBDEError"; all other failures
                // are rethrown after logging.
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + SO + System.Environment.NewLine + "segNo:" + SOS + System.Environment.NewLine + "companyName:" + Company;
                }
                LogUtility.AddLogDetails(Emp, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Builds the time card PDF for currentEmployee on one date. The token check and every log
        /// entry use loggedInEmployeeNo instead, so one employee may request another's report if
        /// the token matches the logged-in number.
        /// </summary>
        public Byte[] getTimeCardReport(String accesstoken, String companyName, currentOrganization.Employee currentEmployee, DateTime date, String loggedInEmployeeNo)
        {
            String methodName = className + ".getTimeCardReport";
            String msgInfo = String.Empty;
            try
            {
                bool traceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(loggedInEmployeeNo);
                if (traceLogEnabled)
                {
                    // Convert.ToString(date) formats with the current culture.
                    msgInfo = "Parameters -date:" + Convert.ToString(date) + System.Environment.NewLine + "companyName:" + companyName;
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, msgInfo, "", "", "");
                }
                if (!Security.ValidateAccessToken(loggedInEmployeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // The time zone is set for the employee whose report is built, not for the
                // logged-in caller.
                CurrentContext.SetEmployeeTimeZone(currentEmployee.EmployeeNo, currentEmployee.Company, currentEmployee.ServiceCenter, currentEmployee.EmployeeTimeZone);
                String header = "TimeCardReportHeader.png";

                //Changes made for service center based logo. If Image doesn't exist then get Organization based Image.
                if (System.IO.File.Exists(MapPathWithin("~" + "\\Images", "TimeCardReportHeader_" + companyName + "_" + currentEmployee.ServiceCenter + ".png")))
                {
                    // Header lookup follows the same three-level order as the filtered sign-off
                    // report, using the TimeCardReportHeader prefix.
                    header = "TimeCardReportHeader_" + companyName + "_" + currentEmployee.ServiceCenter + ".png";
                }
                else if (System.IO.File.Exists(MapPathWithin("~" + "\\Images", "TimeCardReportHeader_" + companyName + ".png")))
                {
                    header = "TimeCardReportHeader_" + companyName + ".png";
                }
                // Custom names have already passed MapPathWithin; the default name is mapped
                // directly without an existence check.
                String headerpdf = HostingEnvironment.MapPath("~" + "\\Images\\" + header);

                global::ReportManager.ReportManager.TimeCardReportManager reportManager = new global::ReportManager.ReportManager.TimeCardReportManager();
                DataSet ERPCulture = SettingsClass.GetERPCultureID();
                // Only the CultureID lookup is done here, and a missing match throws at
                // FirstOrDefault().ToString(). The employee's ERPDataLang is passed through
                // unchanged, with no "en_US" fallback.
                var CPCode = (from a in ERPCulture.Tables[0].AsEnumerable() where a.Field<int>("CultureID").ToString() == currentEmployee.CultureID.ToString() select a.Field<object>("ERPCultureID").ToString()).Select(a => a);

                // Here the employee number is part of the fileName given to MapPathWithin, so it
                // is checked along with the date part against the tempFiles folder. The
                // "dd-MMM-yyyy" format writes the month abbreviation of the current culture, so
                // the file name depends on server culture.
                Byte[] report = reportManager.getTimeCardReport(companyName, currentEmployee.EmployeeNo.Trim(), date, currentEmployee.CultureID.ToString(), CPCode.FirstOrDefault().ToString(), HostingEnvironment.MapPath("~" + "\\XMLFiles\\" + "PdfTag.xml"), HostingEnvironment.MapPath("~" + "\\XMLFiles\\" + "PdfConfig.xml"), headerpdf, MapPathWithin("~" + "\\tempFiles", currentEmployee.EmployeeNo.Trim() + "\\TimeCardReport\\" + date.ToString("dd-MMM-yyyy") + ".pdf"), currentEmployee.ERPDataLang);
                if (traceLogEnabled)
                {
                    LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return report;
            }
            catch (IndexOutOfRangeException ex)
            {
                if (msgInfo == String.Empty)
                {
                    // The exception-time summary uses EmployeeID and a different layout than the
                    // start log entry. Log text for the same call therefore differs depending on
                    // whether tracing was on.
                    msgInfo = "Parameters -Company: " + companyName + ", currentEmployee: " + currentEmployee.EmployeeID + ", date: " + Convert.ToString(date);
                }
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                // Only a DataSet table lookup failure is turned into the database message; other
                // index errors keep their original type.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -Company: " + companyName + ", currentEmployee: " + currentEmployee.EmployeeID + ", date: " + Convert.ToString(date);
                }
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                String errMsg = String.Empty;
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -Company: " + companyName + ", currentEmployee: " + currentEmployee.EmployeeID + ", date: " + Convert.ToString(date);
                }
                LogUtility.AddLogDetails(loggedInEmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Builds a proforma invoice for a segment range of one service order. It validates the
        /// token, then hands all filter strings unchanged to a new CommonReportManager. No time
        /// zone, paths or culture lookups are involved.
        /// </summary>
        public Byte[] getProformaInvoice(String accesstoken, String employeeNo, String companyName, String serviceOrder, String fromSegment, String toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates)
        {
            String methodName = className + ".getProformaInvoice";
            String msgInfo = String.Empty;
            try
            {
                bool traceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (traceLogEnabled)
                {
                    // All eight request values are logged, which makes this the most detailed
                    // parameter summary in the class.
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + ",fromSegmentNo:" + fromSegment + ",toSegmentNo:" + toSegment + ", companyName:" + companyName + ", employeeNo:" + employeeNo + ", partsBillableOrEstimates:" + partsBillableOrEstimates + ", laborBillableOrEstimates:" + laborBillableOrEstimates + ", othersBillableOrEstimates:"+othersBillableOrEstimates;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, msgInfo, "", "", "");
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                {
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                }
                // A fresh manager instance is created per call and discarded after use.
                Byte[] invoice = new global::ReportManager.ReportManager.CommonReportManager().getProformaInvoice(companyName, employeeNo, serviceOrder, fromSegment, toSegment, partsBillableOrEstimates, laborBillableOrEstimates, othersBillableOrEstimates);
                if (traceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return invoice;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + ",fromSegmentNo:" + fromSegment + ",toSegmentNo:" + toSegment + ", companyName:" + companyName + ", employeeNo:" + employeeNo + ", partsBillableOrEstimates:" + partsBillableOrEstimates + ", laborBillableOrEstimates:" + laborBillableOrEstimates + ", othersBillableOrEstimates:" + othersBillableOrEstimates;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                String errMsg = String.Empty;
                throw new Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (msgInfo == String.Empty)
                {
                    msgInfo = "Parameters -serviceOrder:" + serviceOrder + ",fromSegmentNo:" + fromSegment + ",toSegmentNo:" + toSegment + ", companyName:" + companyName + ", employeeNo:" + employeeNo + ", partsBillableOrEstimates:" + partsBillableOrEstimates + ", laborBillableOrEstimates:" + laborBillableOrEstimates + ", othersBillableOrEstimates:" + othersBillableOrEstimates;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, msgInfo, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
