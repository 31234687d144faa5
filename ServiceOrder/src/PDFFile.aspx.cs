/*
 * Sends a sign-off report PDF to the browser for the service order and segment named in the query
 * string. On the first request, GetReport handles only Type "signoff". It takes the PDF bytes from
 * the session key FinalSignoffwithsign, then Signoffvalue, and otherwise fetches them from the
 * report service. FileCreation writes those bytes to ~/PDF/<employee number>/<SO>-<SOS>.pdf; if
 * that file exists, the same in-memory bytes are written into the response with PDF headers. The
 * fields SO, SOS and signoffReport carry state from GetReport into FileCreation. Communication
 * failures become a localized browser alert, while other errors are rethrown.
 */
namespace ServiceOrder
{
    #region NAMESPACES
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DataContracts;
    using System.ServiceModel;
    using System.Net;
    using pribeVik.UserAuthentication;

    #endregion

    /// <summary>
    /// PDFFile Class
    /// </summary>
    public partial class PDFFile : Page
    {
        private static string prevPage = String.Empty;
        #region DATA MEMBERS

        /// <summary>
        /// Data Member for Report Service
        /// </summary>
        private ReportService.ReportServiceClient proxyReportService;

        /// <summary>
        /// Data Member for Service Order Service
        /// </summary>
        private ServiceOrderService.ServiceOrderClient proxyServiceOrder;

        /// <summary>
        /// SO and SOS are filled from the query string in GetReport and used to build the file name
        /// in FileCreation and DeleteFile.
        /// </summary>
        private string SO = string.Empty;
        private string SOS = string.Empty;
        /// <summary>
        /// Holds the PDF bytes for this request; while it is null, FileCreation writes nothing.
        /// </summary>
        private byte[] signoffReport = null;


        #endregion DATA MEMBERS

        #region EVENTS

        /// <summary>
        /// Page_Load Event
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string cultureCode = string.Empty;
            string parameterA = string.Empty;
            try
            {
                // The report is produced only on the first request, not on postbacks.
                if (!IsPostBack)
                {
                    this.GetReport();
                }
            }
            catch (System.ServiceModel.CommunicationException er)
            {
                // A WCF CommunicationException does not reach the user as an error page; a script
                // is registered that shows the localized connection-failure message through
                // jAlert.
                ScriptManager.RegisterClientScriptBlock(
               (Page)(this),
               this.GetType(),
               "Warning",
               "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "');</script>",
               false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion EVENTS

        #region FUNCTIONS

        /// <summary>
        /// Method to Get the sign-off report
        /// </summary>
        private void GetReport()
        {
            try
            {
                // A missing SOS parameter leaves null here, and the next line dereferences it and
                // throws NullReferenceException.
                this.SOS = Request.QueryString["SOS"];
                this.SOS.Split('_');

                string type = Request.QueryString["Type"];
                this.SO = Request.QueryString["SO"];

                // The comparison is exact and case-sensitive; for any other Type nothing is
                // written, but the finally block still clears the session keys.
                if (type == "signoff")
                {
                    // Order of precedence: FinalSignoffwithsign, then Signoffvalue, then the
                    // report service. The cast throws InvalidCastException if the session holds
                    // anything other than a byte array.
                    if ((Session["FinalSignoffwithsign"] != null) && (Session["FinalSignoffwithsign"].ToString() != string.Empty))
                    {

                        signoffReport = (byte[])Session["FinalSignoffwithsign"];
                       

                    }
                    else
                    {

                        // Signoffvalue is used only once: after it is read, it is set to null, so
                        // the next request goes to the service.
                        if (Session["Signoffvalue"] == null)
                        {
                            ServiceOpen("ReportService");

                            // The company is trimmed before the call, and SO and SOS act as
                            // filters on the report.
                            this.signoffReport = this.proxyReportService.getSignOffReportWithFilter(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company.Trim(), this.SO, this.SOS);
                            ServiceClose("ReportService");
                        }
                        else
                        {
                            signoffReport = (byte[])Session["Signoffvalue"];
                            Session["Signoffvalue"] = null;

                        }
                    }
                    // The file is written before the response is built, because the response is
                    // sent only when the file exists on disk.
                    this.FileCreation(Authentication.CurrentUser.EmployeeNo.Trim());
                    // Built exactly as in FileCreation so that both methods name the same file;
                    // GetFileName keeps only the text after the last path separator.
                    string Files = System.IO.Path.GetFileName(this.SO + "-" + this.SOS + ".pdf ");
                    string pdfPath = MapPath("~/PDF/" + Authentication.CurrentUser.EmployeeNo.Trim() + "/" + Files);
                    FileInfo file = new FileInfo(pdfPath);
                    HttpResponse response = System.Web.HttpContext.Current.Response;
                    // A new FileInfo is never null, so File.Exists is what decides whether
                    // anything is sent.
                    if (file != null && File.Exists(pdfPath))
                    {
                        // The file is read back through its local path. The buffer is used only to
                        // check for null and to fill the length headers.
                        WebClient myWebClient = new WebClient();
                        byte[] myDataBuffer = myWebClient.DownloadData(pdfPath);
                        if (myDataBuffer != null)
                        {
                            response.Clear();
                            response.ClearContent();
                            response.ClearHeaders();
                            response.Buffer = true;
                            // An Expires value of -1 marks the response as already expired, so
                            // browsers fetch it again rather than serve a cached copy.
                            response.Expires = -1;
                            response.AddHeader("Accept-Header", myDataBuffer.Length.ToString());
                            response.ContentType = "application/pdf";
                            // An inline disposition asks the browser to show the PDF rather than
                            // save it, under the name <SO>-<SOS>.pdf.
                            response.AddHeader("Content-Disposition", "inline;FileName=" + this.SO + "-" + this.SOS + ".pdf");
                            response.AddHeader("Content-Length", myDataBuffer.Length.ToString());
                            response.AddHeader("Accept-Ranges", "bytes");
                        }

                        // The body comes from signoffReport in memory, not from the downloaded
                        // buffer. Flush and Close then send the body and end the connection.
                        response.BinaryWrite(this.signoffReport);
                        response.Flush();
                        response.Close();
                    }
                }
                
                return;
            }
            
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Runs after both success and failure, so a later request never reuses these two
                // session copies; Signoffvalue is cleared separately when it is read.
                Session["FinalSignOffReport"] = null;
                Session["FinalSignoffwithsign"] = null;

            }
        }

        /// <summary>
        /// Method to create the sign-off report file
        /// </summary>
        /// <param name="EmployeeNo">EmployeeNo as string type</param>
        private void FileCreation(string EmployeeNo)
        {
            try
            {

                if (this.signoffReport != null)
                {
                    // If the the directory doesn't exist.
                    if (!System.IO.Directory.Exists(Server.MapPath("~/PDF/" + EmployeeNo.Trim())))
                    {
                        // Creates the per-employee folder on first use, because File.Create fails
                        // if the folder is missing.
                        System.IO.Directory.CreateDirectory(Server.MapPath("~/PDF/" + EmployeeNo.Trim()));
                    }

                    FileStream fs = null;

                    string Files = System.IO.Path.GetFileName(this.SO + "-" + this.SOS + ".pdf ");
                    string pdfPath = Server.MapPath("~/PDF/" + EmployeeNo.Trim() + "/" + Files);

                    if (System.IO.File.Exists(pdfPath))
                    {
                        // Removes the copy left by an earlier request before a new one is written.
                        System.IO.File.Delete(pdfPath);
                    }


                    // File.Create returns an open stream; the bytes are written, and the stream is
                    // closed inside the block.
                    lock (fs = System.IO.File.Create(pdfPath))
                    {
                        fs.Write(this.signoffReport, 0, this.signoffReport.Length);
                        fs.Close();
                        fs.Dispose();

                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to delete the sign-off report file
        /// </summary>
        /// <param name="EmployeeNo">EmployeeNo as string type</param>
        private void DeleteFile(string EmployeeNo)
        {
            try
            {

                // Uses the same name construction as FileCreation, so it targets the file written
                // there.
                string Files = System.IO.Path.GetFileName(this.SO + "-" + this.SOS + ".pdf ");
                if (System.IO.File.Exists(Server.MapPath("~/PDF/" + EmployeeNo + "/" + Files)))
                {
                    System.IO.File.Delete(Server.MapPath("~/PDF/" + EmployeeNo + "/" + Files));
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        #region ReportService Methods

        /// <summary>
        /// Checks and opens the report and serviceOrder services.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // Each client is selected by substring, so a name that contains both ReportService
                // and ServiceOrderService opens both clients.
                if (servicesname.Contains("ReportService"))
                {
                    // A new client is created on each call, so the Open below always runs on a
                    // client in the Created state.
                    this.proxyReportService = new ReportService.ReportServiceClient();
                }
                if (servicesname.Contains("ReportService") && this.proxyReportService.State == CommunicationState.Faulted)
                {
                    this.ServiceClose("ReportService");
                }
                if (servicesname.Contains("ReportService") && this.proxyReportService.State != CommunicationState.Opened)
                {
                    this.proxyReportService.Open();
                }
                if (servicesname.Contains("ServiceOrderService"))
                {
                    this.proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                }

                if (servicesname.Contains("ServiceOrderService") && this.proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    this.ServiceClose("ServiceOrderService");
                }
                if (servicesname.Contains("ServiceOrderService") && this.proxyServiceOrder.State != CommunicationState.Opened)
                {
                    this.proxyServiceOrder.Open();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the report service.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Acts only for names that contain ReportService and only when that client exists
                // and is not already closed.
                if (servicesname.Contains("ReportService") && this.proxyReportService != null && this.proxyReportService.State != CommunicationState.Closed)
                {
                    this.proxyReportService.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Abort the report service.
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService") && this.proxyReportService != null)
                {
                    this.proxyReportService.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
        #endregion
    }
}
