/*
 * Adds a customer in the ERP from a short form of name, address, contact and line of business. The
 * save creates one customer service client per click, closes it on success or aborts it on
 * failure, and reports the result through client-side jAlert scripts.
 */
using System;
using pribeVik.UserAuthentication;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class AddCustomer : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Adds the customer in the ERP (QuickAddCustomer); the contact is split into first and last
        /// name at its first space. The new customer's number is shown and the page that opened
        /// this one comes back.
        /// </summary>
        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            CustomerService.CustomerServiceClient proxyCustomer = new CustomerService.CustomerServiceClient();
            try
            {
                string contact = txtContact.Text.Trim();
                // The contact is split as in this example: "X Y Z" gives first name "X" and last
                // name "Y Z". "X" alone gives an empty last name, and an empty contact gives two
                // empty names.
                pribeVik.ServiceTechManager.DataContracts.CustomerDetails customer = proxyCustomer.QuickAddCustomer(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo,
                    new pribeVik.ServiceTechManager.DataContracts.CustomerDetails
                    {
                        CustomerName = txtName.Text.Trim(), Address1 = txtAddress.Text.Trim(), LineOfBusiness = txtLineOfBusiness.Text.Trim(),
                        FirstName = contact.Split(' ')[0], LastName = contact.Contains(" ") ? contact.Substring(contact.IndexOf(' ') + 1) : ""
                    });
                proxyCustomer.Close();
                // The new customer's ID is kept in a hidden field for client script.
                hdnBusinessPartner.Value = customer.CustomerID;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Saved", "jAlert('" + HttpUtility.JavaScriptStringEncode(customer.CustomerName + " (" + customer.CustomerID + ")") + "', '"
                    + HttpUtility.JavaScriptStringEncode(I18NResources.GetContMappByKey("_Hdr_Succ_")) + "', function () { history.back(); });", true);
            }
            catch (Exception ex)
            {
                // Abort is used instead of Close after a failure. The error is shown in an alert
                // and not thrown again.
                proxyCustomer.Abort();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Error", "jAlert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "', '" + HttpUtility.JavaScriptStringEncode(I18NResources.GetContMappByKey("AlertHdr")) + "');", true);
            }
        }
        /// <summary>
        /// Runs the client imgcloseWindow function through a client script block.
        /// </summary>
        protected void imgClose_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>imgcloseWindow();</script>", false);
        }
    }
}
