// Stand-in for the ERP's services (a whole host program, not rebuilt): sends each request under
// /c4ws to the handler of the service its path names.
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace ERPStandIn
{
    /// <summary>
    /// Paths: services/&lt;Interface&gt;/&lt;configuration&gt; (SOAP business interfaces),
    /// ERPIntegrator/&lt;interface id&gt; (XML over HTTP), eScheduler/Assignments (WCF SOAP) and
    /// ePriroRia/… (eService+ REST).
    /// </summary>
    public class Router : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string path = context.Request.AppRelativeCurrentExecutionFilePath;
            if (path.StartsWith("~/services/", StringComparison.OrdinalIgnoreCase))
                return new BusinessInterfaceHandler();
            if (path.StartsWith("~/ERPIntegrator/", StringComparison.OrdinalIgnoreCase))
                return new ERPIntegratorHandler();
            if (path.StartsWith("~/eScheduler/", StringComparison.OrdinalIgnoreCase))
                return new AssignmentsHandler();
            if (path.StartsWith("~/ePriroRia/", StringComparison.OrdinalIgnoreCase))
                return new SchedulingHandler();
            throw new HttpException(404, "No ERP service at " + path);
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }

    internal static class Body
    {
        /// <summary>The request's XML, read as text so that an encoding named in its declaration (e.g. a
        /// serializer's "utf-16" over UTF-8 bytes) does not matter.</summary>
        public static XDocument Xml(HttpContext context)
        {
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                return XDocument.Parse(reader.ReadToEnd());
            }
        }
    }

    /// <summary>Keys that the ERP hands out for what it creates (orders, segments, lines, units, addresses, customers).</summary>
    internal static class Keys
    {
        // Seeded from the time of day so that keys of one run don't repeat those of the run before.
        private static int last = (int)(DateTime.UtcNow.TimeOfDay.TotalSeconds * 10);

        public static string Next()
        {
            return System.Threading.Interlocked.Increment(ref last).ToString();
        }
    }
}
