// Stand-in for the ERP's SOAP business-interface services (ESTServiceOrder, ESTPricing,
// ESTPickNConfirm, AddEditDelete, ESTLaborEntryApproval, EPSAddresses, ManageCustomer,
// GetSetServiceText, TextDetails, ESTOpenServiceOrders, ESTOrderLines, ESTUpdateMeterData,
// QuickAddEquipment, ESTGetTasksSignOffList, EFPServiceHistory), a whole host program that is not
// rebuilt: every call succeeds, with no messages in its InformationArea. A labour approval marks the
// ERP's labour records (erp_LaborTimeRecord) approved.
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
            XElement call = Body.Xml(context).Root.Element(Soap + "Body").Elements().First();
            string operation = call.Name.LocalName;
            XElement request = call.Elements().FirstOrDefault();
            XElement answer = new XElement(call.Name.Namespace + operation + "Response",
                new XElement(operation + "Response", DataArea(operation, request)));
            WriteEnvelope(context, answer);
        }

        internal static void WriteEnvelope(HttpContext context, XElement body)
        {
            context.Response.ContentType = "text/xml; charset=utf-8";
            new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Soap.NamespaceName),
                new XElement(Soap + "Body", body))).Save(context.Response.Output);
        }

        private static XElement DataArea(string operation, XElement request)
        {
            switch (operation)
            {
                case "InsertOtherDetails":
                    return Items(request, item => new XElement("serviceLineNumber", Keys.Next()));
                case "InsertPartReversalDetails":
                    return Items(request, item => new XElement("reversalLineNo", Keys.Next()));
                case "UpdateOthersQuantity":
                    return Items(request, item => item.Elements("LineQuantity").Select(line => new XElement("LineQuantity", line.Element("lineNo"))));
                case "GetNewPricingInfo":
                case "RetrievePartPricingInfo":
                    // No price is known here: yourPrice stays out (0).
                    return Items(request, item => item.Elements("itemPriceInfo").Select(part => new XElement("itemPriceInfo", part.Element("partCode"))));
                case "CreateEditDeleteAddress":
                    return Items(request, item => new object[] { new XElement("addressCode", Keys.Next()), item.Element("address"), item.Element("country"), item.Element("zipCode") });
                case "AddCustomer":
                    return Items(request, item => new object[] { new XElement("newBPNumber", Keys.Next()), item.Element("companyName"), item.Element("address1") });
                case "quickAddEquipment":
                    return Items(request, item => new XElement("equipDetails", new XElement("unit", Keys.Next())));
                case "ESTApproveLaborEntry":
                    return Items(request, ApproveLabor);
                case "retrieveText":
                    // One element per request, holding no text.
                    return Items(request, item => null);
                default:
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
                new XElement("ESTLaborEntryApprovalLines", new XElement("message", ErpTables.Execute(
                    "UPDATE erp_LaborTimeRecord SET IsApproved = 1, ApprovedBy = @by, ApprovedOn = UTC_TIMESTAMP() " +
                    "WHERE Company = @company AND LaborTimeRecordID = @seq AND IsActive = 1",
                    ("@by", (string)approval.Element("approveBy")), ("@company", (string)approval.Element("companyID")), ("@seq", (string)line.Element("seqNo"))) == 0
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
