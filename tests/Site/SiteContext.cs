using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.SessionState;

namespace Tests.Site
{
    /// <summary>
    /// An HttpContext with an in-process session, as the site's pages run in. Before the first one,
    /// CommonFunctions is initialised as in the site: it reads the date format once through its
    /// settings-service client (the endpoint in App.config), answered here as the services host
    /// answers GetSettings.
    /// </summary>
    internal static class SiteContext
    {
        public const string ServiceDateFormat = "dd/MM/yyyy";
        private const string SettingsServiceAddress = "http://127.0.0.1:18081/SettingsService.svc/";

        private static readonly Lazy<bool> CommonFunctionsInitialised = new Lazy<bool>(() =>
        {
            HttpContext.Current = null;
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(SettingsServiceAddress);
                listener.Start();
                Task answer = Task.Run(() => AnswerGetSettings(listener.GetContext()));
                RuntimeHelpers.RunClassConstructor(typeof(CommonFunctions).TypeHandle);
                answer.Wait(TimeSpan.FromSeconds(10));
            }
            return true;
        });

        private static void AnswerGetSettings(HttpListenerContext context)
        {
            new StreamReader(context.Request.InputStream).ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes(
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                "<GetSettingsResponse xmlns=\"http://tempuri.org/\"><GetSettingsResult xmlns:a=\"http://schemas.datacontract.org/2004/07/pribeVik.Settings.DataContracts\">" +
                "<a:DateFormat>" + ServiceDateFormat + "</a:DateFormat></GetSettingsResult></GetSettingsResponse></s:Body></s:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Call from the test class's constructor: Mono runs a class initialiser when it compiles a
        /// method that uses the class, i.e. before the test method's first line.
        /// </summary>
        public static void InitialiseCommonFunctions()
        {
            _ = CommonFunctionsInitialised.Value;
        }

        /// <summary>
        /// Under Mono, System.Web puts its web configuration system in place of the application's
        /// once a request context is used; outside a host that one reads no application settings.
        /// The application's is put back when the request ends, for the tests that follow.
        /// </summary>
        private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private static object applicationConfigSystem;

        public static IDisposable Start()
        {
            if (applicationConfigSystem == null)
            {
                applicationConfigSystem = ConfigSystem?.GetValue(null);
            }
            HttpContext context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/", string.Empty), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                "test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return new Request();
        }

        /// <summary>Ends the request: configuration is read from the application's file again.</summary>
        private sealed class Request : IDisposable
        {
            public void Dispose()
            {
                HttpContext.Current = null;
                if (applicationConfigSystem != null)
                {
                    ConfigSystem.SetValue(null, applicationConfigSystem);
                }
            }
        }
    }
}
