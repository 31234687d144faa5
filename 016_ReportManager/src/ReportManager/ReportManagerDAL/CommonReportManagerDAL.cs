using System;
using System.Data;
using System.Data.SqlClient;
using DataContracts.ReportManager;
using pribeVik.DataLibrary;
using pribeVik.Settings;

namespace ReportManager.ReportManagerDAL
{
    public class CommonReportManagerDAL
    {
        /// <summary>
        /// The ERP renders the proforma invoice of the order's segments fromSegment to toSegment.
        /// Tables[0] holds one GenerateProformaInvoiceResponse row (ServiceOrderNumber, Status,
        /// PDFBytes as Base64 text, ErrorMessage). Any status other than "Success" throws with the
        /// ERP's message.
        /// </summary>
        public byte[] getProformaInvoice(string companyName, string employeeNo, string serviceOrder, string fromSegment, string toSegment, string partsBillableOrEstimates, string laborBillableOrEstimates, string othersBillableOrEstimates)
        {
            GenerateProformaInvoiceResponse objResponse = null;
            try
            {
                SqlParameter[] sqlparams =
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, companyName),
                    new SqlParameter(LocalDBProperties.Param_employeeNo, employeeNo),
                    new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrder),
                    new SqlParameter(LocalDBProperties.Param_FromSegment, fromSegment),
                    new SqlParameter(LocalDBProperties.Param_ToSegment, toSegment),
                    new SqlParameter(LocalDBProperties.Param_PartsBillableOrEstimates, partsBillableOrEstimates),
                    new SqlParameter(LocalDBProperties.Param_LaborBillableOrEstimates, laborBillableOrEstimates),
                    new SqlParameter(LocalDBProperties.Param_OthersBillableOrEstimates, othersBillableOrEstimates)
                };
                DataSet dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_PROFORMA_INVOICE, sqlparams);

                if (dsResult != null && dsResult.Tables != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    DataRow row = dsResult.Tables[0].Rows[0];
                    objResponse = new GenerateProformaInvoiceResponse();
                    objResponse.ServiceOrderNumber = Convert.ToString(row["ServiceOrderNumber"]);
                    objResponse.Status = Convert.ToString(row["Status"]);
                    objResponse.PDFBytes = Convert.ToString(row["PDFBytes"]);
                    objResponse.ErrorMessage = Convert.ToString(row["ErrorMessage"]);
                }
            }
            catch (IndexOutOfRangeException out1)
            {
                if (out1.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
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
