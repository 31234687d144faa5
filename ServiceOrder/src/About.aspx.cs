/*
 * Code-behind for a page that inherits ParentPage and does nothing when it loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    public partial class About : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
