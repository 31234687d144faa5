/*
 * Master page that exposes its link elements, form, script manager and the Main and Configuration
 * content placeholders as fields; loading the page runs no code of its own.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ServiceOrder.SettingsService;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
public class LoginMaster : System.Web.UI.MasterPage
{
    protected HtmlLink Link1;
    protected HtmlLink Link2;
    protected HtmlForm form1;
    protected ScriptManager smWorkOrders;
    protected ContentPlaceHolder Main;
    protected ContentPlaceHolder Configuration;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
}
