/*
 * Streams a proforma invoice PDF to the browser on the first load of the page. GetReport takes the
 * bytes from the session when an entry exists, otherwise it asks the report service using the SO,
 * segment range and amount choices in the query string. FileCreation writes the bytes to a
 * per-employee folder under ~/PDF, at the path InvoiceFilePath derives from the SO and SOS session
 * values. GetReport then reads that file back for its length headers before writing the bytes as
 * an inline PDF. A CommunicationException is turned into a jAlert warning.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.ServiceModel;
using System.Net;
using System.IO;
using pribeVik.UserAuthentication;
using ServiceOrder.ReportService;

namespace ServiceOrder
{
    public partial class ProformaInvoicePDFFile : System.Web.UI.Page
    {
        #region Global Variables
        ServiceOrder.ReportService.ReportServiceClient proxyReportService;
        /// <summary>
        /// PDF bytes for the current request; while null, no file is created and nothing is written
        /// to the response.
        /// </summary>
        byte[] proformaInvoice;
        /// <summary>
        /// Request values read from the query string in GetReport; they start empty and are not
        /// kept between requests.
        /// </summary>
        string SO = string.Empty;
        string FromSOS = string.Empty;
        string ToSOS = string.Empty;
        string Labor = string.Empty;
        string Parts = string.Empty;
        string Other = string.Empty;
        #endregion

        #region Pageload

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The report is fetched and written only on the first load, not on postbacks.
                if (!IsPostBack)
                {
                    //Get Report
                    GetReport();
                }
            }
            catch (CommunicationException)
            {
                // A connection failure to the report service shows a localized warning instead of
                // the PDF; all other exceptions propagate.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "');</script>", false);

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region GetReport

        /// <summary>
        /// Get Report Details
        /// </summary>
        private void GetReport()
        {
            try
            {
                // A byte array's ToString returns its type name, so for cached bytes this test
                // reduces to a non-null check.
                if (Session["proformaInvoice"] != null && Session["proformaInvoice"].ToString() != string.Empty)
                {
                    proformaInvoice = (byte[])Session["ProformaInvoice"];
                }
                else
                {
                    SO = Request.QueryString["SO"];
                    FromSOS = Request.QueryString["FromSOS"];
                    ToSOS = Request.QueryString["ToSOS"];
                    Parts = Request.QueryString["Parts"];
                    Labor = Request.QueryString["Labor"];
                    Other = Request.QueryString["Other"];

                    ServiceOpen("ReportService");
                    // Query values that are absent are passed on as null.
                    proformaInvoice = proxyReportService.getProformaInvoice(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, SO, FromSOS, ToSOS, Parts, Labor, Other);
                    ServiceClose("ReportService");
                }

                if (proformaInvoice != null)
                {
                    // The file name comes from Session SO and SOS, not from the query string, so
                    // it follows the session values even when the query string names another
                    // order.
                    FileCreation(Authentication.CurrentUser.EmployeeNo.Trim());
                    string path = InvoiceFilePath(Authentication.CurrentUser.EmployeeNo.Trim());
                    FileInfo file = new FileInfo(path);
                    HttpResponse response = HttpContext.Current.Response;
                    if ((file != null) && (File.Exists(path)))
                    {
                        WebClient req = new WebClient();
                        // DownloadData on a local path reads the file written just above; only its
                        // length is used, for the headers.
                        byte[] byteFile = req.DownloadData(path);
                        if (byteFile != null)
                        {
                            response.Clear();
                            response.ClearContent();
                            response.ClearHeaders();
                            response.Buffer = true;
                            response.Expires = -1;
                            response.AddHeader("Accept-Header", byteFile.Length.ToString());
                            response.ContentType = "application/pdf";
                            // Inline disposition lets the browser display the PDF, under the same
                            // name as the stored file.
                            response.AddHeader("Content-Disposition", "inline;filename=ProformaInvoice_" + Convert.ToString(Session["SO"]) + "-" + Convert.ToString(Session["SOS"]) + ".pdf");
                            response.AddHeader("Content-Length", byteFile.Length.ToString());
                            response.AddHeader("Accept-Ranges", "bytes");
                        }
                        // The body is the in-memory bytes, written whenever the file exists, even
                        // if the header block above was skipped.
                        response.BinaryWrite(proformaInvoice);
                        response.Flush();
                        // Close ends the response after the flush, so nothing else reaches the
                        // client.
                        response.Close();
                    }
                }
                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure, so cached session bytes serve at most one
                // request.
                Session["ProformaInvoice"] = null;
            }
        }

        #endregion

        #region FileCreation

        private void FileCreation(string EmployeeNo)
        {
            try
            {
                if (proformaInvoice != null)
                {
                    // Each employee gets their own folder, created on first use.
                    if (!Directory.Exists(Server.MapPath("~/PDF/" + EmployeeNo.Trim())))
                    {
                        Directory.CreateDirectory(Server.MapPath("~/PDF/" + EmployeeNo.Trim()));
                    }

                    FileStream fs = null;
                    string invoicePath = InvoiceFilePath(Authentication.CurrentUser.EmployeeNo.Trim());
                    if (File.Exists(invoicePath))
                    {
                        File.Delete(invoicePath);
                    }
                    using (fs = File.Create(invoicePath))
                    {
                        fs.Write(proformaInvoice, 0, proformaInvoice.Length);
                        fs.Close();
                        fs.Dispose();
                    }

                }

            }
            catch (Exception)
            {
                throw;
            }

        }

        private void DeleteFile(string EmployeeNo)
        {
            try
            {
                string invoicePath = InvoiceFilePath(Authentication.CurrentUser.EmployeeNo.Trim());
                if (File.Exists(invoicePath))
                {
                    File.Delete(invoicePath);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Example: employee E7 with Session SO 1001 and SOS 2 gives
        /// &lt;app&gt;/PDF/E7/ProformaInvoice_1001-2.pdf; missing session values give
        /// ProformaInvoice_-.pdf.
        /// </summary>
        private string InvoiceFilePath(string employeeNo)
        {
            string folder = Path.GetFullPath(Server.MapPath("~/PDF/" + employeeNo));
            string name = "ProformaInvoice_" + Convert.ToString(Session["SO"]) + "-" + Convert.ToString(Session["SOS"]) + ".pdf";
            // A path separator or any other invalid file name character in SO or SOS rejects the
            // name with ArgumentException.
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Invalid service order or segment for file name.");
            }
            string fullPath = Path.GetFullPath(Path.Combine(folder, name));
            // The resolved file must sit directly in the employee folder; the comparison ignores
            // case and a trailing separator.
            if (!string.Equals(Path.GetDirectoryName(fullPath), folder.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid service order or segment for file name.");
            }
            return fullPath;
        }

        #endregion

        #region Service Open Close

        /// <summary>
        /// Builds a new report client on each call, closes it if faulted and opens it unless
        /// already open.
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
