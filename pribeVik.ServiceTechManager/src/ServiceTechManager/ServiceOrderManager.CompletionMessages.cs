/*
 * Sends the e-mail and SMS notices for a completed work order and sets up a static table of result
 * keys. The `IntegrateWithePriroRia` setting picks the template source. When it is on, one query
 * returns recipients in table 0 and templates in table 1; otherwise separate email and SMS lookups
 * each return a row with its own `SendMail` flag. In both paths the template placeholders are
 * filled from the order, SMTP settings are fetched before any mail is sent, and every failure is
 * logged before being rethrown. `InitializeSOSKeyValuePair` only assigns keys into slots 0 to 12
 * of `SOSKeyValuePair`.
 */
using System;
using System.Collections.Generic;
using pribeVik.CommonComponents.DataContracts;
using System.Data;
using System.Linq;
using pribeVik.Logging;
using pribeVik.Common.Core;
using pribeVik.Notification;
using pribeVik.ServiceTextBOI;
using pribeVik.LaborManager;
using pribeVik.OrganisationManager;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.LaborManager.DataContracts;
using Org = pribeVik.OrganisationManager.DataContracts;


namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        #region SendWOCompletedSMSMail
        /// <summary>
        /// Sends the e-mail and SMS notifications after a work order has been completed
        /// </summary>
        public void SendWOCompletedSMSMail(string serviceOrderNo, string employeeNo, string employeeName, string companyName, int CultureID, ServiceOrder objSelectedOrder)
        {
            // Qualified name written into the start, end and exception log entries.
            string methodName = className + ".SendWOCompletedSMSMail";
            // Stays empty unless tracing built it, so each catch block can test for empty and
            // build the same text only once.
            string logParams = string.Empty;
            DataSet dsEmailnotificationdetails, dsSMSMailnotificationdetails;
            string emailSubject = string.Empty;
            string emailBody = string.Empty;
            string emailTo = string.Empty;
            string smsBody = string.Empty;
            string smsTo = string.Empty;
            string mailCC = string.Empty;
            // Template names are used only by the lookups in the non-integrated branch; the
            // integrated query takes the event name `WorkOrderCompleted` instead.
            string stemplateName = "WorkOrderCompleteTemplate";
            string smsTemplateName = "WorkOrderCompleteTemplateSMS";
            string[] result;
            Dictionary<string, string> dictSMTP = null;

            try
            {
                // Tracing needs both the global log switch and the employee being selected for
                // trace logging; the same flag also gates the end-of-method entry.
                bool isTraceEnabled = LoggingConstants.EnableLog && pribeVik.Logging.LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceEnabled)
                {
                    logParams = "Parameters - Comapny: " + companyName + Environment.NewLine +
                                " SO: " + objSelectedOrder.ServiceOrderNo + Environment.NewLine +
                                " SOS:" + objSelectedOrder.ServiceOrderSegmentNo;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParams, "", "", "");
                }

                Email objEmail = new Email();
                ServiceOrderDAL objSODAL = new ServiceOrderDAL();
                SMS objSMS = new SMS();
                // This setting picks the template source; exactly one of the two branches runs per
                // call.
                if (ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia)
                {
                    ServiceQuoteDAL objSQDAL = new ServiceQuoteDAL();
                    // A single call serves both channels. Table 0 row 0 carries the
                    // `EmailGenTo`/`EmailGenCC` and `SMSGenTo`/`SMSGenCc` recipient columns, and
                    // table 1 holds template rows with `SendToName`, `Type`, `Body` and `Subject`.
                    dsEmailnotificationdetails = objSQDAL.GetEpriroRiaEMAILSMSSubjectBody("WorkOrderCompleted", CultureID, companyName, objSelectedOrder.ServiceCenter, employeeNo);

                    // Nothing is sent unless both the recipient table and the template table have
                    // at least one row.
                    if (dsEmailnotificationdetails != null && dsEmailnotificationdetails.Tables.Count > 0 && dsEmailnotificationdetails.Tables[0].Rows.Count > 0 && dsEmailnotificationdetails.Tables[1].Rows.Count > 0)
                    {

                        // Mail is attempted when either the To or the CC list is non-empty, so a
                        // CC-only setup still sends.
                        if (!String.IsNullOrEmpty(Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["EmailGenTo"])) || !String.IsNullOrEmpty(Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["EmailGenCC"])))
                        {

                            // Matching lowercases both columns, so "General To"/"EMAIL" matches as
                            // well as "general to"/"email".
                            var emailDetails = from r in dsEmailnotificationdetails.Tables[1].AsEnumerable()
                                               where (r.Field<string>("SendToName").ToLower() == "general to" && r.Field<string>("Type").ToLower().ToLower() == "email")
                                               select r;
                            if (emailDetails.Any())
                            {
                                // Only the first matching template row is used if several match.
                                DataTable dtEmail = emailDetails.CopyToDataTable();
                                emailBody = dtEmail.Rows[0]["Body"].ToString();
                                emailSubject = dtEmail.Rows[0]["Subject"].ToString();
                                dictSMTP = new Dictionary<string, string>();
                                // Passing `true` here and `false` in the other branch selects
                                // which SMTP settings are returned. A null or empty dictionary
                                // skips the mail silently.
                                dictSMTP = objSODAL.GetSMTPDetails(true, employeeNo);

                                if (dictSMTP != null && dictSMTP.Count > 0)
                                {
                                    // Placeholders are stored HTML-escaped, as `&lt;%Name%&gt;`.
                                    // For example, "Order &lt;%WorkOrder%&gt; by
                                    // &lt;%Employee%&gt;" with order "SO1", name "Ann" and number
                                    // "42" becomes "Order SO1 by Ann [42]". A null order field
                                    // passed to `Replace` removes its placeholder.
                                    emailBody = emailBody.Replace("&lt;%WorkOrder%&gt;", serviceOrderNo)
                                              .Replace("&lt;%Employee%&gt;", employeeName + " [" + employeeNo + "]")
                                              .Replace("&lt;%Customer%&gt;", objSelectedOrder.Customer)
                                              .Replace("&lt;%Model%&gt;", objSelectedOrder.ModelNo)
                                              .Replace("&lt;%SerialNumber%&gt;", objSelectedOrder.SerialNo)
                                              .Replace("&lt;%UnitNumber%&gt;", objSelectedOrder.UnitNo)
                                              .Replace("&lt;%JobDescription%&gt;", objSelectedOrder.JobDescription)
                                              .Replace("&lt;%SegmentDescription%&gt;", objSelectedOrder.ServiceOrderDescription);
                                    emailTo = Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["EmailGenTo"]);
                                    mailCC = Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["EmailGenCC"]);
                                    objEmail.PrepareAndSendMail(emailBody, emailSubject, emailTo, mailCC, dictSMTP, employeeNo);
                                }
                            }
                        }
                        // This check only decides whether the SMS body is built; sending is driven
                        // separately by the recipient strings below.
                        if (!String.IsNullOrEmpty(Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["SMSGenTo"])) || !String.IsNullOrEmpty(Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["SMSGenCc"])))

                        { 
                            var smsDetails = from r in dsEmailnotificationdetails.Tables[1].AsEnumerable()
                                             where (r.Field<string>("SendToName").ToLower() == "general to" && r.Field<string>("Type").ToLower().ToLower() == "sms")
                                             select r;
                            if (smsDetails.Any())
                            {
                                DataTable dtSMS = smsDetails.CopyToDataTable();
                                smsBody = dtSMS.Rows[0]["Body"].ToString();
                                // SMS text fills only the work order, employee and customer
                                // placeholders, not the model or serial fields used in mail.
                                smsBody = smsBody.Replace("&lt;%WorkOrder%&gt;", serviceOrderNo)
                                           .Replace("&lt;%Employee%&gt;", employeeName + " [" + employeeNo + "]")
                                           .Replace("&lt;%Customer%&gt;", objSelectedOrder.Customer);
                            }

                        }
                        // Semicolon, colon, pipe and the three-character sequence
                        // quote-space-quote all become commas, so "a;b|c" turns into "a,b,c". A
                        // bare space is left as is.
                        string smsTo1 = Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["SMSGenTo"]).Replace(";", ",").Replace(
                                                          ":", ",").Replace("' '", ",").Replace("|", ",");
                        string smsTo2 = Convert.ToString(dsEmailnotificationdetails.Tables[0].Rows[0]["SMSGenCc"]).Replace(";", ",").Replace(
                                                       ":", ",").Replace("' '", ",").Replace("|", ",");
                        // To and Cc lists go out as two separate sends. If no SMS template row
                        // matched, `smsBody` keeps its empty initial value.
                        if (smsTo1 != null && smsTo1 != string.Empty)
                        {
                            result = objSMS.PrepareAndSendSMS(smsBody, smsTo1);
                        }
                        if (smsTo2 != null && smsTo2 != string.Empty)
                        {
                            result = objSMS.PrepareAndSendSMS(smsBody, smsTo2);
                        }
                    }
                }
                else
                {
                    //check if email notification needs to be sent and notification template if any exists
                    dsEmailnotificationdetails = objSODAL.GetEmailNotificationDetails(CultureID.ToString(),
                                                                    stemplateName, companyName, objSelectedOrder.ServiceCenter, employeeNo);
                    // Sending requires a returned row whose `SendMail` column converts to true.
                    if (dsEmailnotificationdetails != null && dsEmailnotificationdetails.Tables[0].Rows.Count > 0
                        && Convert.ToBoolean(dsEmailnotificationdetails.Tables[0].Rows[0]["SendMail"]))
                    {
                        dictSMTP = new Dictionary<string, string>();
                        dictSMTP = objSODAL.GetSMTPDetails(false, employeeNo);

                        // Without SMTP settings the email is skipped, but the SMS lookup below
                        // still runs.
                        if (dictSMTP != null && dictSMTP.Count > 0)
                        {
                            DataRow dataRow = dsEmailnotificationdetails.Tables[0].Rows[0];
                            emailSubject = dataRow["Subject"].ToString();
                            emailBody = dataRow["Body"].ToString();

                            emailBody = emailBody.Replace("&lt;%WorkOrder%&gt;", serviceOrderNo)
                                                 .Replace("&lt;%Employee%&gt;", employeeName + " [" + employeeNo + "]")
                                                 .Replace("&lt;%Customer%&gt;", objSelectedOrder.Customer)
                                                 .Replace("&lt;%Model%&gt;", objSelectedOrder.ModelNo)
                                                 .Replace("&lt;%SerialNumber%&gt;", objSelectedOrder.SerialNo)
                                                 .Replace("&lt;%UnitNumber%&gt;", objSelectedOrder.UnitNo)
                                                 .Replace("&lt;%JobDescription%&gt;", objSelectedOrder.JobDescription)
                                                 .Replace("&lt;%SegmentDescription%&gt;", objSelectedOrder.ServiceOrderDescription);
                            // This path reads `RecipientTo`/`RecipientCC`, not the `EmailGen`
                            // columns used by the integrated path.
                            emailTo = dataRow["RecipientTo"].ToString();
                            mailCC = dataRow["RecipientCC"].ToString();
                            objEmail.PrepareAndSendMail(emailBody, emailSubject, emailTo, mailCC, dictSMTP, employeeNo);
                        }
                    }

                    // The SMS lookup is independent of the email outcome and uses its own template
                    // name.
                    dsSMSMailnotificationdetails = objSODAL.GetSMSNotificationDetails(CultureID.ToString(), smsTemplateName, companyName, objSelectedOrder.ServiceCenter, employeeNo);
                    // The SMS template row carries its own `SendMail` flag, separate from the
                    // email one.
                    if (dsSMSMailnotificationdetails != null && dsSMSMailnotificationdetails.Tables[0].Rows.Count > 0
                       && Convert.ToBoolean(dsSMSMailnotificationdetails.Tables[0].Rows[0]["SendMail"]))
                    {
                        DataRow dataRow = dsSMSMailnotificationdetails.Tables[0].Rows[0];
                        smsBody = dataRow["Body"].ToString();
                        smsBody = smsBody.Replace("&lt;%WorkOrder%&gt;", serviceOrderNo)
                                         .Replace("&lt;%Employee%&gt;", employeeName + " [" + employeeNo + "]")
                                         .Replace("&lt;%Customer%&gt;", objSelectedOrder.Customer);
                        // Only `RecipientTo` is used here, with no CC and no separator
                        // normalisation.
                        smsTo = dataRow["RecipientTo"].ToString();
                        // The send result is stored but not inspected afterwards.
                        result = objSMS.PrepareAndSendSMS(smsBody, smsTo);//Send SMS
                    }
                }

                // The end entry is written only when no exception was thrown before this point.
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (IndexOutOfRangeException sqlEx)
            {
                // Rebuilds the same parameter text when tracing was off, so exception entries
                // always carry the order numbers.
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Comapny: " + companyName + Environment.NewLine +
                                " SO: " + objSelectedOrder.ServiceOrderNo + Environment.NewLine +
                                " SOS:" + objSelectedOrder.ServiceOrderSegmentNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", sqlEx.Message, sqlEx.StackTrace);
                // A missing table in a returned DataSet fails inside the `DataTableCollection`
                // indexer and becomes a generic database error with no inner exception; the
                // details survive only in the log entry above. Other index failures, such as
                // `Rows[0]` on an empty table, are rethrown with their original stack.
                if (sqlEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                // Every other exception is logged the same way and rethrown unchanged.
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - Comapny: " + companyName + Environment.NewLine +
                                " SO: " + objSelectedOrder.ServiceOrderNo + Environment.NewLine +
                                " SOS:" + objSelectedOrder.ServiceOrderSegmentNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Sets only the `Key` of each entry; values are left for other code to fill. The array
        /// needs at least 13 slots, or indexing throws `IndexOutOfRangeException`.
        /// </summary>
        public static void InitializeSOSKeyValuePair()
        {

            // Slots 0 to 8 name the order-creation outcome, the messages to show and the created
            // order and segment numbers.
            SOSKeyValuePair[0] =
            new KeyValuePair
            {
                Key = "OrderCreationAction"
            };

            SOSKeyValuePair[1] =
            new KeyValuePair
            {
                Key = "OrderCreationStatus"
            };
            SOSKeyValuePair[2] =
            new KeyValuePair
            {
                Key = "MessageHeader"
            };
            SOSKeyValuePair[3] =
            new KeyValuePair
            {
                Key = "MessageDisplay"
            };
            SOSKeyValuePair[4] =
            new KeyValuePair
            {
                Key = "ServiceOrderNo"
            };
            SOSKeyValuePair[5] =
            new KeyValuePair
            {
                Key = "ServiceSegmentNo"
            };
            // Slots 6 and 7 name the retry flag and the redirect target.
            SOSKeyValuePair[6] =
            new KeyValuePair
            {
                Key = "RetryRequired"
            };
            SOSKeyValuePair[7] =
            new KeyValuePair
            {
                Key = "RedirectTo"
            };
            SOSKeyValuePair[8] =
            new KeyValuePair
            {
                Key = "InformationMessages"
            };
            // Slots 9 to 12 name the assignment start and end dates and those of the first
            // segment.
            SOSKeyValuePair[9] =
            new KeyValuePair()
            {
                Key = "AssignmentStartDate"
            };
            SOSKeyValuePair[10] =
            new KeyValuePair()
            {
                Key = "AssignmentEndDate"
            };
            SOSKeyValuePair[11] =
            new KeyValuePair()
            {
                Key = "FirstSegStartDate"
            };
            SOSKeyValuePair[12] =
            new KeyValuePair()
            {
                Key = "FirstSegEndDate"
            };
        }
    }
}
