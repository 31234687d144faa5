/*
 * Streams a time card report as an inline PDF and serves as the target of the report page's frame.
 * On the first request, GetReport takes the report bytes from the TimeCardValue session entry when
 * present. Otherwise it fetches them from the report service through ServiceOpen and ServiceClose.
 * It then writes them to a per-employee file with FileCreation and writes the bytes to the
 * response with PDF headers. The session entry is cleared after every attempt, so a cached report
 * is served once and a later request fetches it again. A communication failure with the service
 * becomes a client-side alert; other errors propagate.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.UI;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;

namespace ServiceOrder
{
    public partial class TimeCardPDFFile : System.Web.UI.Page
    {
        /// <summary>
        /// Client proxy created anew by each ServiceOpen call; it lives only for the page instance
        /// handling the current request.
        /// </summary>
        ReportService.ReportServiceClient proxyReportService;
        /// <summary>
        /// Report bytes shared between GetReport, which fills the field, and FileCreation, which
        /// writes it to disk.
        /// </summary>
        byte[] timeCardReport;
        private static string prevPage = String.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            string ServiceOrderNo = string.Empty;
            string ServiceOrderScheduleNo = string.Empty;
            try
            {
                // Only the initial GET renders the PDF; postbacks do nothing.
                if (!IsPostBack)
                {
                    GetReport();
                }
            }
            catch (CommunicationException)
            {
                // A CommunicationException from the report service becomes a localized jAlert, and
                // since GetReport wrote nothing to the response the normal page markup is rendered
                // instead of a PDF.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "');</script>", false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void GetReport()
        {
            // Any Type value other than timecard leaves the response untouched.
            string viewType = Request.QueryString["Type"];
            Employee objEmployee = null;
            try
            {
                if (viewType == "timecard")
                {
                    // When TechDetails is absent the service receives a null employee.
                    if (Session["TechDetails"] != null)
                    {
                        objEmployee = (Employee)Session["TechDetails"];
                    }
                    // TimeCardReport.aspx stores the fetched bytes in this entry before pointing
                    // its frame here, so in that flow no second service call is made.
                    if (Session["TimeCardValue"] != null && Session["TimeCardValue"].ToString() != String.Empty)
                    {
                        timeCardReport = (byte[])Session["TimeCardValue"];
                    }
                    else
                    {

                        System.DateTime CurrentDate;
                        CurrentDate = new DateTime();
                        // Without a date parameter CurrentDate stays DateTime's default, 1 January
                        // of year 1, and that value is sent to the service.
                        if (!string.IsNullOrEmpty(Request.QueryString["date"]))
                        {
                            CurrentDate = Convert.ToDateTime(Request.QueryString["date"]);
                        }

                        // Open and close bracket the single call; an exception from the call skips
                        // the close and reaches Page_Load.
                        ServiceOpen("ReportService");
                        timeCardReport = proxyReportService.getTimeCardReport(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, objEmployee, CurrentDate, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("ReportService");
                    }

                    // A null report from the service produces no output.
                    if (timeCardReport != null)
                    {
                        // The bytes are written to ~/PDF/{employee}/TCR.pdf before streaming, and
                        // the existence check below depends on that file.
                        FileCreation(Authentication.CurrentUser.EmployeeNo.Trim());

                        String FilePath = MapPath("~/PDF/" + Authentication.CurrentUser.EmployeeNo.Trim() + "/TCR.pdf ");
                        System.IO.FileInfo TagFile = new System.IO.FileInfo(FilePath);
                        var response = System.Web.HttpContext.Current.Response;
                        if (TagFile != null && System.IO.File.Exists(FilePath))
                        {
                            WebClient User = new WebClient();
                            // The file read here supplies only the lengths for the headers; the
                            // body written below is the in-memory report, which holds the same
                            // bytes because FileCreation just wrote them.
                            Byte[] FileDowloadBuffer = User.DownloadData(FilePath);
                            if (FileDowloadBuffer != null)
                            {
                                response.Clear();
                                response.ClearContent();
                                response.ClearHeaders();
                                response.Buffer = true;
                                response.Expires = -1;
                                response.AddHeader("Accept-Header", FileDowloadBuffer.Length.ToString());
                                response.ContentType = "application/pdf";
                                // inline lets the browser show the PDF inside the frame instead of
                                // saving it.
                                response.AddHeader("Content-Disposition", "inline;FileName=TCR.pdf"); //filename of the response
                                response.AddHeader("Content-Length", FileDowloadBuffer.Length.ToString());
                                response.AddHeader("Accept-Ranges", "bytes");

                            }

                            response.BinaryWrite(timeCardReport);
                            response.Flush();
                            // Closing the connection after the flush keeps the page's own markup
                            // from being appended to the PDF bytes.
                            response.Close();

                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally 
            {
                // Runs on success and on failure, so the cached report is consumed by one request
                // and a reload falls back to the service.
                Session["TimeCardValue"] = null;
            }
        }

        /// <summary>
        /// Replaces the employee's TCR.pdf with the current report bytes, creating the folder on
        /// first use; it does nothing when no report is loaded.
        /// </summary>
        private void FileCreation(string EmployeeNo)
        {
            try
            {
                if (timeCardReport != null)
                {
                    if (!System.IO.Directory.Exists(Server.MapPath("~/PDF/" + EmployeeNo.Trim())))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("~/PDF/" + EmployeeNo.Trim()));
                    }
                    FileStream fileStream = null;
                    if (System.IO.File.Exists(Server.MapPath("~/PDF/" + EmployeeNo.Trim() + "/TCR.pdf ")))
                    {
                        System.IO.File.Delete(Server.MapPath("~/PDF/" + EmployeeNo.Trim() + "/TCR.pdf "));
                    }
                    lock (fileStream = System.IO.File.Create(Server.MapPath("~/PDF/" + EmployeeNo.Trim() + "/TCR.pdf ")))
                    {
                        fileStream.Write(timeCardReport, 0, timeCardReport.Length);
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Removes the employee's TCR.pdf if present; unlike FileCreation it does not trim
        /// EmployeeNo, so a caller must pass the trimmed number to reach the same file.
        /// </summary>
        private void DeleteFile(string EmployeeNo)
        {
            try
            {
                if (System.IO.File.Exists(Server.MapPath("~/PDF/" + EmployeeNo + "/TCR.pdf ")))
                {
                    System.IO.File.Delete(Server.MapPath("~/PDF/" + EmployeeNo + "/TCR.pdf "));
                }
                
            }
            catch (Exception)
            {
                throw;
            }
        }


        #region  Service Methods

        /// <summary>
        /// Builds a fresh client on every call, closes it if it reports Faulted, and opens it
        /// unless already Opened; only names containing ReportService have any effect.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ReportService")) {
                    proxyReportService = new ReportService.ReportServiceClient();
                }
                    if (servicesname.Contains("ReportService") && proxyReportService.State == CommunicationState.Faulted)
                {
                    ServiceClose("ReportService");
                }
                if (servicesname.Contains("ReportService") && proxyReportService.State != CommunicationState.Opened)
                {
                    proxyReportService.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the proxy unless it is null or already Closed.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                
                if (servicesname.Contains("ReportService") && proxyReportService != null && proxyReportService.State != CommunicationState.Closed)
                {
                    proxyReportService.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Aborts the report proxy only when the given name contains ServiceOrderService, not
        /// ReportService.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService") && proxyReportService != null)
                {
                    proxyReportService.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
