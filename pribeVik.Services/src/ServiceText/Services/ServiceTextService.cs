/*
 * Reads and saves service order text for a company through the IServiceText operations, checking
 * the caller's access token before delegating to the static ServiceTextManager. GetText,
 * GetAllSegmentText and SetText share one flow: the order and segment numbers must both be
 * non-empty, a trace log optionally records start and end for employees selected by LogUtility,
 * and failures are rethrown as a plain Exception whose message is either AUTHORIZATIONFAILED or
 * GenericBDEError. GetTextByNumber instead maps a language to an ERP culture through a settings
 * table and fetches one configured text per pointer number. No instance state is kept; only the
 * class name is shared for log entries.
 */
using pribeVik.Logging;
using pribeVik.ServiceText.DataContracts;
using pribeVik.ServiceText.ServiceContract;
using pribeVik.ServiceTextBOI;
using System;
using System.Data;
using System.Linq;
using System.Text;
using pribeVik.Common;
using pribeVik.Settings;

namespace pribeVik.ServiceText.Services
{
    /// <summary>
    /// Holds no per-call state: each operation builds its own log text and result locally, so calls
    /// do not depend on one another or on call order.
    /// </summary>
    public class ServiceTextService : IServiceText
    {
        #region Common Methods
        /// <summary>
        /// Prefix for the method names written to the log, giving names such as
        /// ServiceTextService.GetText.
        /// </summary>
        private static string className = "ServiceTextService"; 
        #endregion
        /// <summary>
        /// To return the service text entity for the respective text type
        /// </summary>
        /// <param name="accesstoken">access token</param>
        /// <param name="order">service order details</param>
        /// <param name="companyNo">company number</param>
        /// <param name="employeeNo">user details</param>
        /// <param name="serviceTextType">type od service text</param>
        /// <returns>service text service entity</returns>
        public ServiceTextEntity GetText(string accesstoken, ServiceOrderEntity order, string companyNo, string employeeNo, int serviceTextType)
        {
            string strLogMessageInfo = string.Empty;
            string methodFullName = className + "." + "GetText";

            string sqlExMessage = string.Empty;
            ServiceTextEntity serviceTextEntity = null;
            try
            {
                // Tracing needs both the global switch and the employee being selected for trace
                // logging; the exception log entries written in the catch blocks do not depend on
                // this value.
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                // Only the empty string takes the negative branch, which returns null without
                // checking the token. A null order throws here and lands in the general catch,
                // which skips logging for a null order and rethrows GenericBDEError.
                if (order.SONo != "" && order.SOSegmentNo != "")
                {
                    if (isTraceLog)
                    {
                        strLogMessageInfo = "Parameters - Company" + companyNo + Environment.NewLine + "ServiceOrder :" + order.SONo + Environment.NewLine +
                                             "SOSegmentNo :" + order.SOSegmentNo + Environment.NewLine;
                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_START, strLogMessageInfo, "", "", "");
                    }

                    // The check runs after the start entry, so a rejected call still shows in the
                    // trace; the catch below matches this message text to report
                    // AUTHORIZATIONFAILED.
                    if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                        throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                    // The lookup is keyed by company, order, segment, the numeric text type and
                    // the order's language, and its result is returned as is.
                    serviceTextEntity = ServiceTextManager.GetText(
                    companyNo,
                    order.SONo,
                    order.SOSegmentNo,
                    serviceTextType,
                    order.Language, employeeNo
                    );
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
                else
                {
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                    return null; //-ve scenraio
                }

                return serviceTextEntity;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // A CommunicationException is handled here and not by the general catch below,
                // because an exception thrown inside one catch block is not seen by its siblings;
                // it always surfaces as GenericBDEError.
                if (order != null)
                {
                    // The parameter text exists only when tracing was on, so it is rebuilt here to
                    // keep the exception entry complete.
                    if (strLogMessageInfo == string.Empty)
                    {
                        strLogMessageInfo = "Parameters - Company" + companyNo + Environment.NewLine + "ServiceOrder :" + order.SONo + Environment.NewLine +
                                                                    "SOSegmentNo :" + order.SOSegmentNo + Environment.NewLine;

                    }
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);
                }
                sqlExMessage = string.Empty;
                throw new System.Exception("GenericBDEError");
            }


            catch (Exception ex)
            {
                if (order != null)
                {
                    if (strLogMessageInfo == string.Empty)
                    {
                        strLogMessageInfo = "Parameters - Company" + companyNo + Environment.NewLine + "ServiceOrder :" + order.SONo + Environment.NewLine +
                                                                    "SOSegmentNo :" + order.SOSegmentNo + Environment.NewLine;
                    }
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);

                    // Context goes into the caught exception's Data; CreatedBy uses the order's
                    // own EmployeeNo, not the employeeNo parameter.
                    ex.Data["CreatedBy"] = order.EmployeeNo + " - Company No :" + companyNo;
                    ex.Data["SODtls"] = " [ SO Number : " + order.SONo + " , SOS Number : " + order.SOSegmentNo + " ]  ";
                }

                string strMsg = string.Empty;
                // The match is by substring: the UnauthorizedAccessException from the token check
                // carries AUTHORIZATIONFAILED, and any other failure, such as an error from the
                // manager, becomes GenericBDEError, so the caller sees only one of these two
                // messages.
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    strMsg = "AUTHORIZATIONFAILED";
                }
                else
                {
                    strMsg = "GenericBDEError";
                }

                throw new System.Exception(strMsg);
            }
        }

        /// <summary>
        /// To set the serivice text information onto BDE
        /// </summary>
        /// <param name="accesstoken">acess toke</param>
        /// <param name="text">service text entity</param>
        /// <param name="companyNo">company number</param>
        /// <param name="employeeNo">user details</param>
        /// <returns>true or false</returns>
        public bool SetText(string accesstoken, ServiceTextEntity text, string companyNo, string employeeNo)
        {
            string strLogMessageInfo = string.Empty;
            string methodFullName = className + "." + "SetText";

            string sqlExMessage = string.Empty;
            try
            {
                bool flag = false;
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                // Same guard as GetText, but the negative case returns false instead of null and,
                // unlike GetText, falls through to write the end trace entry.
                if (text.SONo != "" && text.SOSegmentNo != "")
                {
                    if (isTraceLog)
                    {
                        strLogMessageInfo = "Parameters - Company" + companyNo + Environment.NewLine + "ServiceOrder :" + text.SONo + Environment.NewLine +
                                             "SOSegmentNo :" + text.SOSegmentNo + Environment.NewLine;

                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_START, strLogMessageInfo, "", "", "");
                    }

                    if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                        throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");
                    // The save is attributed to the employeeNo parameter, the same employee the
                    // token was validated against.
                    ServiceTextManager.SaveMiscellaneousDetailstoBDE(companyNo, text.SONo, text.SOSegmentNo, text.Language, text, employeeNo);
                    // True here only means the save call returned without throwing.
                    flag = true;
                }
                else
                {
                    flag = false; //-ve scenraio
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                return flag;
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // This path writes no log entry before reporting GenericBDEError.
                sqlExMessage = string.Empty;
                throw new System.Exception("GenericBDEError");
            }

            catch (System.Exception ex)
            {
                // A null text throws at the guard and arrives here; the exception entry is then
                // written with empty parameter text.
                if (strLogMessageInfo == string.Empty && text != null)
                {
                    strLogMessageInfo = "Parameters - Company" + companyNo + Environment.NewLine + "ServiceOrder :" + text.SONo + Environment.NewLine +
                                                                "SOSegmentNo :" + text.SOSegmentNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);

                if (text != null)
                {
                    ex.Data["CreatedBy"] = text.EmployeeNo + " - Company No :" + companyNo;
                    // Unlike the read methods, the correction, complaint, cause and coverage texts
                    // are attached as well, so the data being saved can be seen alongside the
                    // failure.
                    ex.Data["SODtls"] = " [ SO Number : " + text.SONo + " , SOS Number : " + text.SOSegmentNo + " ]   " +
                        "--Correction Text:" + text.CorrectionText +
                        " --Complaint Text:" + text.ComplaintText +
                        " --Cause Text:" + text.CauseText +
                        " --Coverage Text:" + text.CoverageText;
                }

                string strMsg = string.Empty;
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    strMsg = "AUTHORIZATIONFAILED";
                }
                else
                {
                    strMsg = "GenericBDEError";
                }

                throw new System.Exception(strMsg);
            }
        }

        public void SaveConfigForText()
        {
            // Delegates straight to the manager, with no token check, logging or exception
            // mapping.
            ServiceTextManager.SaveConfigForText();
        }


        /// <summary>
        /// Conversion of string value to UTF8
        /// </summary>
        private string ConvertStringToUTF8Encoding(string str)
        {
            string strValue = str;
           Encoding isoEncoding = Encoding.GetEncoding("ISO-8859-1");
            Encoding utf8 = Encoding.UTF8;
            byte[] utf8Bytes = utf8.GetBytes(str);
            byte[] result = Encoding.Convert(utf8, isoEncoding, utf8Bytes);
            isoEncoding.GetString(result);

            return strValue;

        }
        /// <summary>
        /// Based on the Pointer value-To Get Configured Text Info
        /// </summary>
        public string[] GetTextByNumber(string accesstoken, string companyName, int[] pointerNumber, string language, string employeeNo)
        {
            string strLogMessageInfo = string.Empty;
            string methodFullName = className + "." + "GetTextByNumber";

            string sqlExMessage = string.Empty;
            // Sized from pointerNumber before the try, so a null array fails outside the handlers;
            // slot j is filled for pointerNumber[j], which keeps input order, and an empty array
            // gives an empty result once the token passes.
            string[] stringText = new string[pointerNumber.Length];
            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLog)
                {
                    // Unlike the service order methods, the start entry carries only company name
                    // and language, not the pointer numbers.
                    strLogMessageInfo = "Parameters - companyName" + companyName + Environment.NewLine + "language" + language + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_START, strLogMessageInfo, "", "", "");
                }

                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                // Picks rows whose integer CultureID, written as text, equals language, so
                // language "1033" would match CultureID 1033, and yields their ERPCultureID. The
                // settings table is fetched once when the query is built, but the query is
                // deferred, so the filter runs again at each FirstOrDefault call in the loop; only
                // the first match is used.
                var cultureID = from DataRows in SettingsClass.GetERPCultureID().Tables[0].AsEnumerable()
                                where (DataRows.Field<int>("CultureID").ToString() == language)
                                select DataRows.Field<object>("ERPCultureID").ToString();

                for (int j = 0; j < pointerNumber.Length; j++)
                {
                    // Each pointer number is looked up with its own manager call, all in the same
                    // ERP culture.
                    stringText[j] = ServiceTextManager.getTextFromNumber(companyName, pointerNumber[j], cultureID.FirstOrDefault().ToString(), employeeNo);
                }
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // Rebuilt when tracing was off, so the exception entry always carries the company
                // name and language.
                if (strLogMessageInfo == string.Empty)
                {
                    strLogMessageInfo = "Parameters - companyName" + companyName + Environment.NewLine + "language" + language + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);

                // An IndexOutOfRangeException raised by the DataTableCollection indexer, as from
                // Tables[0] when the settings data set has no table, is reported as a database
                // fetch failure; any other one is rethrown with its original stack by the bare
                // throw.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (strLogMessageInfo == string.Empty)
                {
                    strLogMessageInfo = "Parameters - companyName" + companyName + Environment.NewLine + "language" + language + Environment.NewLine;

                }
                LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);
                sqlExMessage = string.Empty;
                // As in the other methods, the communication failure is logged with its parameters
                // and then surfaces only as GenericBDEError.
                throw new System.Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                // Other failures, including the AUTHORIZATIONFAILED token check, are rethrown as a
                // plain Exception with the same message and no log entry from this method.
                throw new Exception(ex.Message);
            }
            // Reached only when every lookup returned without throwing.
            return stringText;
        }

        #region Segment Text
        /// <summary>
        /// To return the all service text entity for referenced Segment Text
        /// </summary>
        /// <param name="accesstoken">access token</param>
        /// <param name="order">service order details</param>
        /// <param name="companyNo">company number</param>
        /// <param name="employeeNo">user details</param>
        /// <param name="segmentTextTypeList">type of service text</param>
        /// <returns>service text service entity</returns>
     
        public ServiceTextEntity GetAllSegmentText(string accesstoken, ServiceOrderEntity order, string companyNo, string employeeNo, string segmentTextTypeList)
        {
            string strLogMessageInfo = string.Empty;
            string methodFullName = className + "." + "GetAllSegmentText";
            string sqlExMessage = string.Empty;
            ServiceTextEntity serviceTextEntity = null;
            try
            {

                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);

                // Same flow as GetText; segmentTextTypeList is passed through as one string
                // instead of a single numeric type code.
                if (order.SONo != "" && order.SOSegmentNo != "")
                {
                    if (isTraceLog)
                    {
                        // The start entry uses comma separators and includes the employee and the
                        // type list; the exception paths below build the same fields without
                        // separators.
                        strLogMessageInfo = "Parameters - Company :" + companyNo + " ,ServiceOrder :" + order.SONo + " ,SOSegmentNo :" + order.SOSegmentNo
                                                                    + " ,EmployeeNo :" + employeeNo + " ,ServiceTextType :" + segmentTextTypeList;
                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_START, strLogMessageInfo, "", "", "");
                    }

                    if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                        throw new System.UnauthorizedAccessException("AUTHORIZATIONFAILED");

                    // The list string goes to the manager unchanged, together with the order's
                    // language, and the single entity it returns is passed back to the caller.
                    serviceTextEntity = ServiceTextManager.GetAllSegmentText(
                    companyNo,
                    order.SONo,
                    order.SOSegmentNo,
                     segmentTextTypeList,
                    order.Language, employeeNo
                    );
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }


                }
                else
                {
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }

                    // Like GetText, an empty order or segment number returns null before the token
                    // is checked.
                    return null; //-ve scenraio
                }

                return serviceTextEntity;
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // The communication failure is logged only when the order is present, then
                // reported as GenericBDEError; the general catch below does not see this rethrow.
                if (order != null)
                {
                    if (strLogMessageInfo == string.Empty)
                    {
                        strLogMessageInfo = "Parameters - Company" + companyNo + "ServiceOrder :" + order.SONo + "SOSegmentNo :" + order.SOSegmentNo
                                                                    + "EmployeeNo :" + employeeNo + "ServiceTextType :" + segmentTextTypeList;

                    }
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);
                }
                sqlExMessage = string.Empty;
                throw new System.Exception("GenericBDEError");
            }


            catch (Exception ex)
            {
                if (order != null)
                {
                    if (strLogMessageInfo == string.Empty)
                    {
                        strLogMessageInfo = "Parameters - Company" + companyNo + "ServiceOrder :" + order.SONo + "SOSegmentNo :" + order.SOSegmentNo
                                                                    + "EmployeeNo :" + employeeNo + "ServiceTextType :" + segmentTextTypeList;
                    }
                    LogUtility.AddLogDetails(employeeNo, methodFullName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessageInfo, "", ex.Message, ex.StackTrace);

                    // As in GetText, CreatedBy is taken from the order's EmployeeNo rather than
                    // the employeeNo parameter.
                    ex.Data["CreatedBy"] = order.EmployeeNo + " - Company No :" + companyNo;
                    ex.Data["SODtls"] = " [ SO Number : " + order.SONo + " , SOS Number : " + order.SOSegmentNo + " ]  ";
                }

                string strMsg = string.Empty;
                // The same two-message mapping as GetText: only the token failure keeps
                // AUTHORIZATIONFAILED, and everything else, including a null order, becomes
                // GenericBDEError.
                if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    strMsg = "AUTHORIZATIONFAILED";
                }
                else
                {
                    strMsg = "GenericBDEError";
                }

                throw new System.Exception(strMsg);
            }

        }
        #endregion
    }
}
