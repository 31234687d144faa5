// Stand-in for the ERP's SOAP business-interface services (ESTServiceOrder, ESTPricing,
// ESTPickNConfirm, AddEditDelete, ESTLaborEntryApproval, EPSAddresses, ManageCustomer,
// GetSetServiceText, TextDetails, ESTOpenServiceOrders, ESTOrderLines, ESTUpdateMeterData,
// QuickAddEquipment, ESTGetTasksSignOffList, EFPServiceHistory), a whole host program that is not
// rebuilt: every call succeeds, with no messages in its InformationArea; the calls that change an
// order's lines, a unit or its meters and the labour entries added, edited or deleted write the ERP's
// tables (ErpTables), and a labour approval marks the ERP's labour records (erp_LaborTimeRecord) approved.
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace ERPStandIn
{
    /// <summary>
    /// Answers an RPC/literal call &lt;ns:Op&gt;&lt;OpRequest&gt;…&lt;/OpRequest&gt;&lt;/ns:Op&gt; with
    /// &lt;ns:OpResponse&gt;&lt;OpResponse&gt;…&lt;/OpResponse&gt;&lt;/ns:OpResponse&gt; in the same namespace. The reply
    /// carries a DataArea only where the caller reads one, holding the request's keys and the keys
    /// the ERP would create.
    /// </summary>
    public class BusinessInterfaceHandler : IHttpHandler
    {
        internal static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            XDocument envelope = Body.Xml(context);
            XElement call = envelope.Root.Element(Soap + "Body").Elements().First();
            string operation = call.Name.LocalName;
            XElement request = call.Elements().FirstOrDefault();
            string company = ErpTables.Company(envelope);
            XElement answer = new XElement(call.Name.Namespace + operation + "Response",
                new XElement(operation + "Response", DataArea(operation, request, company)));
            WriteEnvelope(context, answer);
        }

        internal static void WriteEnvelope(HttpContext context, XElement body)
        {
            context.Response.ContentType = "text/xml; charset=utf-8";
            new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Soap.NamespaceName),
                new XElement(Soap + "Body", body))).Save(context.Response.Output);
        }

        private static XElement DataArea(string operation, XElement request, string company)
        {
            switch (operation)
            {
                case "InsertOtherDetails":
                    return Items(request, item => new XElement("serviceLineNumber", ErpTables.Apply(operation, company, item)));
                case "InsertPartReversalDetails":
                    return Items(request, item => new XElement("reversalLineNo", ErpTables.Apply(operation, company, item)));
                case "UpdateOthersQuantity":
                    return Items(request, item => { ErpTables.Apply(operation, company, item); return item.Elements("LineQuantity").Select(line => new XElement("LineQuantity", line.Element("lineNo"))); });
                case "GetNewPricingInfo":
                case "RetrievePartPricingInfo":
                    // The part's sales price.
                    return Items(request, item => item.Elements("itemPriceInfo").Select(part => new XElement("itemPriceInfo", part.Element("partCode"),
                        new XElement("yourPrice", ErpTables.Price(company, (string)part.Element("partCode"))))));
                case "CreateEditDeleteAddress":
                    return Items(request, item => new object[] { new XElement("addressCode", Keys.Next()), item.Element("address"), item.Element("country"), item.Element("zipCode") });
                case "AddCustomer":
                    return Items(request, item => new object[] { new XElement("newBPNumber", ErpTables.Apply(operation, company, item)), item.Element("companyName"), item.Element("address1") });
                case "quickAddEquipment":
                    return Items(request, item => new XElement("equipDetails", new XElement("unit", ErpTables.Apply(operation, company, item))));
                case "ESTApproveLaborEntry":
                    return Items(request, ApproveLabor);
                case "GetAllOpenServiceOrders":
                    return Items(request, item => ErpTables.UnitOrders(company, item));
                case "FetchAllServiceOrderLines":
                    return Items(request, item => ErpTables.OrderLines(item));
                case "retrieveText":
                    // The segment's text of the type asked for.
                    return Items(request, item => new XElement("textDataStr", new XElement("text", ErpTables.Text(company, item))));
                default:
                    // The lines of an order and the meter readings are written to the ERP's tables.
                    foreach (XElement item in request?.Element("DataArea")?.Elements() ?? Enumerable.Empty<XElement>())
                        ErpTables.Apply(operation, company, item);
                    return null;
            }
        }

        /// <summary>
        /// Approves the listed labour records (seqNo) of the company by the approver; a line whose record
        /// is not an active one of the company answers "Record Not Found", the others "Approved".
        /// </summary>
        private static object ApproveLabor(XElement approval)
        {
            return approval.Elements("ESTLaborEntryApprovalLines").Select(line =>
                new XElement("ESTLaborEntryApprovalLines", new XElement("message", System.Convert.ToInt32(ErpTables.Run(
                    "UPDATE erp_LaborTimeRecord SET IsApproved = 1, ApprovedBy = @p0, ApprovedOn = UTC_TIMESTAMP() " +
                    "WHERE Company = @p1 AND LaborTimeRecordID = @p2 AND IsActive = 1; SELECT ROW_COUNT()",
                    (string)approval.Element("approveBy"), (string)approval.Element("companyID"), (string)line.Element("seqNo"))) == 0
                    ? "Record Not Found" : "Approved")));
        }

        /// <summary>One reply element, under the request's element name, per element of the request's DataArea.</summary>
        private static XElement Items(XElement request, System.Func<XElement, object> content)
        {
            IEnumerable<XElement> items = request?.Element("DataArea")?.Elements() ?? Enumerable.Empty<XElement>();
            return new XElement("DataArea", items.Select(item => new XElement(item.Name, content(item))));
        }
    }
}
