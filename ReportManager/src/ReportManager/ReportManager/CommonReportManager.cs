/*
 * Builds a proforma invoice as a byte array by passing every argument unchanged to
 * CommonReportManagerDAL.getProformaInvoice and returning its result. Around that call it writes
 * start and end trace entries only when logging is enabled and the employee is selected for
 * tracing. On any exception it logs the parameters, message and stack trace, then rethrows.
 */
using System;
using ReportManager.ReportManagerDAL;
using pribeVik.Logging;
namespace ReportManager.ReportManager
{
    public class CommonReportManager
    {
        /// <summary>
        /// Prefixed to method names so log entries read as
        /// "CommonReportManager.getProformaInvoice".
        /// </summary>
        static String className = "CommonReportManager";
        public Byte[] getProformaInvoice(string companyName, string employeeNo, string serviceOrder, string fromSegment, string toSegment,string partsBillableOrEstimates,string laborBillableOrEstimates,string othersBillableOrEstimates)
        {
            #region Declaration
            string strMethodName = className + ".getProformaInvoice";
            string inputParameters = string.Empty;
            Byte[] responseArray = null;
            #endregion

            try
            {
                // Evaluated once and reused, so the start and end entries are either both written
                // or both skipped.
                bool TraceLogon = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

                if (TraceLogon)
                {
                    inputParameters = "Parameters -serviceOrder:" + serviceOrder + ",fromSegmentNo:" + fromSegment.ToString() + ",toSegmentNo:" + toSegment.ToString() + ", companyName:" + companyName + ", employeeNo:" + employeeNo + ", partsBillableOrEstimates:" + partsBillableOrEstimates + ", laborBillableOrEstimates:" + laborBillableOrEstimates + ", othersBillableOrEstimates:" + othersBillableOrEstimates;
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, inputParameters, "", "", "");
                }

                // A new data-layer object is created for each call; no state is kept between
                // invoices.
                CommonReportManagerDAL objRPMgr = new CommonReportManagerDAL();

                responseArray = objRPMgr.getProformaInvoice(companyName, employeeNo, serviceOrder, fromSegment, toSegment, partsBillableOrEstimates, laborBillableOrEstimates, othersBillableOrEstimates);

                if (TraceLogon)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                #region ExceptionHandler
                // Still empty here when tracing was off, so the parameter string is built now and
                // the exception entry always carries the arguments.
                if (inputParameters == string.Empty)
                {
                    inputParameters = "Parameters -serviceOrder:" + serviceOrder + ",fromSegmentNo:" + fromSegment.ToString() + ",toSegmentNo:" + toSegment.ToString() + ", companyName:" + companyName + ", employeeNo:" + employeeNo + ", partsBillableOrEstimates:" + partsBillableOrEstimates + ", laborBillableOrEstimates:" + laborBillableOrEstimates + ", othersBillableOrEstimates:" + othersBillableOrEstimates;
                }
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputParameters, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace, and no value is returned on
                // failure.
                throw;
                #endregion
            }
            return responseArray;
        }//end getProformaInvoice

    }//End class 
}//End namespace
