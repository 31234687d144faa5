// Plain stand-in for the OWIN sign-in packages (Azure AD / OpenID Connect sign-in is an outside
// service and is not rebuilt here). Written from the site's callers (LoginForm, LaborDetails,
// TechnicianStatus): HttpContext.GetOwinContext().Authentication.Challenge answers the request
// with 401 (no identity provider here; the seed data signs in against the local database), and
// SignOut expires the sign-in cookie of each named authentication type.
using System;
using System.Web;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IAuthenticationManager Authentication { get; }
    }

    internal class OwinContext : IOwinContext, IAuthenticationManager
    {
        private readonly HttpContextBase context;

        internal OwinContext(HttpContextBase context)
        {
            this.context = context;
        }

        public IAuthenticationManager Authentication => this;

        public void Challenge(AuthenticationProperties properties, params string[] authenticationTypes)
        {
            context.Response.StatusCode = 401;
        }

        public void SignOut(params string[] authenticationTypes)
        {
            foreach (string type in authenticationTypes)
            {
                context.Response.Cookies.Add(new HttpCookie(".AspNet." + type, string.Empty) { Expires = DateTime.Now.AddDays(-1) });
            }
        }
    }
}

namespace Microsoft.Owin.Security
{
    public interface IAuthenticationManager
    {
        void Challenge(AuthenticationProperties properties, params string[] authenticationTypes);

        void SignOut(params string[] authenticationTypes);
    }

    public class AuthenticationProperties
    {
        public string RedirectUri { get; set; }
    }
}

namespace Microsoft.Owin.Security.Cookies
{
    public static class CookieAuthenticationDefaults
    {
        public const string AuthenticationType = "Cookies";
    }
}

namespace Microsoft.Owin.Security.OpenIdConnect
{
    public static class OpenIdConnectAuthenticationDefaults
    {
        public const string AuthenticationType = "OpenIdConnect";
    }
}

namespace System.Web
{
    public static class HttpContextExtensions
    {
        public static Microsoft.Owin.IOwinContext GetOwinContext(this HttpContext context)
        {
            return new Microsoft.Owin.OwinContext(new HttpContextWrapper(context));
        }
    }
}
