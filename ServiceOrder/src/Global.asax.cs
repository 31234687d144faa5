using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Globalization;
using System.Threading;

namespace ServiceOrder
{
	public class Global :
		System.Web.HttpApplication
	{
		void Application_Start(object sender, EventArgs e)
		{
			// Code that runs on application startup
			WebControl.DisabledCssClass = string.Empty;
		}

		void Application_End(object sender, EventArgs e)
		{
		}

		void Application_Error(object sender, EventArgs e)
		{
			try
			{
				Exception exc = Server.GetLastError();
				// An exception whose base message contains AUTHORIZATIONFAILED sends the user to
				// the forms login page; other errors are shown by ErrorInformation, which reads
				// Server.GetLastError() and the signed-in user's session, so it runs in place of
				// the failed page while both are still there. An UpdatePanel's postback keeps the
				// error its ScriptManager answers with.
				System.Web.UI.Page page = Context.Handler as System.Web.UI.Page;
				if (exc.GetBaseException().Message.Contains("AUTHORIZATIONFAILED"))
				{
					string returnUrl = FormsAuthentication.LoginUrl;
					Response.Redirect(returnUrl, true);
				}
				else if (page == null || System.Web.UI.ScriptManager.GetCurrent(page) == null || !System.Web.UI.ScriptManager.GetCurrent(page).IsInAsyncPostBack)
				{
					Response.Clear();
					Server.Transfer("~/ErrorInformation.aspx", false);
				}
			}
			catch (Exception ex)
			{

			}
		}

		void Session_Start(object sender, EventArgs e)
		{
		}

		void Session_End(object sender, EventArgs e)
		{
		}

		protected void Application_BeginRequest(object sender, EventArgs e)
		{
			try
			{
				// The culture is cloned because the current culture may be read-only; only the
				// date separator changes, so dates format as e.g. 31/12/2024 in a culture that
				// uses that order.
				var newCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
				newCulture.DateTimeFormat.DateSeparator = "/";
				Thread.CurrentThread.CurrentCulture = newCulture;
			}
			catch (Exception ex)
			{
			}
		}
	}
}
