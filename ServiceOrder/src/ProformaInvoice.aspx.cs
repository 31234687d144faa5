/*
 * Shows a proforma invoice PDF for a service order, a segment range and parts, labor and other
 * flags taken from the query string. On the first request for a signed-in user, Page_Load copies
 * the query values into session. GetProformaInvoice then takes the invoice bytes from session or
 * from the report service and keeps them in both session and ViewState. For desktop browsers, an
 * iframe loads ProformaInvoicePDFFile.aspx with the same values, and btnDownload streams the
 * ViewState bytes as a file. For user agents that match iPhone, iPad, mobile or Android markers,
 * the bytes are written to a temporary file under ~/PDF/<employee number>/, the iframe is hidden,
 * a script opens a window and the session copy is cleared. Errors during load disable the download
 * button and show a localized alert or redirect to the login page.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ServiceModel;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    public partial class ProformaInvoice1 : System.Web.UI.Page
    {
        #region DATA MEMBERS

        /// <summary>
        /// Data Member for Report Service
        /// </summary>
        private ReportService.ReportServiceClient proxyReportService;          

        /// <summary>
        /// Set by GetProformaInvoice and written to disk by FileCreation; while it is null, no file
        /// is written.
        /// </summary>
        private byte[] proformaInvoice = null;


        private string SO;
        private string FromSOS;
        private string ToSOS;
        private string Labor;
        private string Parts;
        private string Other;
        /// <summary>
        /// Read when the page object is constructed. Lowercasing makes every Contains test below
        /// case-insensitive; a request without a User-Agent header makes ToLower throw here.
        /// </summary>
        string userAgent = (HttpContext.Current.Request.UserAgent).ToLower();
        /// <summary>
        /// A path relative to the site root; FileCreation maps it with "~/" + pdfurl, so it must be
        /// set before FileCreation runs.
        /// </summary>
        public string pdfurl = string.Empty;
        #endregion DATA MEMBERS







        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                // With no signed-in user, a script is registered that asks the parent window to
                // close the popup and reload, and the return skips all other work.
                if (Authentication.CurrentUser == null)
                {

                    string loginUrl = FormsAuthentication.LoginUrl;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
                    return;

                }
                if (!IsPostBack)
                {
                    // The query values are copied into session so that btnDownload_Click on a
                    // later postback can build the file name from Session["SO"].
                    Session["SO"] = Request.QueryString["SO"];
                    Session["FromSOS"] = Request.QueryString["FromSOS"];
                    Session["ToSOS"] = Request.QueryString["ToSOS"];
                    Session["Parts"] = Request.QueryString["Parts"];
                    Session["Labor"] = Request.QueryString["Labor"];
                    Session["Other"] = Request.QueryString["Other"];
                    // Registering the button as a postback control makes it do a full postback,
                    // which its binary response needs; a partial UpdatePanel update cannot carry a
                    // file download.
                    ScriptManager.GetCurrent(Page).RegisterPostBackControl(btnDownload);
                    // When Session["SOS"] is unset, Convert.ToString yields an empty string, so SO
                    // 100 gives PDF/<employee number>/ProformaInvoice_100-_temp.pdf. This value
                    // must be set before GetProformaInvoice, whose FileCreation uses it.
                    pdfurl = "PDF/" + Authentication.CurrentUser.EmployeeNo.Trim() + "/" + Path.GetFileName("ProformaInvoice_" + Convert.ToString(Session["SO"]) + "-" + Convert.ToString(Session["SOS"]) + "_temp.pdf");
                    this.GetProformaInvoice();

                    ApplyCultureSpecificNames();
                    // Both checks register a script under the same type and key, and ScriptManager
                    // keeps only the first. An iPad agent that also contains "mobi" therefore runs
                    // IpadWindow only.
                    if (((userAgent.Contains("iphone;")) || (userAgent.Contains("ipad;"))))
                    {


                        ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "OpenWindow", "IpadWindow();", true);



                    }
                    if ((userAgent.Contains("mobi") || userAgent.Contains("smartphone") || userAgent.Contains("android")))
                    {

                        ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "OpenWindow", "AndroidWindow();", true);

                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure during load leaves the download button disabled, whatever the kind
                // of error.
                btnDownload.Enabled = false;
                btnDownload.CssClass = "btnCommonStyleDisabled medium";

                // Errors are sorted by text in the exception message: an ERP connection error, an
                // authorization failure, or anything else.
                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(
                   (Page)(this),
                   this.GetType(),
                   I18NResources.GetContMappByKey("_Warning_"),
                   "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>",
                   false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string path = FormsAuthentication.LoginUrl;
                    Response.Redirect(path, true);
                }
                else
                {
                    // JavaScriptStringEncode escapes quotes and line breaks in the message so that
                    // it cannot break the jAlert string literal.
                    ScriptManager.RegisterClientScriptBlock(
                   (Page)(this),
                   this.GetType(),
                   "Warning",
                   "<script>jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + "','" + (I18NResources.GetContMappByKey("_InformationHdr_")) + "');</script>",
                   false);
                }
            }
        }

        /// <summary>
        /// Method to Get ProformaInvoice
        /// </summary>
        private void GetProformaInvoice()
        {
            try
            {
                // Reads the query again into fields, which the service call and the iframe URL
                // below use.
                this.SO = Convert.ToString(Request.QueryString["SO"]);
                this.FromSOS = Convert.ToString(Request.QueryString["FromSOS"]);
                this.ToSOS = Convert.ToString(Request.QueryString["ToSOS"]);
                this.Parts = Convert.ToString(Request.QueryString["Parts"]);
                this.Labor = Convert.ToString(Request.QueryString["Labor"]);
                this.Other = Convert.ToString(Request.QueryString["Other"]);
                // ASP.NET session keys are case-insensitive, so "proformaInvoice" and
                // "ProformaInvoice" address the same entry; a cached invoice skips the service
                // call.
                if ((Session["proformaInvoice"] != null) && (Session["proformaInvoice"].ToString() != string.Empty))
                {
                    proformaInvoice = (byte[])Session["ProformaInvoice"];
                    // The ViewState copy travels with the page, so btnDownload_Click still has the
                    // bytes on postback after the session copy has been cleared.
                    this.ViewState["ProformaInvoice"] = Session["ProformaInvoice"];
                }
                else
                {
                    ServiceOpen("ReportService");
                    // The service returns the finished PDF as a byte array, which is stored in the
                    // field, in session and in ViewState.
                    byte[] result= this.proxyReportService.getProformaInvoice(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.Company, this.SO,this.FromSOS, this.ToSOS, this.Parts, this.Labor, this.Other);
                    ServiceClose("ReportService");
                    proformaInvoice = result;
                    Session["ProformaInvoice"] = result;
                    this.ViewState["ProformaInvoice"] = result;
                }
               
                // These are the same user-agent markers as in Page_Load; for these agents the file
                // is written to disk and the inline iframe is not rendered.
                if ((userAgent.Contains("iphone;")) || (userAgent.Contains("ipad;")) || (userAgent.Contains("mobi") || userAgent.Contains("smartphone") || userAgent.Contains("android")))
                {

                    this.FileCreation(Authentication.CurrentUser.EmployeeNo.Trim());
                    pdfFrame.Visible = false;

                }
                else
                {
                    // On desktop, the download button is enabled only while session holds the
                    // invoice.
                    if (Session["ProformaInvoice"] == null)
                    {
                        btnDownload.Enabled = false;
                        btnDownload.CssClass = "buttonStyle medium btnDisabled";

                    }
                    else
                    {
                        btnDownload.Enabled = true;

                        btnDownload.CssClass = "buttonStyle medium btnCommonStyle";
                    }
                    // The iframe loads a separate page that receives the same query values and
                    // renders the PDF inline.
                    pdfFrame.Attributes.Add("src", "ProformaInvoicePDFFile.aspx" + "?SO=" + SO + "&&FromSOS=" + FromSOS + "&&ToSOS=" + ToSOS + "&&Parts=" + Parts + "&&Labor=" + Labor + "&&Other=" + Other);

                }

                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Runs after both success and failure; only mobile and iOS agents drop the session
                // copy, so desktop postbacks keep it.
                if (((userAgent.Contains("iphone;")) || (userAgent.Contains("ipad;")) || (userAgent.Contains("mobi") || userAgent.Contains("smartphone") || userAgent.Contains("android"))))
                {
                    Session["ProformaInvoice"] = null;
                }

            }
        }
        #region ApplyCultureSpecificNames


        /// <summary>
        /// Applys the culture specific data.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            try
            {
                //Get culture specific string from resource file.
                Page.Header.Title = I18NResources.GetContMappByKey("_ProformaInvoice_");
                btnDownload.Text = I18NResources.GetContMappByKey("_Downloadlbl_");

            }
            catch
            {
                throw;
            }
        }


        #endregion
        /// <summary>
        /// Method to create ProformaInvoice file
        /// </summary>
        /// <param name="EmployeeNo">EmployeeNo as string type</param>
        private void FileCreation(string EmployeeNo)
        {
            try
            {

                if (proformaInvoice != null)
                {
                    // If the the directory doesn't exist.
                    if (!System.IO.Directory.Exists(Server.MapPath("~/PDF/" + EmployeeNo)))
                    {

                        System.IO.Directory.CreateDirectory(Server.MapPath("~/PDF/" + EmployeeNo));
                    }

                    FileStream fs = null;
                    // File.Create overwrites any earlier file at the same path; the stream is
                    // flushed and closed inside the block.
                    lock (fs = System.IO.File.Create(Server.MapPath("~/" + pdfurl)))
                    {
                        fs.Write(proformaInvoice, 0, proformaInvoice.Length);
                        fs.Flush();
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
        protected void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // iPhone and iPad agents get a script that opens a window instead of a byte
                // stream.
                pdfurl = "PDF/" + Authentication.CurrentUser.EmployeeNo.Trim() + "/" + Path.GetFileName("ProformaInvoice_" + Convert.ToString(Session["SO"]) + "-" + Convert.ToString(Session["SOS"]) + ".pdf");
                if (userAgent.Contains("iphone;") || userAgent.Contains("ipad;"))
                {
                    ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "OpenWindow", "IpadWindow();", true);
                }
                else
                {
                    // The bytes come from ViewState; if it holds none, Length throws
                    // NullReferenceException, and the catch rethrows it.
                    byte[] proformaDoc = (byte[])this.ViewState["ProformaInvoice"];
                    HttpResponse response = System.Web.HttpContext.Current.Response;
                    response.Clear();
                    response.ClearHeaders();
                    // The file name uses the session values, for example ProformaInvoice_100-.pdf
                    // when Session["SO"] is 100 and Session["SOS"] is unset.
                    response.AddHeader("Content-Disposition", "inline;filename=ProformaInvoice_" + Convert.ToString(Session["SO"]) + "-" + Convert.ToString(Session["SOS"]) + ".pdf");
                    response.AddHeader("Content-Length", proformaDoc.Length.ToString());
                    response.BufferOutput = true;
                    // The octet-stream content type makes browsers treat the response as a
                    // download rather than a page.
                    response.ContentType = "application/octet-stream";
                    response.Flush();
                    response.BinaryWrite(proformaDoc);
                    // Response.End stops page processing after the bytes are written, so no page
                    // markup is appended to the file.
                    response.End();

                }



            }
            catch (Exception ex)
            {
                throw;
            }

        }

        #region ReportService Methods

        /// <summary>
        /// Checks and opens the report service.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // The same pattern as in the other pages: a new client for each call, and then
                // Open, because a new client is in the Created state.
                if (servicesname.Contains("ReportService"))
                {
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
                // Closes only when a client exists and has not already been closed.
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
        #endregion
    }
}
