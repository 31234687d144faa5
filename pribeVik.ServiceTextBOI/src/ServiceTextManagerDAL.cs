/*
 * Reads and writes service-order segment texts and per-user text settings in one of two ways:
 * through stored procedures on two SQL Server connections (eXtend and the local pribeVik one), or
 * through two BDE SOAP service proxies. Each database or service method has the same shape. It
 * decides whether trace logging is on for the employee and logs a start entry with its parameters.
 * It then makes one database or service call, logs an end entry, and on failure logs the exception
 * with the parameters and rethrows. The BDE read path fills a ServiceTextEntity held in an
 * instance field, so reads on one instance add to the same object. The BDE write path splits text
 * into request elements through getTextArray before sending.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Logging;
using pribeVik.ServiceTextBOI.SegmentText;
using pribeVik.ServiceTextBOI.TextDetails;
using pribeVik.ServiceText.DataContracts;
using pribeVik.Settings;
using pribeVik.DataLibrary;
using System.ServiceModel;


namespace pribeVik.ServiceTextBOI
{
    /// <summary>
    /// CLASS: ServiceTextManagerDAL
    /// 
    /// PURPOSE:
    /// This class is responsible for any processing and calls necessary for accessing the DB.
    /// The business logic layer does not have to know the database structure and relationships. 
    /// 
    /// </summary>
    /// 
    public class ServiceTextManagerDAL
    {
        /// <summary>
        /// Set as the Source of the exceptions built from BDE information messages, so those can be
        /// told apart from other failures.
        /// </summary>
        private const string BDE_SOURCE = "eXtend";
        /// <summary>
        /// Message of the exception that GetMiscellaneousDetailsFromBDE throws in place of any
        /// failure; getTextFromNumber throws the same text as a literal for communication failures.
        /// </summary>
        private const string ERR_GENERIC_BDE_ERROR = "GenericBDEError";

        /// <summary>
        /// Shared by all calls on one instance. Each GetMiscellaneousDetailsFromBDE call sets at
        /// most one text property and returns this same object, so reading types 1 to 5 in turn
        /// yields one entity that holds all five texts. A fresh entity needs a new
        /// ServiceTextEntityDAL instance; otherwise texts from earlier reads remain.
        /// </summary>
        private ServiceTextEntity SegmentData = new ServiceTextEntity();

        /// <summary>
        /// Prefix for the method names written to the log, giving entries such as
        /// "ServiceTextManagerDAL.GetSegmentTexts".
        /// </summary>
        private static string className = "ServiceTextManagerDAL";

        /// <summary>
        /// Retrieves the segment texts.
        /// </summary>
        /// <param name="company">The company.</param>
        /// <param name="serviceOrder">The service order number.</param>
        /// <param name="SOSegment">The service order segment number.</param>
        /// <param name="txtType">The text type.</param>
        /// <param name="employeeNo">Employee Id.</param>
        /// <returns></returns>
        /// 
        public DataSet GetSegmentTexts(string company, string serviceOrder, string SOSegment, string txtType, string employeeNo)
        {
            // The name comes from reflection, so log entries follow the method if it is renamed.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;
            DataSet retDataSet = null;

            try
            {
                // Computed inside the try, so a failure while checking the trace setting still
                // reaches the exception log below. Tracing needs both the global EnableLog switch
                // and a true result from GetEmpForTraceLog for this employee.
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (LogEnabled)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - Company:" + company + Environment.NewLine +
                     "ServiceOrder:" + serviceOrder + "-" + SOSegment + Environment.NewLine +
                     "Type:" + txtType + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_CompanyName , company),
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrder),                            
                            new SqlParameter(LocalDBProperties.Param_SOSegment, SOSegment),
                            new SqlParameter(LocalDBProperties.Param_txtType, txtType)
                        };

                // This reads the ERP database through the eXtend connection; the local
                // counterparts use the pribeVik connection.
                retDataSet = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_SEGMENT_TEXTS_EXTEND, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                // strTemp is still empty here when tracing was off or the failure came before the
                // start log, so the parameters are formatted now and the exception entry always
                // carries them. Example: company "10", order "500", segment "3", type "C" gives
                // the lines "Parameters - Company:10", "ServiceOrder:500-3" and "Type:C".
                if (strTemp == string.Empty)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - Company:" + company + Environment.NewLine +
                     "ServiceOrder:" + serviceOrder + "-" + SOSegment + Environment.NewLine +
                     "Type:" + txtType + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception type and stack trace for the caller;
                // only the log entry is added.
                throw;
            }

            // The data set is returned as SqlHelper.ExecuteDataset produced it, with no check of
            // its tables or rows.
            return retDataSet;
        }
        /// <summary>
        /// This call will update the segment texts
        /// </summary>
        /// <param name="SONumber">Service order number</param>
        /// <param name="SOSNumber">Service order segment number</param>
        /// <param name="employeeNo">The employee no editing the record</param>
        /// <returns></returns>
        public int SetSegmentTexts(string company, string SONumber, string SOSNumber, string complaintText, string causeText,
            string correctionText, string coverageText, string generalText, string employeeNo, string logOn, string opwd, string txtg)
        {
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;

            int retVal = 0;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                // Only company and order/segment are logged; the five texts, the logon and opwd
                // are never written to the log.
                if (LogEnabled)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - Company:" + company + Environment.NewLine +
                     "ServiceOrder:" + SONumber + "-" + SOSNumber + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                // Twelve values go to SET_SEGMENT_TEXTS on the eXtend connection. Unlike
                // SetSegmentTextsLocal, this call also carries the general text.
                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                            new SqlParameter(LocalDBProperties.Param_SONumber, SONumber),
                            new SqlParameter(LocalDBProperties.Param_SOSegment, SOSNumber),
                            new SqlParameter(LocalDBProperties.Param_ComplaintText, complaintText),
                            new SqlParameter(LocalDBProperties.Param_CauseText, causeText),
                            new SqlParameter(LocalDBProperties.Param_CorrectionText, correctionText),
                            new SqlParameter(LocalDBProperties.Param_CoverageText, coverageText),
                            new SqlParameter(LocalDBProperties.Param_GeneralText, generalText),
                            new SqlParameter(LocalDBProperties.Param_Employee, employeeNo),
                            new SqlParameter(LocalDBProperties.Param_LogOn, logOn),
                            new SqlParameter(LocalDBProperties.Param_opwd, opwd),
                            new SqlParameter(LocalDBProperties.Param_txtg, txtg)
                        };

                // retVal is whatever SqlHelper.ExecuteNonQuery reports for the procedure and is
                // passed back unchanged.
                retVal = SqlHelper.ExecuteNonQuery(ServiceSettings.eXtendConnectionString, LocalDBProperties.SET_SEGMENT_TEXTS, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                // Same fallback as in GetSegmentTexts: the parameters are rebuilt for the
                // exception entry when no start entry was written.
                if (strTemp == string.Empty)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - Company:" + company + Environment.NewLine +
                     "ServiceOrder:" + SONumber + "-" + SOSNumber + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Reached only on success; a failure leaves through the rethrow above.
            return retVal;
        }

        /// <summary>
        /// This call will update the segment texts in local DB
        /// </summary>
        /// <returns></returns>
        public int SetSegmentTextsLocal(string company, string SONumber, string SOSNumber, string complaintText, string causeText,
            string correctionText, string coverageText, string employeeNo, string logOn, string opwd, string txtg)
        {
            // Mirror of SetSegmentTexts that targets the local database instead of eXtend.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;

            int retVal = 0;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (LogEnabled)
                {

                    //Form the parameter values as text
                    strTemp = "Parameters - Company:" + company + Environment.NewLine +
                     "ServiceOrder:" + SONumber + "-" + SOSNumber + Environment.NewLine;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                // Same values as SetSegmentTexts minus the general text, eleven in all. They go to
                // SAVE_SEGMENT_TEXTS on the pribeVik connection.
                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                            new SqlParameter(LocalDBProperties.Param_SONumber, SONumber),
                            new SqlParameter(LocalDBProperties.Param_SOSegment, SOSNumber),
                            new SqlParameter(LocalDBProperties.Param_ComplaintText, complaintText),
                            new SqlParameter(LocalDBProperties.Param_CauseText, causeText),
                            new SqlParameter(LocalDBProperties.Param_CorrectionText, correctionText),
                            new SqlParameter(LocalDBProperties.Param_CoverageText, coverageText),
                            new SqlParameter(LocalDBProperties.Param_Employee, employeeNo),
                            new SqlParameter(LocalDBProperties.Param_LogOn, logOn),
                            new SqlParameter(LocalDBProperties.Param_opwd, opwd),
                            new SqlParameter(LocalDBProperties.Param_txtg, txtg)
                        };

                // The local write uses a different procedure name from the eXtend write, so the
                // two databases do not need matching procedures.
                retVal = SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SAVE_SEGMENT_TEXTS, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                if (strTemp == string.Empty)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - Company:" + company + Environment.NewLine +
                     "ServiceOrder:" + SONumber + "-" + SOSNumber + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Reads the text settings for one user from the eXtend database.
        /// </summary>
        public DataSet GetConfigForText(string user)
        {
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;
            DataSet retDataSet = null;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user);

                if (LogEnabled)
                {
                    // The log text is the user id alone.
                    strTemp = user;
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_User, user)
                        };

                // Runs GET_CONFIG_FOR_SEGMENT_TEXT on eXtend. GetLocalConfigForText runs the same
                // procedure name on the pribeVik connection, so both databases must define it with
                // the same user parameter.
                retDataSet = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_CONFIG_FOR_SEGMENT_TEXT, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                if (strTemp == string.Empty)
                {
                    strTemp = user;
                }

                LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return retDataSet;
        }

        /// <summary>
        /// Local counterpart of GetConfigForText; it differs only in the connection string.
        /// </summary>
        public DataSet GetLocalConfigForText(string user)
        {
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;
            DataSet retDataSet = null;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user);

                if (LogEnabled)
                {
                    strTemp = user;
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_User, user)
                        };

                // Same procedure and parameter as GetConfigForText, on the pribeVik connection.
                retDataSet = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_CONFIG_FOR_SEGMENT_TEXT, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                if (strTemp == string.Empty)
                {
                    strTemp = user;
                }
                LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return retDataSet;
        }

        /// <summary>
        /// Saves a user's opwd and txtg settings to the local database. It returns nothing, so a
        /// failure shows only as the rethrown exception.
        /// </summary>
        public void SaveConfigForText(string user, string opwd, string txtg)
        {
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user);

                if (LogEnabled)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - User:" + user + Environment.NewLine +
                     "opwd:****" + Environment.NewLine +
                     "txtg:" + txtg;

                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_User, user),
                            new SqlParameter(LocalDBProperties.Param_opwd, opwd),
                            new SqlParameter(LocalDBProperties.Param_txtg, txtg)
                        };

                // Only the pribeVik database is written, and the count returned by ExecuteNonQuery
                // is discarded.
                SqlHelper.ExecuteNonQuery(ServiceSettings.pribeVikConnectionString, LocalDBProperties.SAVE_CONFIG_FOR_TEXT, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                if (strTemp == string.Empty)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters - User:" + user + Environment.NewLine +
                     "opwd:****" + Environment.NewLine +
                     "txtg:" + txtg;
                }
                LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Reads the segment texts held in the local database for one service order segment.
        /// </summary>
        public DataSet GetUnprocessedLocalSegmentTexts(string company, string serviceOrder, string SOSegment, string employeeNo)
        {
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;
            DataSet retDataSet = null;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (LogEnabled)
                {
                    // Order and segment are joined with "_" here, not with "-" as in
                    // GetSegmentTexts; order "500" and segment "3" log as "ServiceOrder:500_3".
                    strTemp = "Parameters -Company:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder + "_" + SOSegment;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                SqlParameter[] parameters = new SqlParameter[]
                        {
                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrder),
                            new SqlParameter(LocalDBProperties.Param_SOSegment, SOSegment)
                        };

                // Unlike GetSegmentTexts, no text type is passed; GET_SEGMENT_TEXTS runs on the
                // pribeVik connection.
                retDataSet = SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GET_SEGMENT_TEXTS, parameters);

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                if (strTemp == string.Empty)
                {
                    strTemp = "Parameters -Company:" + company + Environment.NewLine + "ServiceOrder:" + serviceOrder + "_" + SOSegment;
                }

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return retDataSet;
        }

        /// <summary>
        /// Retrives the details from BDE about Miscellaneous Details.
        /// </summary>
        /// <param name="Company">Company to which the transaction belongs</param>
        /// <param name="ServiceorderNo">Service order number</param>
        /// <param name="segmentNo">Segment  number</param>
        /// <param name="Language">Language</param>
        /// <param name="SegmentDetails">Segment Details</param>
        /// <param name="employeeNo">EmployeeNo</param>
        /// <returns>The segment texts</returns>
        public ServiceTextEntity GetMiscellaneousDetailsFromBDE(string Company, string ServiceorderNo, string segmentNo, string Language, int SegmentDetails, string employeeNo)
        {
            // Reads one segment text type from the BDE text service and stores it in the shared
            // SegmentData entity.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;

            // Collects the texts of INFO messages returned by the service; a non-empty value after
            // the loop turns a successful call into an exception.
            string error = "";

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (LogEnabled)
                {
                    strTemp = "Parameters -Company:" + Company + Environment.NewLine + "ServiceOrder:" + ServiceorderNo + "_" + segmentNo + Environment.NewLine + "SegmentDetails:" + SegmentDetails;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                // A new proxy is built on every call, so its URL and activation always reflect the
                // current Company and settings.
                GetSetServiceTextService getservicetextservice = new GetSetServiceTextService();
                pribeVik.ServiceTextBOI.SegmentText.ActivationType Activation = new pribeVik.ServiceTextBOI.SegmentText.ActivationType();
                // Convert.ToInt32 throws FormatException for a non-numeric company. That happens
                // inside the try, so it also ends as the generic BDE error below.
                Activation.company = Convert.ToInt32(Company);
                Activation.companySpecified = true;
                getservicetextservice.Activation = Activation;

                // The URL is chosen per company. Company "12" uses the AppSettings key
                // "SegmentTextDetailsService_12" when it exists and otherwise the shared
                // "SegmentTextDetailsService" key; if neither exists, Url is null.
                if (ConfigurationManager.AppSettings["SegmentTextDetailsService_" + Company] != null)
                    getservicetextservice.Url = ConfigurationManager.AppSettings["SegmentTextDetailsService_" + Company];
                else
                    getservicetextservice.Url = ConfigurationManager.AppSettings["SegmentTextDetailsService"];

                // The same BDE timeout applies to every service call in this class.
                getservicetextservice.Timeout = Constants.BDETimeout; 

                // The request holds exactly one element, built from the order, segment, language
                // and text type.
                retrieveTextRequestType retrieverequesttype = new retrieveTextRequestType();
                retrieveTextRequestTypeGetSetServiceText[] RetrieveRequestDetails = new retrieveTextRequestTypeGetSetServiceText[1];
                retrieveTextRequestTypeGetSetServiceText RetrieveRequestDataStr = new retrieveTextRequestTypeGetSetServiceText();
                RetrieveRequestDataStr.ordNo = ServiceorderNo;
                RetrieveRequestDataStr.segNo = segmentNo;
                RetrieveRequestDataStr.language = Language.ToString();
                // Setting servTextSpecified to true makes the XML serializer include servText;
                // with false the value would be left out of the request.
                RetrieveRequestDataStr.servText = Convert.ToInt64(SegmentDetails);
                RetrieveRequestDataStr.servTextSpecified = true;
                RetrieveRequestDetails[0] = RetrieveRequestDataStr;
                retrieverequesttype.DataArea = RetrieveRequestDetails;

                retrieveTextResponseType obj_retrieveCCCCDataResponse = getservicetextservice.retrieveText(retrieverequesttype);

                // Only the first element of DataArea is read. A null or empty DataArea throws on
                // the next line, and the catch turns that into the generic error.
                retrieveTextResponseTypeGetSetServiceText[] ObjectResponseCCCCDatas = obj_retrieveCCCCDataResponse.DataArea;

                // The entity is updated only when the first response element has a first text
                // entry that is present and non-empty. Otherwise it keeps whatever it held from
                // earlier calls, or the defaults of a new ServiceTextEntity.
                if ((ObjectResponseCCCCDatas[0].textDataStr != null) && (ObjectResponseCCCCDatas[0].textDataStr.Length > 0) &&
                    (ObjectResponseCCCCDatas[0].textDataStr[0].text != null) && (ObjectResponseCCCCDatas[0].textDataStr[0].text != string.Empty))
                {
                    // Mapping: 1 is cause, 2 complaint, 3 correction, 4 coverage and 5 general;
                    // any other number leaves the entity as it is. SaveMiscellaneousDetailsToBDE
                    // uses the same numbering.
                    switch (SegmentDetails)
                    {
                        case 1:
                            SegmentData.CauseText = getTextFromArray(ObjectResponseCCCCDatas[0]);
                            break;
                        case 2:
                            SegmentData.ComplaintText = getTextFromArray(ObjectResponseCCCCDatas[0]);
                            break;
                        case 3:
                            SegmentData.CorrectionText = getTextFromArray(ObjectResponseCCCCDatas[0]);
                            break;
                        case 4:
                            SegmentData.CoverageText = getTextFromArray(ObjectResponseCCCCDatas[0]);
                            break;
                        case 5:
                            SegmentData.GeneralText = getTextFromArray(ObjectResponseCCCCDatas[0]);
                            break;
                    }
                }

                // Only messages whose type text equals MsgType.INFO's are collected, each followed
                // by a newline; other message types are ignored. Two INFO messages "A" and "B"
                // give "A", newline, "B", newline, and cause the throw below.
                if (obj_retrieveCCCCDataResponse.InformationArea != null && obj_retrieveCCCCDataResponse.InformationArea.Length > 0)
                {
                    foreach (pribeVik.ServiceTextBOI.SegmentText.InformationMessage obj in obj_retrieveCCCCDataResponse.InformationArea)
                    {
                        if (obj.messageType.ToString() == MsgType.INFO.ToString())
                        {
                            error += obj.messageText + Environment.NewLine;
                        }
                    }
                    // This throw comes after SegmentData may already have been updated, so the
                    // field can keep the new text even though the caller gets an exception.
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = BDE_SOURCE };
                }

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the INFO-message exception marked with BDE_SOURCE, is
                // logged with its own message and stack trace. It is then replaced by a new
                // exception whose message is only ERR_GENERIC_BDE_ERROR. The caller therefore
                // loses the original message, type, Source and stack trace; only the log keeps
                // them.
                string strCatchError = string.Empty;

                if (strTemp == string.Empty)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters -Company:" + Company + Environment.NewLine + "ServiceOrder:" 
                        + ServiceorderNo + "_" + segmentNo + Environment.NewLine + "SegmentDetails:" + SegmentDetails;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);

                strCatchError = ERR_GENERIC_BDE_ERROR;

                throw new Exception(strCatchError);
            }

            // Returns the shared field itself, so the caller and later calls on this instance work
            // on the same object.
            return SegmentData;
        }

        /// <summary>
        /// Joins the text entries of one response element in order, trims trailing whitespace from
        /// each and adds no separator. For example, "Engine " and "noise  " give "Enginenoise". A
        /// null text in any entry throws, because the caller checks only the first entry.
        /// </summary>
        public string getTextFromArray(retrieveTextResponseTypeGetSetServiceText ObjectResponseCCCCDatas)
        {
            string strGetText = string.Empty;

            foreach (retrieveTextResponseTypeGetSetServiceTextTextDataStr obj_data in ObjectResponseCCCCDatas.textDataStr)
            {
                strGetText += obj_data.text.TrimEnd();
            }

            return strGetText;
        }

        /// <summary>
        /// Creates the text data for sending to BDE.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="ObjectCCCCRequestDataStr">Request String</param>
        /// <returns>Request String</returns>
        public insertTextRequestTypeGetSetServiceTextTextDataStr[] getTextArray(string text, insertTextRequestTypeGetSetServiceTextTextDataStr[] ObjectCCCCRequestDataStr)
        {
            // When TextInSingleBDEArrayElement is "true", the whole text goes into one element
            // without splitting, and a null text is passed on as null. A missing key or "false"
            // selects splitting. A value that is not a boolean makes Convert.ToBoolean throw
            // FormatException.
            if (ConfigurationManager.AppSettings["TextInSingleBDEArrayElement"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["TextInSingleBDEArrayElement"]))
            {
                ObjectCCCCRequestDataStr = new insertTextRequestTypeGetSetServiceTextTextDataStr[1];
                ObjectCCCCRequestDataStr[0] = new insertTextRequestTypeGetSetServiceTextTextDataStr();
                ObjectCCCCRequestDataStr[0].text = text;
            }
            else
            {
                // Each element holds at most 999 characters.
                int i = 999;
                // text.Length / i is integer division, so the count is already floored before
                // Math.Ceiling. At index == count, 999 * (count + 1) always exceeds the length, so
                // the loop always ends through its break. A null text throws
                // NullReferenceException here.
                int arrayDimensionCountLineOne = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(text.Length / i)));

                List<string> lstCauseText = new List<string>();

                // Trace: with 2500 characters the count is 2. Indexes 0 and 1 take 999 characters
                // each, and index 2 takes the last 502 and breaks, giving three elements. With
                // exactly 1998 characters, index 1 meets 1998 <= 1998 and takes the second 999,
                // giving two elements. An empty text gives one element that holds "".
                for (int index = 0; index <= arrayDimensionCountLineOne; index++)
                {
                    if (text.Length <= (i * index) + i)
                    {
                        lstCauseText.Add(text.Substring((index * i), (text.Length - (index * i))));
                        break;
                    }
                    else
                    {
                        lstCauseText.Add(text.Substring((index * i), i));
                    }
                }

                // The array is sized to the number of chunks and filled in their order, so the
                // service receives the pieces in text order.
                ObjectCCCCRequestDataStr = new insertTextRequestTypeGetSetServiceTextTextDataStr[lstCauseText.Count];
                int j = 0;

                foreach (string oneLine in lstCauseText)
                {
                    ObjectCCCCRequestDataStr[j] = new insertTextRequestTypeGetSetServiceTextTextDataStr();
                    ObjectCCCCRequestDataStr[j].text = oneLine;
                    j++;
                }
            }

            return ObjectCCCCRequestDataStr;
        }


        /// <summary>
        /// Saves the details to BDE.
        /// </summary>
        /// <param name="Company">Company to which this transaction belongs</param>
        /// <param name="ServiceorderNo">Service order no.</param>
        /// <param name="segmentNo">Segment no.</param>
        /// <param name="Language">language</param>
        /// <param name="SegmentText">Details to be entered</param>
        /// <param name="i">int value.</param>
        /// <param name="EmployeeNo">Employee Id</param>
        /// <returns></returns>
        public string SaveMiscellaneousDetailsToBDE(string Company, string ServiceorderNo, string segmentNo, string Language, ServiceTextEntity SegmentText, int i, string EmployeeNo)
        {
            // Sends one segment text type to the BDE text service and returns the first text the
            // service echoes back.
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string strTemp = string.Empty;

            string error = "";

            // Stays null when the response carries no text data.
            string message = null;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);

                if (LogEnabled)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters -Company:" + Company + Environment.NewLine + "ServiceOrder:" + ServiceorderNo + "_" + segmentNo + Environment.NewLine + "Language:" + Language;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, strTemp, string.Empty, string.Empty, string.Empty);
                }

                GetSetServiceTextService getservicetextservice = new GetSetServiceTextService();

                pribeVik.ServiceTextBOI.SegmentText.ActivationType Activation = new pribeVik.ServiceTextBOI.SegmentText.ActivationType();
                // As in the read path, a non-numeric company throws here and is logged and
                // rethrown by the catch.
                Activation.company = Convert.ToInt32(Company);
                Activation.companySpecified = true;
                getservicetextservice.Activation = Activation;

                // Same per-company URL rule as GetMiscellaneousDetailsFromBDE, using the same
                // AppSettings keys.
                if (ConfigurationManager.AppSettings["SegmentTextDetailsService_" + Company] != null)
                    getservicetextservice.Url = ConfigurationManager.AppSettings["SegmentTextDetailsService_" + Company];
                else
                    getservicetextservice.Url = ConfigurationManager.AppSettings["SegmentTextDetailsService"];

                getservicetextservice.Timeout = Constants.BDETimeout; 

                insertTextRequestType insertrequesttype = new insertTextRequestType();
                insertTextRequestTypeGetSetServiceText[] InsertRequestDetails = new insertTextRequestTypeGetSetServiceText[1];
                insertTextRequestTypeGetSetServiceText InsertRequestDataStr = new insertTextRequestTypeGetSetServiceText();
                insertTextRequestTypeGetSetServiceTextTextDataStr[] ObjectCCCCRequestDataStr = null;

                InsertRequestDataStr.ordNo = ServiceorderNo;
                InsertRequestDataStr.segNo = segmentNo;
                InsertRequestDataStr.language = Language.ToString();
                // The BDESourceApp key must exist in AppSettings. If it is missing, ToString on
                // null throws NullReferenceException before any call is made.
                InsertRequestDataStr.sourceAppl = ConfigurationManager.AppSettings["BDESourceApp"].ToString();
                // The employee number is sent as the technician on the text.
                InsertRequestDataStr.technician = EmployeeNo;

                // i selects both servText and which entity property is sent, with the same
                // numbering as the read path (1 cause through 5 general). For any other i,
                // servText stays unspecified and textDataStr stays null, and the request is still
                // sent.
                switch (i)
                {
                    case 1:
                        InsertRequestDataStr.servText = Convert.ToInt64(i);
                        InsertRequestDataStr.servTextSpecified = true;
                        // ObjectCCCCRequestDataStr is still null here; getTextArray builds and
                        // returns the element array itself.
                        InsertRequestDataStr.textDataStr = getTextArray(SegmentText.CauseText, ObjectCCCCRequestDataStr);
                        break;
                    case 2:
                        InsertRequestDataStr.servText = Convert.ToInt64(i);
                        InsertRequestDataStr.servTextSpecified = true;
                        InsertRequestDataStr.textDataStr = getTextArray(SegmentText.ComplaintText, ObjectCCCCRequestDataStr);
                        break;
                    case 3:
                        InsertRequestDataStr.servText = Convert.ToInt64(i);
                        InsertRequestDataStr.servTextSpecified = true;
                        InsertRequestDataStr.textDataStr = getTextArray(SegmentText.CorrectionText, ObjectCCCCRequestDataStr);
                        break;
                    case 4:
                        InsertRequestDataStr.servText = Convert.ToInt64(i);
                        InsertRequestDataStr.servTextSpecified = true;
                        InsertRequestDataStr.textDataStr = getTextArray(SegmentText.CoverageText, ObjectCCCCRequestDataStr);
                        break;
                    case 5:
                        InsertRequestDataStr.servText = Convert.ToInt64(i);
                        InsertRequestDataStr.servTextSpecified = true;
                        InsertRequestDataStr.textDataStr = getTextArray(SegmentText.GeneralText, ObjectCCCCRequestDataStr);
                        break;
                }

                InsertRequestDetails[0] = InsertRequestDataStr;
                insertrequesttype.DataArea = InsertRequestDetails;

                // A synchronous SOAP call, bounded by the timeout set above.
                insertTextResponseType obj_insertCCCCDataResponse = getservicetextservice.insertText(insertrequesttype);

                insertTextResponseTypeGetSetServiceText[] ObjectResponseCCCCDatas = obj_insertCCCCDataResponse.DataArea;

                // The message is the first text entry of the first response element. An empty
                // textDataStr array throws IndexOutOfRangeException, which the catch logs and
                // rethrows.
                if (ObjectResponseCCCCDatas != null && ObjectResponseCCCCDatas.Length > 0 && ObjectResponseCCCCDatas[0].textDataStr != null)
                {
                    message = ObjectResponseCCCCDatas[0].textDataStr[0].text;
                }

                // INFO messages are joined as in the read path and thrown with Source set to
                // BDE_SOURCE. Unlike the read path, the catch here rethrows the exception
                // unchanged, so the caller sees the joined message text and the Source.
                if (obj_insertCCCCDataResponse.InformationArea != null && obj_insertCCCCDataResponse.InformationArea.Length > 0)
                {
                    foreach (pribeVik.ServiceTextBOI.SegmentText.InformationMessage obj in obj_insertCCCCDataResponse.InformationArea)
                    {
                        if (obj.messageType.ToString() == MsgType.INFO.ToString())
                        {
                            error += obj.messageText + Environment.NewLine;
                        }
                    }
                    if (!error.Equals(string.Empty))
                        throw new Exception(error) { Source = BDE_SOURCE };
                }

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (strTemp == string.Empty)
                {
                    //Form the parameter values as text
                    strTemp = "Parameters -Company:" + Company + Environment.NewLine + "ServiceOrder:" + ServiceorderNo + "_" + segmentNo + Environment.NewLine + "Language:" + Language;
                }

                // The parameter text logged here includes the language, not the text type i.
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strTemp, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            // Null when no text came back; otherwise the first text the service returned.
            return message;
        }

        /// <summary>
        /// Looks up a text by its number and language through the BDE text-details service.
        /// </summary>
        public string getTextFromNumber(string companyName, int pointerNumber, string language, string employeeNo)
        {
            string methodName = className + "." + System.Reflection.MethodBase.GetCurrentMethod().Name;

            // strRetText holds the parameter text for the log; strRetVal accumulates the returned
            // text.
            string strRetText = string.Empty;
            string strRetVal = string.Empty;

            try
            {
                bool LogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                if (LogEnabled)
                {
                    strRetText = "Company: " + companyName + ", pointerNumber: " + pointerNumber.ToString() + ", language:" + language;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strRetText, string.Empty, string.Empty, string.Empty);
                }

                //Calling getTextDetails BDE call
                TextDetailsService getTextDetailsService = new TextDetailsService();
                // The request holds exactly one element, carrying the language and the text
                // number.
                getTextDetailsRequestType RequestType = new getTextDetailsRequestType();
                getTextDetailsRequestTypeTextDetails[] RetrieveRequestDetails = new getTextDetailsRequestTypeTextDetails[1];
                getTextDetailsRequestTypeTextDetails RetrieveRequestDataStr = new getTextDetailsRequestTypeTextDetails();
                pribeVik.ServiceTextBOI.TextDetails.ActivationType Activation = new pribeVik.ServiceTextBOI.TextDetails.ActivationType();
               
                // Same numeric company rule as the segment text calls, but the activation type
                // comes from the TextDetails proxy namespace.
                Activation.company = Convert.ToInt32(companyName);
                Activation.companySpecified = true;
                getTextDetailsService.Activation = Activation;

                // The URL is chosen per company from "TextByNumber_" plus companyName, falling
                // back to the shared "TextByNumber" key; Url is null when neither key exists.
                if (ConfigurationManager.AppSettings["TextByNumber_" + companyName] != null)
                    getTextDetailsService.Url = ConfigurationManager.AppSettings["TextByNumber_" + companyName];
                else
                    getTextDetailsService.Url = ConfigurationManager.AppSettings["TextByNumber"];

                getTextDetailsService.Timeout = Constants.BDETimeout; 

                RetrieveRequestDataStr.language = language;
                // pointerNumber is sent as the text number to look up.
                RetrieveRequestDataStr.textNumber = pointerNumber;

                RetrieveRequestDetails[0] = RetrieveRequestDataStr;
                RequestType.DataArea = RetrieveRequestDetails;

                getTextDetailsResponseType responseType = getTextDetailsService.getTextDetails(RequestType);
                getTextDetailsResponseTypeTextDetails[] ObjectResponseLongTexts = responseType.DataArea;

                // Concatenates textData from every text entry of every response element in order,
                // with no trimming or separator, unlike getTextFromArray. With no elements or no
                // entries, the result is an empty string.
                if (ObjectResponseLongTexts != null && ObjectResponseLongTexts.Length > 0)
                {
                    foreach (getTextDetailsResponseTypeTextDetails obj_ObjectResponseLongText in ObjectResponseLongTexts)
                    {
                        if (obj_ObjectResponseLongText.text != null && obj_ObjectResponseLongText.text.Length > 0)
                        {
                            foreach (getTextDetailsResponseTypeTextDetailsText obj_textReceived in obj_ObjectResponseLongText.text)
                            {
                                strRetVal += obj_textReceived.textData;
                            }
                        }                       
                    }
                }

                if (LogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }

            catch (System.ServiceModel.CommunicationException ex)
            {
                // C# requires this more specific clause to come before the general one. A
                // CommunicationException is logged and replaced by an exception whose message is
                // "GenericBDEError", the same text as ERR_GENERIC_BDE_ERROR.
                if (strRetText == string.Empty)
                {
                    strRetText = "Company: " + companyName + ", pointerNumber: " + pointerNumber.ToString() + ", language:" + language;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strRetText, string.Empty, ex.Message, ex.StackTrace);

                throw new Exception("GenericBDEError");
            }

            catch (Exception ex)
            {
                // Any other failure is logged and rethrown with its original type and stack trace.
                if (strRetText == string.Empty)
                {
                    strRetText = "Company: " + companyName + ", pointerNumber: " + pointerNumber.ToString() + ", language:" + language;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strRetText, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }
            // Empty when the service returned no text.
            return strRetVal;
        }

    }
}
