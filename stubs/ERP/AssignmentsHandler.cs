// Stand-in for the eScheduler scheduling service (WCF, contract IAssignments over basicHttpBinding),
// a whole host program that is not rebuilt: every segment asked for is assigned (written to the ERP's
// assignments).
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace ERPStandIn
{
    /// <summary>
    /// Answers the SOAP 1.1 message of IAssignments.InsertAssignments(AssignmentRequest request)
    /// with one AssignmentResponse (status Success, the work order and the segment) per segment of
    /// the request; the assignment dates stay out, as the caller takes the time of the call then.
    /// </summary>
    public class AssignmentsHandler : IHttpHandler
    {
        private static readonly XNamespace Contract = "http://tempuri.org/";
        private static readonly XNamespace Data = "http://schemas.datacontract.org/2004/07/eService.eScheduler";

        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            XElement request = Body.Xml(context).Root
                .Element(BusinessInterfaceHandler.Soap + "Body").Element(Contract + "InsertAssignments").Element(Contract + "request");
            string workOrder = (string)request.Element(Data + "WorkOrderNo");
            var segments = request.Element(Data + "Segments")?.Elements().Select(s => s.Value) ?? Enumerable.Empty<string>();
            foreach (string segment in segments)
                ErpTables.Assign((string)request.Element(Data + "CompanyNo") ?? "", workOrder, segment, (string)request.Element(Data + "TechnicianCode") ?? "");
            XElement answer = new XElement(Contract + "InsertAssignmentsResponse",
                new XElement(Contract + "InsertAssignmentsResult", new XAttribute(XNamespace.Xmlns + "a", Data.NamespaceName),
                    segments.Select(segment => new XElement(Data + "AssignmentResponse",
                        new XElement(Data + "AssignmentStatus", "Success"),
                        new XElement(Data + "Segment", segment),
                        new XElement(Data + "WorkOrder", workOrder)))));
            BusinessInterfaceHandler.WriteEnvelope(context, answer);
        }
    }
}
