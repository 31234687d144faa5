using System;
using DataContracts.ReportManager;
using pribeVik.Common.Core;
using pribeVik.IDMManager.Helper;

namespace ReportManager.ReportManagerDAL
{
    public class CommonReportManagerDAL
    {
        /// <summary>
        /// The ERP renders the proforma invoice of the order's segments fromSegment to toSegment:
        /// the request goes to the ERP integrator (its XAPPS interface) and the reply carries the
        /// document as Base64 text. Any status other than "Success" throws with the ERP's message.
        /// </summary>
        public byte[] getProformaInvoice(string companyName, string employeeNo, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates)
        {
            GenerateProformaInvoiceResponse objResponse = null;
            try
            {
                string url = ApplicationParameters.Instance.AppConfigs.ERPIntegratorService + ApplicationParameters.Instance.AppConfigs.XAPPSInterfaceID + "?Company=" + companyName;
                GenerateProformaInvoice request = new GenerateProformaInvoice
                {
                    serviceOrderNumber = serviceOrder,
                    fromSegment = fromSegment,
                    toSegment = toSegment,
                    partsBillableOrEstimates = partsBillableOrEstimates,
                    laborBillableOrEstimates = laborBillableOrEstimates,
                    othersBillableOrEstimates = othersBillableOrEstimates
                };
                string response = new RestClient(url, HttpVerb.POST, RestClient.ToXML(request)).MakeRequest();
                objResponse = (GenerateProformaInvoiceResponse)RestClient.XMLToObject(response, new GenerateProformaInvoiceResponse());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            if (objResponse == null)
            {
                return null;
            }
            if (objResponse.Status != "Success")
            {
                throw new Exception(objResponse.ErrorMessage);
            }
            return Convert.FromBase64String(objResponse.PDFBytes);
        }
    }
}
