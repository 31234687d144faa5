/*
 * Shows a time card report in a popup and adapts it to the client device. On first load,
 * GetTimeCardReport takes the report bytes from the TimeCardValue session entry or fetches them
 * from the report service, keeping a copy in both Session and ViewState. Desktop browsers get a
 * frame pointed at TimeCardPDFFile.aspx, which reads and then clears the session copy, plus a
 * download button that streams the ViewState copy on postback. Phones and tablets instead get a
 * temporary PDF file in the employee's folder, a message in place of the frame, and a client
 * script that opens a separate window. Errors are reported through client-side alerts.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.UserAuthentication;
using System.ServiceModel;

namespace ServiceOrder
{
    public partial class TimeCardReport : System.Web.UI.Page
    {
        /// <summary>
        /// Lower-cased once when the page object is built, so every device check below is a
        /// case-insensitive substring test.
        /// </summary>
        string userAgent = HttpContext.Current.Request.UserAgent.ToLower();
        ReportService.ReportServiceClient proxyReportService;
        byte[] timeCardReport;
        byte[] Disablebutton;
        private string SO;
        private string SOS;
        /// <summary>
        /// Site-relative PDF path; Page_Load points it at TCR_temp.pdf for FileCreation, and the
        /// download handler switches it to TCR.pdf.
        /// </summary>
        public string pdfurl = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a signed-in user the page asks its parent window to close the popup and
                // reload, then stops.
                if (Authentication.CurrentUser == null)
                {
                    String x = FormsAuthentication.LoginUrl;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                    return;
                }
                if (!IsPostBack)
                {
                    // Registered as a full postback trigger because an asynchronous partial
                    // postback could not deliver the file that btnDownload_Click writes to the
                    // response.
                    ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(btnDownload);
                    // Must be set before GetTimeCardReport, whose FileCreation writes to this path
                    // on mobile devices.
                    pdfurl = "PDF/" + Authentication.CurrentUser.EmployeeNo.Trim() + "/TCR_temp.pdf"; 
                    GetTimeCardReport();
                    ApplyCultureSpecificNames();
                    // Both device checks register under the key OpenWindow, and ScriptManager
                    // keeps only the first script for a given type and key, so an agent containing
                    // both ipad; and mobi runs IpadWindow.
                    if (userAgent.Contains("iphone;") || userAgent.Contains("ipad;"))
                    {
                        ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "OpenWindow", "IpadWindow();", true);
                    }

                    if (userAgent.Contains("mobi") || userAgent.Contains("smartphone") || userAgent.Contains("android"))
                    {
                        ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "OpenWindow", "AndroidWindow();", true);
                    }
                }
            }
            catch (CommunicationException)
            {
                
                // The mobile notice is hidden because no PDF was produced.
                pdfmessage.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
            catch (Exception ex)
            {
                // The exception text is JavaScript-encoded so that quotes or line breaks in it
                // cannot end the alert's string literal.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
            }
        }


        /// <summary>
        /// Loads the report and stores it for later requests. It then prepares either the desktop
        /// frame and download button or the mobile temporary file.
        /// </summary>
        private void GetTimeCardReport()
        {
            System.DateTime CurrentDate;
            CurrentDate = new DateTime();
            Employee objEmployee = null;
            try
            {
                // Without a date, CurrentDate keeps DateTime's default, and that value is both
                // sent to the service and passed on in the frame URL.
                if (!string.IsNullOrEmpty(Request.QueryString["date"]))
                {
                    CurrentDate = Convert.ToDateTime(Request.QueryString["date"].ToString());
                }
                if (Session["TimeCardValue"] != null && Session["TimeCardValue"].ToString() != String.Empty)
                {
                    timeCardReport = (byte[])Session["TimeCardValue"];
                    // ViewState gets its own copy because the frame page clears the session entry,
                    // and btnDownload_Click later reads only ViewState.
                    ViewState["TimeCardValue"] = Session["TimeCardValue"];

                }
                else
                {
                    if (Session["TechDetails"] != null)
                    {
                        objEmployee = (Employee)Session["TechDetails"];
                    }
                    ServiceOpen("ReportService");
                    timeCardReport = proxyReportService.getTimeCardReport(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, objEmployee, CurrentDate, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ReportService");

                    // A null result stores null, which disables the download button below.
                    Session["TimeCardValue"] = timeCardReport;
                    ViewState["TimeCardValue"] = timeCardReport;
                }
                // Same substring list as Page_Load; any single match takes the mobile path.
                if (userAgent.Contains("iphone;") || userAgent.Contains("ipad;") || userAgent.Contains("mobi") || userAgent.Contains("smartphone") || userAgent.Contains("android"))
                {
                    FileCreation(Authentication.CurrentUser.EmployeeNo.Trim());
                    pdfmessage.Visible = true;
                    pdfFrame.Visible = false;

                }
                else
                {
                    // The session entry was just set in either branch, so this reflects whether
                    // any report bytes exist.
                    if (Session["TimeCardValue"] == null)
                    {
                        btnDownload.Enabled = false;
                        btnDownload.CssClass = "buttonStyle medium btnDisabled";
                    }
                    else
                    {
                        btnDownload.Enabled = true;
                        btnDownload.CssClass = "buttonStyle medium btnCommonStyle";
                    }

                    pdfmessage.Visible = false;
               
                    // The frame page repeats the session lookup and only calls the service if the
                    // entry is gone; the date is formatted with ToString here and parsed back
                    // there by Convert.ToDateTime, so both requests rely on the same culture.
                    pdfFrame.Attributes.Add("src", "TimeCardPDFFile.aspx?Type=timecard&&date=" + CurrentDate.ToString());

                }
            }
            catch (Exception)
            {
                throw;
            }
            finally 
            {
                // Mobile devices never load the frame page that would clear the session entry, so
                // it is cleared here instead, leaving the report reachable only through ViewState
                // and the temporary file.
                if (userAgent.Contains("iphone;") || userAgent.Contains("ipad;") || userAgent.Contains("mobi") || userAgent.Contains("smartphone") || userAgent.Contains("android"))
                {
                    Session["TimeCardValue"] = null;
                }
            }
        }
        /// <summary>
        /// Culture Specific Fields assignment
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            try
            {
                this.Page.Header.Title = I18NResources.GetContMappByKey("_TimeCardReport_");
                btnDownload.Text = I18NResources.GetContMappByKey("_Downloadlbl_");
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the report bytes to the file at pdfurl and creates the employee folder if needed;
        /// File.Create overwrites an existing file, and nothing is written when no report is
        /// loaded.
        /// </summary>
        private void FileCreation(string EmployeeNo)
        {
            try
            {
                if (timeCardReport != null)
                {
                    if (!System.IO.Directory.Exists(Server.MapPath("~/PDF/" + EmployeeNo)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath("~/PDF/" + EmployeeNo));
                    }
                        FileStream fileStream = null;
                        lock (fileStream = System.IO.File.Create(Server.MapPath("~/" + pdfurl)))
                        {
                            fileStream.Write(timeCardReport, 0, timeCardReport.Length);
                            fileStream.Flush();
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

        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // pdfurl now names TCR.pdf, the file TimeCardPDFFile.aspx writes; this handler
                // writes no file itself.
                pdfurl = "PDF/" + Authentication.CurrentUser.EmployeeNo.Trim() + "/TCR.pdf";
                if (userAgent.Contains("iphone;") || userAgent.Contains("ipad;"))
                {
                    ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "OpenWindow", "IpadWindow();", true);

                }
                else
                {
                    // The ViewState copy saved by GetTimeCardReport survives this postback even
                    // after the session entry has been cleared.
                    byte[] FileDowloadBuffer = (byte[])ViewState["TimeCardValue"];
                    var response = HttpContext.Current.Response;
                    response.Clear();
                    response.ClearHeaders();
                    // attachment makes the browser save the file, unlike the inline disposition
                    // used by the frame page.
                    response.AddHeader("Content-Disposition", "attachment;filename=TCR.pdf");
                    response.AddHeader("Content-Length", FileDowloadBuffer.Length.ToString());
                    response.BufferOutput = true;
                    response.ContentType = "application/octet-stream";
                    response.Flush();
                    response.BinaryWrite(FileDowloadBuffer);
                    // End stops the page life cycle so no page markup is appended after the PDF
                    // bytes.
                    response.End();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }




        #region  Service Methods

        /// <summary>
        /// Same life cycle as in the frame page: a new client on every call, closed if Faulted, and
        /// opened unless already Opened.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ReportService"))
                {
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
        /// Acts only when the name contains ServiceOrderService; the proxy it aborts is still the
        /// report client.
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
