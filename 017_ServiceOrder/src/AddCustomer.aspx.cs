using System;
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
        /// Only registers client script; the closing itself happens in the browser through
        /// imgcloseWindow.
        /// </summary>
        protected void imgClose_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>imgcloseWindow();</script>", false);
        }
    }
}
