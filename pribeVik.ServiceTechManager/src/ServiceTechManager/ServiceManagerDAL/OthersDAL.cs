/*
 * Reads and edits the "others" lines of a service order. Reads call stored procedures through
 * SqlHelper.ExecuteDataset on the eXtend connection string, and choose the multilingual procedure
 * when the data language is not en_US. A read that fails is logged and then rethrown. Inserts,
 * deletes and updates go through an ESTServiceOrderService client that each call builds, with the
 * company activation, URL and timeout taken from configuration. Every write gathers the ERROR
 * messages from the response's InformationArea and throws them tagged with Source "eXtend". Its
 * own catch turns that exception into the returned string, so service errors reach the caller as
 * text, while other exceptions propagate.
 */
using pribeVik.ServiceTechManager.ServiceOrderService;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace pribeVik.ServiceTechManager.ServiceManagerDAL
{
    /// <summary>
    /// Holds no instance state: each method builds its own SQL parameters or service client for
    /// every call, and the only shared value is the static class name used in log entries.
    /// </summary>
    class OthersDAL
    {
        #region Private Variables

        //variable used for class name which is needed for exception handling.
        private static string className = "OthersDAL";

        #endregion


        /// <summary>
        /// This method is used to call the stored procedure to get others details of a service order 
        /// </summary>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <returns>DataSet</returns>
        /// <exception>throw</exception>
        public DataSet GetOthers(string companyName, string serviceOrder, string segment,string DataLanguage)
        {
            // Used only to identify this method in the log entry written by the catch block.
            string methodName = className + ".GetOthers";
            string strError = string.Empty;
            DataSet ds = null;

            string ProcedureName;
            // A null or empty language falls back to "en_US"; for example null gives en_US and the
            // base procedure, while "de_DE" selects the _ML procedure. The resolved code is also
            // sent as the DLCode parameter, so the procedure always receives a language.
            string strDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;

            if (strDataLanguage == "en_US")
                ProcedureName = DataLibrary.LocalDBProperties.GET_SERVICE_ORDER_OTHERS;
            else
                ProcedureName = DataLibrary.LocalDBProperties.GET_SERVICE_ORDER_OTHERS_ML; 

            try
            {
                // The array size must match the four assignments below; parameter names come from
                // LocalDBProperties and must match the procedure's declared parameters.
                SqlParameter[] param = new SqlParameter[4];
                param[0] = new SqlParameter(DataLibrary.LocalDBProperties.Param_CompanyName, companyName);
                param[1] = new SqlParameter(DataLibrary.LocalDBProperties.Param_ServiceOrder, serviceOrder);
                param[2] = new SqlParameter(DataLibrary.LocalDBProperties.Param_ServiceSegment, segment);
                param[3] = new SqlParameter(DataLibrary.LocalDBProperties.Param_DLCode, strDataLanguage);
                // The connection string is read from the application parameters singleton at call
                // time, so a configuration change is picked up by the next call.
                ds = DataLibrary.SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString, ProcedureName, param);
            }
            catch (Exception error)
            {
                // Builds the parameter text for the log; only the service order and company are
                // recorded, not the segment or language.
                if (strError == string.Empty)
                    strError = "Parameters - serviceOrder:" + serviceOrder.ToString() + Environment.NewLine + "companyName:" + companyName;

                Logging.LogUtility.AddLogDetails("employee", methodName, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, strError, "", error.Message, error.StackTrace);

                // A bare throw keeps the original stack trace, so after logging the caller sees
                // the same exception that ExecuteDataset raised.
                throw;

            }
            return ds;
        }


        /// <summary>
        /// Returns cost components matching the search text for an autosuggest list, limited to
        /// noOfRecords rows, choosing the base or multilingual procedure by data language in the
        /// same way as GetOthers.
        /// </summary>
        public DataSet GetCostComponentAutoSuggest(string strSearchText, int noOfRecords, string companyName, string serviceCenter, string DataLanguage)
        {
            string methodName = className + ".GetCostComponentAutoSuggest";
            string strError = string.Empty;
            DataSet ds = null;

            try
            {
                // Here the language fallback runs inside the try, so nothing it does escapes the
                // logging path.
                string strDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string ProcedureName = strDataLanguage == "en_US" ? DataLibrary.LocalDBProperties.GET_COSTCOMPONENT_FOR_AUTOSUGGEST : DataLibrary.LocalDBProperties.GET_COSTCOMPONENT_FOR_AUTOSUGGEST_ML;

                SqlParameter[] param = new SqlParameter[5];
                param[0] = new SqlParameter(DataLibrary.LocalDBProperties.Param_CompanyName, companyName);
                param[1] = new SqlParameter(DataLibrary.LocalDBProperties.Param_SearchText, strSearchText);
                // The row limit is passed as an int parameter; the procedure decides how it is
                // applied.
                param[2] = new SqlParameter(DataLibrary.LocalDBProperties.Param_NoOfRecords, noOfRecords);
                param[3] = new SqlParameter(DataLibrary.LocalDBProperties.Param_ServiceCenter, serviceCenter);
                param[4] = new SqlParameter(DataLibrary.LocalDBProperties.Param_DLCode, strDataLanguage);

                ds = DataLibrary.SqlHelper.ExecuteDataset(Common.Core.ApplicationParameters.Instance.eXtendConnectionString, ProcedureName, param);
            }
            catch (Exception error)
            {
                // The log text includes the search text, record count and company; the service
                // center and language are not recorded.
                if (strError == string.Empty)
                    strError = "Parameters - strSearchText:" + strSearchText.ToString() + Environment.NewLine + "noOfRecords:" + noOfRecords.ToString() + Environment.NewLine + "companyName:" + companyName;

                Logging.LogUtility.AddLogDetails("employee", methodName, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, strError, "", error.Message, error.StackTrace);

                throw;

            }
            return ds;

        }



        /// <summary>
        /// This method is used to call the BDE web service  to insert others details of a service order
        /// </summary>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="costcomp"></param>
        /// <param name="estimatemiles"></param>
        /// <param name="actualmiles"></param>
        /// <returns>string</returns>
        /// <exception>throw</exception>
        public string SaveOtherLines(string companyName, string serviceOrder, string segment, string costcomp, decimal estimatemiles, decimal actualmiles, string EmployeeId)
        {
            // Ends up holding either the new service line number returned by the service or the
            // error text built from its messages.
            string result = string.Empty;

            ESTServiceOrderService qry = new ESTServiceOrderService();
            ActivationType activation = new ActivationType();
            // The company name must parse as an Int32; a non-numeric value throws a
            // FormatException here, before the try, so it propagates without being turned into a
            // result string.
            activation.company = Convert.ToInt32(companyName);
            // The Specified flag must be set so the serializer emits the company value in the
            // request.
            activation.companySpecified = true;
            qry.Activation = activation;
            qry.Url = Common.Core.ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            qry.Timeout = DataLibrary.Constants.BDETimeout;

            // A single-element array, so each call inserts exactly one others line.
            InsertOtherDetailsRequestTypeESTServiceOrder[] oOtherDetails = new InsertOtherDetailsRequestTypeESTServiceOrder[1];
            InsertOtherDetailsRequestType oRequestType = new InsertOtherDetailsRequestType();
            // This instance is replaced by the response of the service call below.
            InsertOtherDetailsResponseType oResponse = new InsertOtherDetailsResponseType();

            try
            {
                oOtherDetails[0] = new InsertOtherDetailsRequestTypeESTServiceOrder();
                oOtherDetails[0].serviceOrderNo = serviceOrder;
                oOtherDetails[0].serviceSegmentNo = segment;
                oOtherDetails[0].serviceCostComponent = costcomp;
                oOtherDetails[0].serviceOtherActualQuantity = actualmiles;
                oOtherDetails[0].serviceOtherEstimatedQuantity = estimatemiles;

                // The employee code is sent only when the configured value is non-null and
                // converts to true; a value that cannot convert to bool throws inside the try and
                // is rethrown, because its Source is not "eXtend".
                if (Common.Core.ApplicationParameters.Instance.AppConfigs.SendEmpCodeForOthersBDE != null 
                    && Convert.ToBoolean(Common.Core.ApplicationParameters.Instance.AppConfigs.SendEmpCodeForOthersBDE))
                    oOtherDetails[0].employeeCode = EmployeeId;

                oRequestType.DataArea = oOtherDetails;
                oResponse = qry.InsertOtherDetails(oRequestType);

                if (oResponse != null && (oResponse.DataArea != null && oResponse.DataArea.Count() > 0))
                {
                    // Takes the line number from the first DataArea entry only.
                    result = oResponse.DataArea[0].serviceLineNumber;
                }
                // Error messages are examined only when no positive line number came back; for
                // example, a response with line number "12" is returned as "12" even if
                // InformationArea holds errors. A non-numeric line number makes Convert.ToInt32
                // throw, and that exception is rethrown.
                if ((string.IsNullOrEmpty(result) || Convert.ToInt32(result) <= 0) && oResponse != null
                    && (oResponse.InformationArea != null && oResponse.InformationArea.Count() > 0))
                {
                    foreach (InformationMessage msg in oResponse.InformationArea)
                    {
                        if (msg.messageType == InformationMessageMessageType.ERROR)
                            result = result + msg.messageText + Environment.NewLine;
                    }
                    // Tagging the exception with Source "eXtend" lets the catch below tell
                    // service-reported errors apart from transport or conversion failures.
                    if (!result.Equals(string.Empty))
                        throw new Exception(result) { Source = "eXtend" };
                }
            }
            catch (Exception error)
            {

                result = error.Message;

                // Only exceptions not tagged "eXtend" are rethrown; service errors come back as
                // the return value, so callers must tell a line number apart from error text.
                if (error.Source != "eXtend")
                {
                    throw;
                }
            }
            return result;
        }


        /// <summary>
        /// This method is used to call the BDE web service  to delete others details of a service order
        /// </summary>
        /// <param name="lineno"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <returns>string</returns>
        /// <exception>throw</exception>
        public string DeleteOtherLines(string companyName, string serviceOrder, string segment, string lineno)
        {
            // Stays empty on success, because the delete response's DataArea is never read.
            string result = string.Empty;


            ESTServiceOrderService qry = new ESTServiceOrderService();
            ActivationType activation = new ActivationType();
            activation.company = Convert.ToInt32(companyName);
            activation.companySpecified = true;
            qry.Activation = activation;
            qry.Url = Common.Core.ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            qry.Timeout = DataLibrary.Constants.BDETimeout;

            DeleteOthersLinesRequestTypeESTServiceOrder[] oOtherDetails = new DeleteOthersLinesRequestTypeESTServiceOrder[1];
            DeleteOthersLinesRequestType oRequestType = new DeleteOthersLinesRequestType();
            DeleteOthersLinesResponseType oResponse = new DeleteOthersLinesResponseType();
            // One line-quantity entry carrying only the line number identifies the line to delete.
            DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity[] oLineQty = new DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity[1];
            DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity oLine = new DeleteOthersLinesRequestTypeESTServiceOrderLineQuantity();

            try
            {
                oOtherDetails[0] = new DeleteOthersLinesRequestTypeESTServiceOrder();
                oOtherDetails[0].serviceOrderNo = serviceOrder;
                oOtherDetails[0].serviceSegmentNo = segment;
                oLine.lineNo = lineno;
                oLineQty[0] = oLine;
                oOtherDetails[0].LineQuantity = oLineQty;
                oRequestType.DataArea = oOtherDetails;
                oResponse = qry.DeleteOthersLines(oRequestType);

                // Only the InformationArea is inspected; a response with no ERROR messages counts
                // as success.
                if (oResponse != null
                    && (oResponse.InformationArea != null && oResponse.InformationArea.Count() > 0))
                {
                    foreach (InformationMessage msg in oResponse.InformationArea)
                    {
                        if (msg.messageType == InformationMessageMessageType.ERROR)
                            result = result + msg.messageText + Environment.NewLine;
                    }
                    if (!result.Equals(string.Empty))
                        throw new Exception(result) { Source = "eXtend" };
                }
            }
            catch (Exception error)
            {

                result = error.Message;

                if (error.Source != "eXtend")
                {
                    // Any exception not tagged "eXtend" is replaced by a new exception with the
                    // fixed message "GenericBDEError", so callers never see the original message
                    // or stack trace.
                    throw new Exception("GenericBDEError");
                }
            }
            // Returns an empty string on success or the collected service error text.
            return result;
        }


        /// <summary>
        /// This method is used to call the BDE web service  to update others details of a service order
        /// </summary>
        /// <param name="companyName">companyName</param>
        /// <param name="serviceOrder">serviceOrder</param>
        /// <param name="segment">serviceSegment</param>
        /// <param name="miles">miles</param>
        /// <param name="otherlineno">otherlineno</param>
        /// <returns>string</returns>
        /// <exception>throw</exception>
        public string UpdateOtherLines(string companyName, string serviceOrder, string segment, decimal miles, int otherlineno)
        {
            // Holds the line number echoed back by the service, or error text.
            string result = string.Empty;

            ESTServiceOrderService qry = new ESTServiceOrderService();
            ActivationType activation = new ActivationType();
            activation.company = Convert.ToInt32(companyName);
            activation.companySpecified = true;
            qry.Activation = activation;
            qry.Url = Common.Core.ApplicationParameters.Instance.AppConfigs.BDEServiceOrderService;
            qry.Timeout = DataLibrary.Constants.BDETimeout;

            UpdateOthersQuantityRequestTypeESTServiceOrder[] oOtherDetails = new UpdateOthersQuantityRequestTypeESTServiceOrder[1];
            UpdateOthersQuantityRequestType oRequestType = new UpdateOthersQuantityRequestType();
            UpdateOthersQuantityResponseType oResponse = new UpdateOthersQuantityResponseType();
            UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity[] oLineQty = new UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity[1];
            UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity oLine = new UpdateOthersQuantityRequestTypeESTServiceOrderLineQuantity();

            try
            {
                oOtherDetails[0] = new UpdateOthersQuantityRequestTypeESTServiceOrder();
                oOtherDetails[0].serviceOrderNo = serviceOrder;
                oOtherDetails[0].serviceSegmentNo = segment;
                // The int line number is sent as a string because the request field is a string.
                oLine.lineNo = otherlineno.ToString();
                // The miles value is sent as the line's new quantity.
                oLine.quantity = miles;
                oLineQty[0] = oLine;
                oOtherDetails[0].LineQuantity = oLineQty;
                oRequestType.DataArea = oOtherDetails;
                oResponse = qry.UpdateOthersQuantity(oRequestType);


                // Checks both DataArea and its LineQuantity array before indexing, since either
                // may be null or empty.
                if (oResponse != null && (oResponse.DataArea != null && oResponse.DataArea.Count() > 0)
                    && oResponse.DataArea[0].LineQuantity != null && oResponse.DataArea[0].LineQuantity.Length > 0)
                {
                    result = oResponse.DataArea[0].LineQuantity[0].lineNo;
                }

                // Unlike SaveOtherLines, errors are examined whether or not a line number came
                // back, and any ERROR message makes the whole accumulated result the thrown
                // message.
                if (oResponse != null && (oResponse.InformationArea != null && oResponse.InformationArea.Count() > 0))
                {
                    foreach (InformationMessage msg in oResponse.InformationArea)
                    {
                        if (msg.messageType == InformationMessageMessageType.ERROR)
                            result = result + msg.messageText + Environment.NewLine;
                    }
                    if (!result.Equals(string.Empty))
                        throw new Exception(result) { Source = "eXtend" };
                }
            }
            catch (Exception error)
            {
                result = error.Message;

                // Non-service exceptions are rethrown with their stack trace intact; service
                // errors fall through to be returned as text.
                if (error.Source != "eXtend")
                {
                    throw;
                }

            }
            // Returns the echoed line number, the service error text, or an empty string if the
            // response carried neither.
            return result;
        }
    }


}
