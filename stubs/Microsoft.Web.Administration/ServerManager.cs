// Stand-in for Microsoft.Web.Administration (IIS's management API; IIS is not here: the site runs
// under mono-fastcgi-server4). Written from the site's callers (ViewManageSetup): the server has
// one site, this ASP.NET application, whose one application runs in a pool named after the site.
// Recycling or stopping that pool shuts this application down (HostingEnvironment.InitiateShutdown);
// the host starts it again on the next request.
using System.Collections.Generic;
using System.Web.Hosting;

namespace Microsoft.Web.Administration
{
    public enum ObjectState
    {
        Starting,
        Started,
        Stopping,
        Stopped,
        Unknown
    }

    public class ServerManager
    {
        private static readonly ApplicationPool pool = new ApplicationPool();

        public SiteCollection Sites { get; } = new SiteCollection();

        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection(pool);

        /// <summary>Nothing is kept apart from the running host, so there is nothing to write.</summary>
        public void CommitChanges() { }
    }

    public class SiteCollection
    {
        public Site this[string name] => name == HostingEnvironment.SiteName ? new Site(name) : null;
    }

    public class Site
    {
        internal Site(string name)
        {
            Name = name;
            Applications = new List<Application> { new Application(name) };
        }

        public string Name { get; }

        public IList<Application> Applications { get; }
    }

    public class Application
    {
        internal Application(string applicationPoolName)
        {
            ApplicationPoolName = applicationPoolName;
        }

        public string ApplicationPoolName { get; }
    }

    public class ApplicationPoolCollection
    {
        private readonly ApplicationPool pool;

        internal ApplicationPoolCollection(ApplicationPool pool)
        {
            this.pool = pool;
        }

        public ApplicationPool this[string name] => name == HostingEnvironment.SiteName ? pool : null;
    }

    public class ApplicationPool
    {
        public ObjectState State { get; private set; } = ObjectState.Started;

        public ObjectState Start()
        {
            State = ObjectState.Started;
            return State;
        }

        public ObjectState Recycle()
        {
            HostingEnvironment.InitiateShutdown();
            return State;
        }

        public ObjectState Stop()
        {
            State = ObjectState.Stopped;
            HostingEnvironment.InitiateShutdown();
            return State;
        }
    }
}
