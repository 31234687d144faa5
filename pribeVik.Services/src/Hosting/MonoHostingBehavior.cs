using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Web.Hosting;
using System.Xml.Schema;

namespace pribeVik.Services.Hosting
{
    /// <summary>
    /// What the services host needs from Mono's WCF that IIS gives it (Web.config: behavior
    /// extension "monoHosting" in "ServiceBehavior"; does nothing on .NET):
    /// <list type="bullet">
    /// <item>The services map their files (~\Images, ~\tempFiles, ~/Videos …) with
    /// HostingEnvironment.MapPath, which under Mono maps only with an HttpContext, and Mono runs the
    /// operations without one: each operation gets one for the application while it runs, whose
    /// request maps a path written with '\' as with '/'.</item>
    /// <item>Mono's WSDL page files every exported schema, and every schema import, under its
    /// namespace and fails ("Value cannot be null. Parameter name: key") on one without a namespace.
    /// Mono's exporter writes the DataSet that some operations return (GetWorkOrder, GetEmployeeNo,
    /// GetADGroups, GetLicenseTypes, GetLicenseTypeForEmp) into such a schema, which no other schema
    /// refers to (the result element is written without a type): that schema and its import are
    /// dropped from the metadata.</item>
    /// </list>
    /// </summary>
    public class MonoHostingBehavior : IServiceBehavior, IContractBehavior, IOperationBehavior, IWsdlExportExtension
    {
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            if (!OnMono)
                return;
            foreach (ServiceEndpoint endpoint in serviceDescription.Endpoints)
            {
                if (!endpoint.Contract.Behaviors.Contains(typeof(MonoHostingBehavior)))
                    endpoint.Contract.Behaviors.Add(this);
                foreach (OperationDescription operation in endpoint.Contract.Operations.Where(o => !o.Behaviors.Contains(typeof(MonoHostingBehavior))))
                    operation.Behaviors.Add(this);
            }
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.CallContextInitializers.Add(new ApplicationHttpContext());
        }

        public void ExportEndpoint(WsdlExporter exporter, WsdlEndpointConversionContext context)
        {
            foreach (XmlSchema schema in exporter.GeneratedXmlSchemas.Schemas().Cast<XmlSchema>().Where(s => s.TargetNamespace == null).ToList())
                exporter.GeneratedXmlSchemas.Remove(schema);
            foreach (System.Web.Services.Description.ServiceDescription wsdl in exporter.GeneratedWsdlDocuments)
            {
                foreach (XmlSchema schema in wsdl.Types.Schemas)
                {
                    foreach (XmlSchemaImport import in schema.Includes.OfType<XmlSchemaImport>().Where(i => i.Namespace == null).ToList())
                        schema.Includes.Remove(import);
                }
            }
        }

        public void ExportContract(WsdlExporter exporter, WsdlContractConversionContext context) { }
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters) { }
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }
        public void Validate(OperationDescription operationDescription) { }
        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation) { }
        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint) { }
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime) { }

        /// <summary>
        /// An HttpContext of the application (a request for its root) while an operation runs.
        /// </summary>
        private class ApplicationHttpContext : ICallContextInitializer
        {
            public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
            {
                HttpContext previous = HttpContext.Current;
                if (previous == null)
                    HttpContext.Current = new HttpContext(new ApplicationWorkerRequest());
                return previous;
            }

            public void AfterInvoke(object correlationState)
            {
                HttpContext.Current = (HttpContext)correlationState;
            }
        }

        /// <summary>
        /// The request of that HttpContext. The services name their files as on Windows
        /// (~\XMLFiles\PdfTag.xml, ~\tempFiles\…), which Mono maps only with '/': '\' maps as '/'.
        /// </summary>
        private class ApplicationWorkerRequest : SimpleWorkerRequest
        {
            public ApplicationWorkerRequest() : base(string.Empty, string.Empty, TextWriter.Null) { }

            public override string MapPath(string path)
            {
                return base.MapPath(path == null ? null : path.Replace('\\', '/'));
            }
        }
    }

    /// <summary>
    /// The Web.config element of <see cref="MonoHostingBehavior"/>.
    /// </summary>
    public class MonoHostingElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(MonoHostingBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new MonoHostingBehavior();
        }
    }
}
