/*
 * Shows the contacts for one customer in a grid. The page decrypts the company, service order and
 * business-partner id from the query string, calls the service-order web service on the first
 * request with the signed-in user's token, and binds the result. The call is wrapped between
 * ServiceOpen, which creates and opens a proxy, and ServiceClose, which closes it. Header cell
 * texts are replaced by translated resource values as the grid binds.
 */
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataContracts.ServiceManager;
using ServiceOrder.ServiceOrderService;
using System.ServiceModel;

namespace ServiceOrder
{
    public partial class ViewCustomerContact : System.Web.UI.Page
    {
        /// <summary>
        /// Client for the service-order service; it stays null until ServiceOpen creates it, and
        /// each ServiceOpen call replaces it with a new instance.
        /// </summary>
        private ServiceOrderClient proxyServiceOrder;

        /// <summary>
        /// Query values are decrypted on every request, postbacks included. A missing key leaves an
        /// empty string, which is still passed to the service. Contacts are fetched only on the
        /// first request, not on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            String company = string.Empty;
            String serviceOrder = string.Empty;
            String bpId = string.Empty;
            if (Request.QueryString["company"] != null)
            {
                company = Security.Decrypt(Request.QueryString["company"].ToString());
            }
            if (Request.QueryString["serviceOrder"] != null)
            {
                serviceOrder = Security.Decrypt(Request.QueryString["serviceOrder"].ToString());
            }
            if (Request.QueryString["Bpid"] != null)
            {
                bpId = Security.Decrypt(Request.QueryString["Bpid"].ToString());
            }
            if (!IsPostBack)
            {
                GetContactDetails(company, serviceOrder, bpId);
                ApplyCultureSpecificNames();
            }
            ApplyCultureSpecificNames();
        }

        public void GetContactDetails(string company, string SO, string Bpid)
        {
            CustomerContact[] contacts = null;
            ServiceOpen("ServiceOrderService");
            // The service takes service order, partner id and company in that order, unlike this
            // method's parameter order. Token, employee number and data language come from the
            // current user.
            contacts = proxyServiceOrder.GetCustomerContactDetails(Authentication.CurrentUser.AccessToken, SO, Bpid, company, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.ERPDataLang);
            ServiceClose("ServiceOrderService");
            // A null or empty result binds one default CustomerContact, so the grid has a data row
            // to render and, with it, the header row that RowDataBound translates.
            if (contacts != null && contacts.Count() > 0)
            {
                gvCustomer.DataSource = contacts;
                gvCustomer.DataBind();
            }
            else
            {
                List<CustomerContact> listContact = new List<CustomerContact>();
                listContact.Add(new CustomerContact());
                gvCustomer.DataSource = listContact;
                gvCustomer.DataBind();
            }
        }

        private void ApplyCultureSpecificNames()
        {
            lblHeader.Text = I18NResources.GetContMappByKey("Customer_ContactHdr");
        }


        /// <summary>
        /// The name test is a substring match. A new client is created whenever the name contains
        /// "ServiceOrderService", and it is opened unless it is already open.
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == CommunicationState.Faulted)
                {
                    ServiceClose("PartService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Closes only an existing client that is not already closed, so a repeat call, or a call
        /// before ServiceOpen, does nothing.
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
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
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The cell indexes assume the grid's columns are name, contact code, email, telephone and
        /// cell number, in that order.
        /// </summary>
        protected void gvCustomerContact_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[0].Text = I18NResources.GetContMappByKey("_ADNameHdr_");
                e.Row.Cells[1].Text = I18NResources.GetContMappByKey("ContactCode_Hdr");
                e.Row.Cells[2].Text = I18NResources.GetContMappByKey("_ADEmailHdr_");
                e.Row.Cells[3].Text = I18NResources.GetContMappByKey("Telephone_Hdr");
                e.Row.Cells[4].Text = I18NResources.GetContMappByKey("CellNumber_Hdr");
            }

        }

    }
}
