// Stand-in for the ERP's integrator endpoint (XML over HTTP POST to ERPIntegratorService +
// ESTInterfaceID or XAPPSInterfaceID), a whole host program that is not rebuilt: creates, releases
// and changes succeed, and a proforma invoice comes back as a plain one-page document.
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace ERPStandIn
{
    /// <summary>
    /// Answers the three requests the code posts: ServiceOrderCreationReleaseRequest (create or
    /// release an order or its segments), ChangeServiceOrderRequest (change unit or customer) and
    /// External/ChangeServiceOrderRequest (update segment details), each with status Success and the
    /// keys of the request; an order or segment that the request leaves empty gets a new number.
    /// GenerateProformaInvoice is answered with a PDF that names the order, the segment range and
    /// the billable/estimate choices of the request.
    /// </summary>
    public class ERPIntegratorHandler : IHttpHandler
    {
        private static readonly string[] Requests = { "ServiceOrderCreationReleaseRequest", "ChangeServiceOrderRequest", "External", "GenerateProformaInvoice" };

        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            XElement request = Find(Body.Xml(context).Root);
            if (request == null)
                throw new HttpException(400, "Unknown ERP integrator request");
            context.Response.ContentType = "text/xml; charset=utf-8";
            if (request.Name.LocalName == "ServiceOrderCreationReleaseRequest")
                new XDocument(CreateRelease(request, context.Request.Url.Segments.Last())).Save(context.Response.Output);
            else if (request.Name.LocalName == "GenerateProformaInvoice")
                new XDocument(ProformaInvoice(request)).Save(context.Response.Output);
            else if (request.Name.LocalName == "ChangeServiceOrderRequest")
            {
                ErpTables.ChangeUnit(context.Request.QueryString["Company"] ?? "", request.Element("OrderDetails"));
                BusinessInterfaceHandler.WriteEnvelope(context, ChangeServiceOrder(request));
            }
            else
            {
                ErpTables.ChangeSegmentDetails(context.Request.QueryString["Company"] ?? "", request);
                new XDocument(UpdateSegmentDetails()).Save(context.Response.Output);
            }
        }

        /// <summary>The request element, also when it comes wrapped in another element or as its text.</summary>
        private static XElement Find(XElement root)
        {
            XElement found = root.DescendantsAndSelf().FirstOrDefault(e => Requests.Contains(e.Name.LocalName));
            if (found == null && root.Value.TrimStart().StartsWith("<"))
                found = Find(XElement.Parse(root.Value));
            return found;
        }

        private static XElement CreateRelease(XElement request, string interfaceId)
        {
            XElement header = request.Element("HeaderDetails") ?? new XElement("HeaderDetails");
            XElement segment = header.Element("SegmentDetails") ?? new XElement("SegmentDetails");
            string action = (string)request.Element("Action"), company = (string)request.Element("CompanyNo") ?? "";
            // HeaderAdd and SegmentAdd add the order or the segment to the ERP's tables; a release releases the segments it names.
            string orderNo = action == "HeaderAdd" ? ErpTables.AddOrder(company, header) : NewIfEmpty((string)header.Element("OrderNo"));
            // COMPLETE releases the whole order and names no segment: its answer names line 0, which
            // callers leave out of segment lists. Other requests without a segment create one.
            string segmentNo = (string)request.Element("Action") == "COMPLETE" && string.IsNullOrEmpty((string)segment.Element("SegmentNo"))
                ? "0" : action == "SegmentAdd" ? ErpTables.AddSegment(company, orderNo, segment, interfaceId) : NewIfEmpty((string)segment.Element("SegmentNo"));
            if (action == "SegmentAdd" && (string)header.Element("AssignSegmentFromErp") == "1")
                ErpTables.Assign(company, orderNo, segmentNo, (string)segment.Element("Technician") ?? "");
            if (action == "HeaderRelease" || action == "SegmentRelease")
                ErpTables.Release(company, orderNo, segmentNo);
            return new XElement("ServiceOrderCreationReleaseResponse",
                request.Elements().Where(e => e.Name != "HeaderDetails" && e.Name != "DataLanguage" && e.Name != "SysLanguage"),
                new XElement("HeaderDetails",
                    header.Elements().Where(e => e.Name != "OrderNo" && e.Name != "SegmentDetails" && e.Name != "AssignSegmentFromErp"),
                    new XElement("OrderNo", orderNo),
                    new XElement("Status", "Success"),
                    header.Element("AssignSegmentFromErp")),
                new XElement("SegmentDetails",
                    new XElement("Segment",
                        new XElement("OrderNo", orderNo),
                        new XElement("SegmentNo", segmentNo),
                        segment.Elements().Where(e => e.Name != "SegmentNo" && e.Name != "ModelWithManf" && e.Name != "WorkSiteAddress"),
                        new XElement("Status", "Success"))));
        }

        private static XElement ChangeServiceOrder(XElement request)
        {
            XNamespace integrator = "http://www.infor.com/businessinterface/ERPIntegrator";
            return new XElement(integrator + "getRequestXMLResponse",
                new XElement("getRequestXMLResponse",
                    new XElement("DataArea",
                        new XElement("ChangeServiceOrderResponse",
                            new XElement("OrderDetails",
                                request.Element("OrderDetails")?.Elements(),
                                new XElement("Status", "Success"))))));
        }

        private static XElement UpdateSegmentDetails()
        {
            return new XElement("External",
                new XElement("ChangeServiceOrderResponse",
                    new XElement("SegmentDetails",
                        new XElement("Segment", new XElement("Status", "Success")))));
        }

        private static XElement ProformaInvoice(XElement request)
        {
            string orderNo = (string)request.Element("serviceOrderNumber");
            using (MemoryStream pdf = new MemoryStream())
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, pdf).CloseStream = false;
                document.Open();
                document.Add(new iTextSharp.text.Paragraph("Proforma invoice " + orderNo));
                document.Add(new iTextSharp.text.Paragraph("Segments " + (string)request.Element("fromSegment") + " to " + (string)request.Element("toSegment")));
                document.Add(new iTextSharp.text.Paragraph("Parts: " + (string)request.Element("partsBillableOrEstimates") +
                    ", labour: " + (string)request.Element("laborBillableOrEstimates") + ", others: " + (string)request.Element("othersBillableOrEstimates")));
                document.Close();
                return new XElement("GenerateProformaInvoiceResponse",
                    new XElement("ServiceOrderNumber", orderNo),
                    new XElement("Status", "Success"),
                    new XElement("PDFBytes", Convert.ToBase64String(pdf.ToArray())),
                    new XElement("ErrorMessage", ""));
            }
        }

        private static string NewIfEmpty(string key)
        {
            return string.IsNullOrEmpty(key) ? Keys.Next() : key;
        }
    }
}
