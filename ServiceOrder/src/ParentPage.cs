using System;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// Base page for pages shown in a popup of the parent window.
    /// </summary>
    public abstract class ParentPage : System.Web.UI.Page
    {
        /// <summary>
        /// Ends the session and closes the popup when no user is signed in.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        /// <param name="e">Event data.</param>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Authentication.CurrentUser == null)
            {
                Session.Abandon();
                string loginUrl = FormsAuthentication.LoginUrl;
                // Uses the same type and key as the block in OnLoad, so the page emits this call
                // only once even though both stages register it. The parent window must define
                // closeandReload.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
            }
        }

        /// <summary>
        /// Registers the scripts that close the popup.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            if (Authentication.CurrentUser == null)
            {
                string loginUrl = FormsAuthentication.LoginUrl;
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ClosePopUp", "parent.closeandReload();", true);
            }

            // The parent window must define closePopWithoutReload and closePopAndReload. These
            // wrappers let markup in the popup call them by name.
            StringBuilder script = new StringBuilder();
            script.Append("function closeOnly() {");
            script.Append("return parent.closePopWithoutReload();");
            script.Append("}");
            script.Append("function closeLoad() {");
            script.Append("return parent.closePopAndReload();");
            script.Append("}");
            if (!ClientScript.IsClientScriptBlockRegistered("ClosePopUpParentPage"))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "ClosePopUpParentPage", script.ToString(), true);
            }

            // Called last so that Load handlers in derived pages run after the scripts are
            // registered.
            base.OnLoad(e);
        }

        /// <summary>
        /// Refreshes the page.
        /// </summary>
        public virtual void RefreshPage()
        {
        }
    }
}
