/*
 * Handles service quote requests. It stores a quote and its line items through ServiceQuoteDAL,
 * updates a quote's receiver, status and remark, and reads per-company notification settings.
 * SendSMS and SendEmail send the quote to technicians, and to any configured general recipients,
 * from database templates. They pick the template source by the IntegrateWithePriroRia setting,
 * then fill the placeholders from the unit, customer, employee, optional service order, partner
 * contacts and item list before handing the text to the SMS or Email sender. The only shared state
 * is the static className, and each data method builds its own data-access objects.
 * SaveQuoteDetails, UpdateQuoteDetails, SendSMS and SendEmail trace when logging is on, log
 * failures with their parameters and rethrow; SendSMS, SendEmail and ServiceQuoteSetting also turn
 * missing-table index errors into a generic database message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using pribeVik.Logging;
using pribeVik.DataLibrary;
using pribeVik.Settings;
using pribeVik.Common.Core;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Notification;
using System.Data;


namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Holds no instance state, only the static className used for one log name, so no method
    /// depends on another having been called first on the same object.
    /// </summary>
    public class ServiceQuoteManager
    {
        #region SaveQuoteDetails

        /// <summary>
        /// To save the service quote details.
        /// </summary>
        /// <param name="Unitdetails">object Unitdetails</param>
        /// <param name="Cusdetails">object Cusdetails</param>
        /// <param name="Mobileno">string Recipient mobile</param>
        /// <param name="Email">string Recipient email id</param>
        /// <param name="Notes">string p_notes</param>
        /// <param name="employee">object employee</param>
        /// <param name="itemdetails">object itemdetails</param>
        public int SaveQuoteDetails(UnitDetails Unitdetails, CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, Employee employee, ItemDetails[] itemdetails)
        {
            // METHOD_NAME is the plain method name written into every log entry. logdetails stays
            // empty unless tracing is on, and the catch block uses that emptiness as its signal to
            // build the parameter text itself.
            string METHOD_NAME = "SaveQuoteDetails";
            string logdetails = string.Empty;
            int returnInt;
            try
            {
                // Tracing needs both the global LoggingConstants switch and the per-employee
                // check. Because of the &&, the employee lookup is skipped entirely when the
                // global switch is off. The exception entry in the catch block is written whatever
                // this value is.
                Boolean logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                // Log the service request details for this method.
                if (logEnable)
                {
                    // With tracing on, Email, Notes and Mobileno are dereferenced through ToString
                    // here, so each must be non-null on that path. With tracing off they are only
                    // passed through to the DAL.
                    logdetails = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine +
                                 "Email:" + Email.ToString() + Environment.NewLine +
                                 "Notes:" + Notes.ToString() + Environment.NewLine +
                                 "Mobileno:" + Mobileno.ToString() + Environment.NewLine +
                                 "CustomerID:" + Cusdetails.CustomerID + Environment.NewLine +
                                 "EmpTimezone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                 "EmpSC:" + employee.ServiceCenter + Environment.NewLine;
                    // The start entry carries the parameter text; the two empty strings and the
                    // third one fill the message and stack-trace slots that only exception entries
                    // use.
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, logdetails, "", "", "");
                }
                // returnInt is reset before the save, so it only ever holds the value the header
                // save returns.
                returnInt = 0;
                ServiceQuoteDAL objQuotation = new ServiceQuoteDAL();
                // The header is saved first because every item save below needs the value it
                // returns. That value is handed to the caller only if all the item saves after it
                // also succeed; any failure goes to the catch and is rethrown.
                returnInt = objQuotation.SaveQuoteDetails(Unitdetails, Cusdetails, Mobileno, Email, Notes, employee);
                // A null item array means a quote header with no items, the same outcome as an
                // empty array. Items are written one at a time, in array order.
                if (itemdetails != null)
                {
                    foreach (ItemDetails itemlist in itemdetails)
                    {
                        // Each item is keyed by the header's return value as decimal text, so a
                        // header result of 1042 is passed as "1042". The same employee object is
                        // passed to every item save.
                        objQuotation.SaveItemDetails(itemlist, returnInt.ToString(), employee);
                    }
                }
                // The end entry is written only when tracing is on, mirroring the start entry, so
                // a traced call produces a start/end pair.
                if (logEnable)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END);
                }
                return returnInt;
            }
            catch (Exception ex)
            {
                // When tracing was off, the parameter text was never built, so it is built here
                // and the exception entry still records the caller and inputs. When tracing was
                // on, the text from the start entry is reused. This version leaves out Mobileno.
                if (logdetails == string.Empty)
                {
                    logdetails = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine +
                                 "Email:" + Email.ToString() + Environment.NewLine +
                                 "Notes:" + Notes.ToString() + Environment.NewLine +
                                 "CustomerID:" + Cusdetails.CustomerID + Environment.NewLine +
                                 "EmpTimezone:" + employee.EmployeeTimeZone + Environment.NewLine +
                                 "EmpSC:" + employee.ServiceCenter + Environment.NewLine;
                }
                // The exception entry is written regardless of both trace flags, with the
                // exception message and stack trace in their own fields next to the parameter
                // text.
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, logdetails, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception object with its original stack, so the
                // caller sees the DAL's own error rather than a wrapped one.
                throw;
            }
        }

        #endregion

        #region UpdateQuoteDetails

        /// <summary>
        /// To update the service quote details.
        /// </summary>
        /// <param name="SQRID">int Service quote ID</param>
        /// <param name="ReceiverID">string Receiver ID</param>
        /// <param name="Status">string Status</param>
        /// <param name="Remark">string Remark</param>
        /// <param name="employee">object employee</param>         
        public void UpdateQuoteDetails(int SQRID, string ReceiverID, string Status, string Remark, Employee employee)
        {
            // Uses the same logging pattern as SaveQuoteDetails: tracing is gated on the global
            // switch and the employee, and failures are logged with the parameters and then
            // rethrown unchanged.
            string METHOD_NAME = "UpdateQuoteDetails";
            string logdetails = string.Empty;
            try
            {
                // The employee number serves both as the trace-flag key and as the identity
                // written to the log and to the DAL update.
                Boolean logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                // Log the service request details for this method.
                if (logEnable)
                {
                    // With tracing on, the parameter text is built up front, but it is only
                    // written if an exception occurs; a normal run logs just the end marker below.
                    logdetails = "Parameters - ReceiverID:" + ReceiverID + Environment.NewLine +
                                 "Status:" + Status + Environment.NewLine +
                                 "Remark:" + Remark + Environment.NewLine;
                }

                ServiceQuoteDAL objQuotation = new ServiceQuoteDAL();
                // The employee object is reduced to its number for the update. SQRID is never
                // placed in the log text, so exception entries identify the request only through
                // ReceiverID, Status and Remark.
                objQuotation.UpdateQuoteDetails(SQRID, ReceiverID, Status, Remark, employee.EmployeeNo);
                if (logEnable)
                {
                    // The end marker is the only entry a successful traced call writes.
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // This text is rebuilt only when tracing was off, so the exception entry always
                // carries the receiver, status and remark that were being written.
                if (logdetails == string.Empty)
                {
                    logdetails = "Parameters - ReceiverID:" + ReceiverID + Environment.NewLine +
                                 "Status:" + Status + Environment.NewLine +
                                 "Remark:" + Remark + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, logdetails, "", ex.Message, ex.StackTrace);
                // The original exception propagates with its stack intact after being logged.
                throw;
            }
        }

        #endregion

        #region SendSMS

        /// <summary>
        /// To Send SMS
        /// </summary>
        /// <param name="ContactNo">string ContactNo</param>
        /// <param name="Exists">bool Exists</param>
        /// <param name="Unitdetails">object Unitdetails</param>
        /// <param name="Cusdetails">object Cusdetails</param>
        /// <param name="employee">object employee</param>
        /// <param name="itemdetails">object itemdetails</param>
        /// <returns>object ServiceQuoteRequestNotification</returns>
        public ServiceQuoteRequestNotification[] SendSMS(string ContactNo, bool Exists, UnitDetails Unitdetails, CustomerDetails Cusdetails, Employee employee, ItemDetails[] itemdetails, ServiceOrder objServiceOrder)
        {
            // Builds one technician SMS and, when configured, one general SMS from database
            // templates, then sends them through SMS.sendSMS. The result is the notification array
            // from the last send made; when nothing is sent, the pre-sized array below comes back
            // with every entry null.
            string METHOD_NAME = "SendSMS";
            string logdetails = string.Empty;
            // Sized by the number of pieces ContactNo splits into on ';', ',', ':', space and '|',
            // counting empty pieces. For example, "111;222, 333" gives 4, because ", " yields an
            // empty piece. An empty ContactNo still gives one slot. This runs before the try, so a
            // null ContactNo throws without an exception log entry.
            ServiceQuoteRequestNotification[] objNoti = new ServiceQuoteRequestNotification[ContactNo.Split(new char[] { ';', ',', ':', ' ', '|' }).Count()];
            try
            {
                Boolean logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                // Log the service request details for this method.
                if (logEnable)
                {
                    // The parameter text for the start entry; the Exists value and unit number are
                    // joined without a line break between them.
                    logdetails = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine +
                        "ContactNo:" + ContactNo + Environment.NewLine +
                         "CustomerID:" + Cusdetails.CustomerID + Environment.NewLine +
                         "Exists:" + Exists.ToString() + "UnitNo:" + Unitdetails.UnitNo;

                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, logdetails, "", "", "");
                }
                // Named after request validation, but it holds the template set loaded on the
                // integration path; the other path uses objDS.
                DataSet incomingRequestsValidationDs = new DataSet();
                String finalSMSBody = String.Empty;
                // One SMS sender instance is used for every send in this call, technician and
                // general alike.
                SMS incomingService = new SMS();
                // flag1 and flag2 record that the "Parts:" and "Labor:" headers were written, so
                // each appears once. flag3 and flag4 record that at least one part or labor item
                // was added, and they decide whether the PartDetails and LaborDetails tokens get
                // the list or an empty string.
                bool flag1 = false;
                bool flag2 = false;
                bool flag3 = false;
                bool flag4 = false;
                // strParts and strLabors collect the item text while looping; strPartsReq and
                // strLaborsReq receive it only when at least one item of that type exists.
                StringBuilder strParts = new StringBuilder();
                StringBuilder strPartsReq = new StringBuilder();
                StringBuilder strLabors = new StringBuilder();
                StringBuilder strLaborsReq = new StringBuilder();
                ServiceQuoteDAL objQuotation = new ServiceQuoteDAL();
                // isToSendMail gates the technician SMS and genFlag gates the general SMS.
                // Genemailsmsto and Genemailsmscc hold the general recipients, and finalSMSCeBody
                // holds the general template, which stays empty unless a general SMS template is
                // found.
                Boolean isToSendMail = false;
                Boolean genFlag = false;
                string Genemailsmsto = "";
                string Genemailsmscc = "";
                string finalSMSCeBody = String.Empty;
                DataSet objDS;
                // The integration setting picks the template source. One source is a two-table
                // settings/templates set keyed by request type; the other is a single row of body
                // and SendMail flag from GetSMSBody.
                if (ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia)
                {
                    string emailGenKeys = "";
                    // Exists selects the template key: true for a quote on existing equipment,
                    // false for new equipment. The same value later decides which group of
                    // placeholders is filled.
                    if (Exists == true)
                    {
                        emailGenKeys = "ServiceQuoteRequestExistEquip";
                    }
                    else
                    {
                        emailGenKeys = "ServiceQuoteRequestNewEquip";
                    }
                    // Table 0 is read as per-recipient settings (SendToName, SMS, SMSGenTo,
                    // SMSGenCc) and table 1 as templates (SendToName, Type, Body); the culture,
                    // company, service center and employee scope the lookup.
                    incomingRequestsValidationDs = objQuotation.GetEpriroRiaEMAILSMSSubjectBody(emailGenKeys, employee.CultureID, employee.Company, employee.ServiceCenter, employee.EmployeeNo);
                    // Both tables must have rows. If the set holds only one table, Tables[1]
                    // throws IndexOutOfRangeException from DataTableCollection.get_Item, which the
                    // first catch turns into the generic database error. When the check fails,
                    // both bodies stay empty and neither SMS is sent.
                    if (incomingRequestsValidationDs != null && incomingRequestsValidationDs.Tables.Count > 0 && incomingRequestsValidationDs.Tables[0].Rows.Count > 0 && incomingRequestsValidationDs.Tables[1].Rows.Count > 0)
                    {
                        DataTable dt = null;
                        // Comparisons are lower-cased, so "Technician" and "IMMEDIATE" match. When
                        // no technician row has SMS set to immediate, the technician SMS is not
                        // sent, though the general SMS can still go out, because that path does
                        // not look at this column.
                        var emailRows = incomingRequestsValidationDs.Tables[0].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "technician" && r.Field<string>("SMS").ToLower() == "immediate");
                        if (emailRows.Any())
                        {
                            dt = emailRows.CopyToDataTable();
                        }
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Only technician templates of type "sms" qualify; the repeated
                            // ToLower does not change the result.
                            var smsRows = incomingRequestsValidationDs.Tables[1].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "technician" && r.Field<string>("Type").ToLower().ToLower() == "sms");
                            if (smsRows.Any())
                            {
                                DataTable objDVTemp = smsRows.CopyToDataTable();
                                // Only the first matching template row is used, taken after
                                // CopyToDataTable; its Body becomes the technician text, and
                                // finding it is what enables the technician send.
                                finalSMSBody = objDVTemp.Rows[0]["Body"].ToString();
                                isToSendMail = true;
                            }
                        }
                        // Only the first technician row supplies the general recipients. The loop
                        // stops at it even when its SMSGenTo and SMSGenCc are empty, so later
                        // technician rows are never looked at.
                        for (int i = 0; i < incomingRequestsValidationDs.Tables[0].Rows.Count; i++)
                        {
                            if (Convert.ToString(incomingRequestsValidationDs.Tables[0].Rows[i]["SendToName"]).ToLower() == "technician")
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(incomingRequestsValidationDs.Tables[0].Rows[i]["SMSGenTo"])))
                                {
                                    // An empty value leaves the recipient string as "", which the
                                    // checks below treat as no recipient.
                                    Genemailsmsto = Convert.ToString(incomingRequestsValidationDs.Tables[0].Rows[i]["SMSGenTo"]);
                                }
                                if (!string.IsNullOrEmpty(Convert.ToString(incomingRequestsValidationDs.Tables[0].Rows[i]["SMSGenCc"])))
                                {
                                    Genemailsmscc = Convert.ToString(incomingRequestsValidationDs.Tables[0].Rows[i]["SMSGenCc"]);
                                }
                                break;
                            }
                        }
                        // The general template is loaded only when at least one general recipient
                        // is set. genFlag is raised only when a "general to" SMS template also
                        // exists, so recipients without a template receive nothing.
                        if (!string.IsNullOrEmpty(Genemailsmsto) || !string.IsNullOrEmpty(Genemailsmscc))
                        {
                            var generalRows = incomingRequestsValidationDs.Tables[1].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "general to" && r.Field<string>("Type").ToLower().ToLower() == "sms");
                            if (generalRows.Any())
                            {
                                DataTable objDVTemp = generalRows.CopyToDataTable();
                                finalSMSCeBody = objDVTemp.Rows[0]["Body"].ToString();
                                genFlag = true;
                            }
                        }
                    }
                }
                else
                {
                    // The culture id is passed as a string on this path. No general SMS is
                    // possible here, because genFlag and the general recipients are never set.
                    objDS = objQuotation.GetSMSBody(Exists, System.Convert.ToString(employee.CultureID), employee.Company, employee.ServiceCenter, employee.EmployeeNo);
                    if (objDS != null && objDS.Tables.Count > 0 && objDS.Tables[0].Rows.Count > 0)
                    {
                        // The first row's Body is the template; any further rows are ignored.
                        finalSMSBody = objDS.Tables[0].Rows[0]["Body"].ToString();
                        // The SendMail column, converted to bool, decides whether the technician
                        // SMS is sent at all; a DBNull value there would make the conversion
                        // throw, which the generic catch logs and rethrows.
                        isToSendMail = Convert.ToBoolean(objDS.Tables[0].Rows[0]["SendMail"]);
                    }
                }
                // Partner contacts for the customer are fetched once and used for both bodies.
                // Only the first row's ContactNumber and Email are used, and "NA" stands in when
                // no row comes back.
                DataSet suspendedSOSsSetting = objQuotation.GetBusinessPartnerContacts(employee.Company, Cusdetails.CustomerID, employee.EmployeeNo);

                // Placeholders are matched in their HTML-escaped form, "&lt;%Name%&gt;", as the
                // stored templates hold them. A template written with a literal "<%Name%>" would
                // be left untouched here.
                if (objServiceOrder != null)
                {
                    //To Replace WorkOrder
                    if (finalSMSBody.Contains("&lt;%WorkOrder%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%WorkOrder%&gt;", objServiceOrder.ServiceOrderNo + "-" + objServiceOrder.ServiceOrderSegmentNo);
                    //To Replace JobDescription
                    if (finalSMSBody.Contains("&lt;%JobDescription%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%JobDescription%&gt;", objServiceOrder.JobCode + "-" + objServiceOrder.JobDescription);
                    //To Replace Segment Descriptionf
                    if (finalSMSBody.Contains("&lt;%SegmentDescription%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%SegmentDescription%&gt;", objServiceOrder.ServiceOrderDescription);


                    //To Replace WorkOrder
                    if (!string.IsNullOrEmpty(finalSMSCeBody))
                    {
                        // The general body gets the same service order values as the technician
                        // body, and is skipped when no general template was loaded. For example,
                        // ServiceOrderNo 5001 with segment 2 gives "5001-2", and job code J1 with
                        // description "Pump" gives "J1-Pump".
                        if (finalSMSCeBody.Contains("&lt;%WorkOrder%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%WorkOrder%&gt;", objServiceOrder.ServiceOrderNo + "-" + objServiceOrder.ServiceOrderSegmentNo);
                        //To Replace JobDescription
                        if (finalSMSCeBody.Contains("&lt;%JobDescription%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%JobDescription%&gt;", objServiceOrder.JobCode + "-" + objServiceOrder.JobDescription);
                        //To Replace Segment Description
                        if (finalSMSCeBody.Contains("&lt;%SegmentDescription%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%SegmentDescription%&gt;", objServiceOrder.ServiceOrderDescription);
                    }

                }
                else
                {
                    //To Replace WorkOrder
                    if (finalSMSBody.Contains("&lt;%WorkOrder%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%WorkOrder%&gt;", "NA");
                    //To Replace JobDescription
                    if (finalSMSBody.Contains("&lt;%JobDescription%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%JobDescription%&gt;", "NA");
                    //To Replace Segment Description
                    if (finalSMSBody.Contains("&lt;%SegmentDescription%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%SegmentDescription%&gt;", "NA");

                    // Without a service order, the work order, job and segment tokens become "NA"
                    // in both bodies, so no raw token reaches the recipient.
                    if (!string.IsNullOrEmpty(finalSMSCeBody))
                    {
                        //To Replace WorkOrder
                        if (finalSMSCeBody.Contains("&lt;%WorkOrder%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%WorkOrder%&gt;", "NA");
                        //To Replace JobDescription
                        if (finalSMSCeBody.Contains("&lt;%JobDescription%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%JobDescription%&gt;", "NA");
                        //To Replace Segment Description
                        if (finalSMSCeBody.Contains("&lt;%SegmentDescription%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%SegmentDescription%&gt;", "NA");
                    }
                }


                // To Replace Customer Contact
                if (suspendedSOSsSetting != null && suspendedSOSsSetting.Tables.Count > 0 && suspendedSOSsSetting.Tables[0].Rows.Count > 0)
                {
                    //To Replace Customer Contact
                    if (finalSMSBody.Contains("&lt;%CustomerContact%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%CustomerContact%&gt;", System.Convert.ToString(suspendedSOSsSetting.Tables[0].Rows[0]["ContactNumber"]));

                    //To Replace Email
                    if (finalSMSBody.Contains("&lt;%CustomerEmail%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%CustomerEmail%&gt;", System.Convert.ToString(suspendedSOSsSetting.Tables[0].Rows[0]["Email"]));

                    // Both bodies read the same first contact row, so technician and general
                    // recipients see the same customer contact details.
                    if (!string.IsNullOrEmpty(finalSMSCeBody))
                    {
                        //To Replace Customer Contact
                        if (finalSMSCeBody.Contains("&lt;%CustomerContact%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%CustomerContact%&gt;", System.Convert.ToString(suspendedSOSsSetting.Tables[0].Rows[0]["ContactNumber"]));
                        if (finalSMSCeBody.Contains("&lt;%CustomerEmail%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%CustomerEmail%&gt;", System.Convert.ToString(suspendedSOSsSetting.Tables[0].Rows[0]["Email"]));
                    }

                }
                else
                {
                    //To Replace Customer Contact
                    if (finalSMSBody.Contains("&lt;%CustomerContact%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%CustomerContact%&gt;", "NA");

                    //To Replace Email
                    if (finalSMSBody.Contains("&lt;%CustomerEmail%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%CustomerEmail%&gt;", "NA");
                    // With no contact rows, the contact and email tokens become "NA" in whichever
                    // bodies were loaded.
                    if (!string.IsNullOrEmpty(finalSMSCeBody))
                    {
                        //To Replace Customer Contact
                        if (finalSMSCeBody.Contains("&lt;%CustomerContact%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%CustomerContact%&gt;", "NA");

                        //To Replace Email
                        if (finalSMSCeBody.Contains("&lt;%CustomerEmail%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%CustomerEmail%&gt;", "NA");
                    }

                }

                // For existing equipment, the serial, unit, customer, employee and manufacturer
                // tokens are filled; manufacturer "Maker" with code "MK" gives "Maker [MK]".
                // Replacements run in a fixed order, so text inserted by an earlier step that
                // itself holds a token is replaced by a later step.
                if (Exists == true)
                {
                    //To Replace SerialNumber
                    if (finalSMSBody.Contains("&lt;%SerialNumber%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%SerialNumber%&gt;", Unitdetails.SerialNo);

                    //To Replace Equipment Number
                    if (finalSMSBody.Contains("&lt;%UnitNumber%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%UnitNumber%&gt;", Unitdetails.UnitNo);

                    //To Replace Customer
                    if (finalSMSBody.Contains("&lt;%Customer%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%Customer%&gt;", Cusdetails.CustomerName);

                    //To Replace Employee
                    if (finalSMSBody.Contains("&lt;%Employee%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                    //To Replace Manufacturer
                    if (finalSMSBody.Contains("&lt;%Manufacturer%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%Manufacturer%&gt;", Unitdetails.Manufacturer + " [" + Unitdetails.ManufacturerCode + "]");

                    // The general body gets the same equipment values as the technician body,
                    // again only when a general template exists.
                    if (!string.IsNullOrEmpty(finalSMSCeBody))
                    {
                        //To Replace SerialNumber
                        if (finalSMSCeBody.Contains("&lt;%SerialNumber%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%SerialNumber%&gt;", Unitdetails.SerialNo);

                        //To Replace Equipment Number
                        if (finalSMSCeBody.Contains("&lt;%UnitNumber%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%UnitNumber%&gt;", Unitdetails.UnitNo);

                        //To Replace Customer
                        if (finalSMSCeBody.Contains("&lt;%Customer%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%Customer%&gt;", Cusdetails.CustomerName);

                        //To Replace Employee
                        if (finalSMSCeBody.Contains("&lt;%Employee%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                        //To Replace Manufacturer
                        if (finalSMSCeBody.Contains("&lt;%Manufacturer%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%Manufacturer%&gt;", Unitdetails.Manufacturer + " [" + Unitdetails.ManufacturerCode + "]");
                    }
                    // Items become a plain-text list. Each part adds " (code-qty)" after a single
                    // "Parts:" header, and each labor item does the same after "\nLabor:". Item
                    // types other than exactly "parts" or "labors" (case-sensitive) are skipped.
                    // Example: P1 x2, L7 x3, P9 x1 gives "Parts: (P1-2) (P9-1)" and "\nLabor:
                    // (L7-3)".
                    if (itemdetails != null)
                    {
                        foreach (ItemDetails itemlist in itemdetails)
                        {
                            // This first test only writes the header once; the second test below
                            // appends the item itself, so a header always precedes its first
                            // entry.
                            if (itemlist.ItemType == "parts")
                            {
                                if (flag1 == false)
                                {

                                    strParts.Append("Parts:");
                                    flag1 = true;
                                }
                            }
                            else if (itemlist.ItemType == "labors")
                            {
                                if (flag2 == false)
                                {

                                    // The existing-equipment labor header starts with a newline,
                                    // so it sits on its own line after the parts list; the
                                    // new-equipment branch writes "Labor:" without it.
                                    strLabors.Append("\nLabor:");
                                    flag2 = true;
                                }
                            }
                            // Items are appended in array order, so parts and labor keep the order
                            // in which the caller listed them within each group.
                            if (itemlist.ItemType == "parts")
                            {
                                strParts.Append(" (" + itemlist.ItemCode + "-" + Convert.ToString(itemlist.Quantity) + ")");
                                flag3 = true;
                            }
                            else if (itemlist.ItemType == "labors")
                            {
                                strLabors.Append(" (" + itemlist.ItemCode + "-" + Convert.ToString(itemlist.Quantity) + ")");
                                flag4 = true;
                            }
                        }
                        // The Req builders receive the lists only when an item of that type was
                        // added, so with no parts strPartsReq stays empty.
                        if (flag3)
                        {
                            strPartsReq.Append(strParts);
                        }
                        if (flag4)
                        {
                            strLaborsReq.Append(strLabors);
                        }

                    }
                    // With no parts the token is replaced by an empty string, so the SMS never
                    // shows a raw PartDetails placeholder.
                    if (flag3 == true)
                    {
                        //To Replace Part Details
                        if (finalSMSBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%PartDetails%&gt;", strPartsReq.ToString());
                        if (!string.IsNullOrEmpty(finalSMSCeBody) && finalSMSCeBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%PartDetails%&gt;", strPartsReq.ToString());
                    }
                    else
                    {
                        //To Replace Part Details
                        if (finalSMSBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%PartDetails%&gt;", "");
                        // finalSMSCeBody starts as an empty string and only ever receives template
                        // text, so it can be tested here without a null check.
                        if (finalSMSCeBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%PartDetails%&gt;", "");
                    }
                    // Labor details follow the same rule: the collected list when any labor item
                    // exists, otherwise an empty string in both bodies.
                    if (flag4 == true)
                    {
                        //To Replace Labor Details
                        if (finalSMSBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%LaborDetails%&gt;", strLaborsReq.ToString());
                        if (finalSMSCeBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%LaborDetails%&gt;", strLaborsReq.ToString());
                    }
                    else
                    {
                        //To Replace Labor Details
                        if (finalSMSBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%LaborDetails%&gt;", "");
                        if (finalSMSCeBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%LaborDetails%&gt;", "");
                    }
                }
                else
                {
                    //To Replace Equipment Details
                    if (finalSMSBody.Contains("&lt;%EquipmentDetails%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%EquipmentDetails%&gt;", Unitdetails.UnitNo);

                    //To Replace Customer
                    if (finalSMSBody.Contains("&lt;%Customer%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%Customer%&gt;", Cusdetails.CustomerName);

                    //To Replace Employee
                    if (finalSMSBody.Contains("&lt;%Employee%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                    //To Replace Manufacturer
                    if (finalSMSBody.Contains("&lt;%Manufacturer%&gt;"))
                        finalSMSBody = finalSMSBody.Replace("&lt;%Manufacturer%&gt;", "N/A [N/A]");

                    // In the new-equipment branch, EquipmentDetails takes the unit number and
                    // Manufacturer takes the fixed "N/A [N/A]" in both bodies. SerialNumber and
                    // UnitNumber tokens are not filled on this path.
                    if (!string.IsNullOrEmpty(finalSMSCeBody))
                    {
                        //To Replace Equipment Details
                        if (finalSMSCeBody.Contains("&lt;%EquipmentDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%EquipmentDetails%&gt;", Unitdetails.UnitNo);

                        //To Replace Customer
                        if (finalSMSCeBody.Contains("&lt;%Customer%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%Customer%&gt;", Cusdetails.CustomerName);

                        //To Replace Employee
                        if (finalSMSCeBody.Contains("&lt;%Employee%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                        //To Replace Manufacturer
                        if (finalSMSCeBody.Contains("&lt;%Manufacturer%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%Manufacturer%&gt;", "N/A [N/A]");
                    }
                    // The item list is built the same way as for existing equipment, and the
                    // builders start empty because only one of the two branches runs per call.
                    if (itemdetails != null)
                    {
                        foreach (ItemDetails itemlist in itemdetails)
                        {
                            if (itemlist.ItemType == "parts")
                            {
                                if (flag1 == false)
                                {
                                    strParts.Append("Parts:");
                                    flag1 = true;
                                }
                            }
                            else if (itemlist.ItemType == "labors")
                            {
                                if (flag2 == false)
                                {
                                    // Example: parts P1 x2 and labor L7 x3 yield "Parts: (P1-2)"
                                    // and "Labor: (L7-3)", so a template that puts both tokens on
                                    // one line shows them on one line.
                                    strLabors.Append("Labor:");
                                    flag2 = true;
                                }
                            }

                            if (itemlist.ItemType == "parts")
                            {
                                strParts.Append(" (" + itemlist.ItemCode + "-" + Convert.ToString(itemlist.Quantity) + ")");
                                flag3 = true;
                            }
                            else if (itemlist.ItemType == "labors")
                            {
                                strLabors.Append(" (" + itemlist.ItemCode + "-" + Convert.ToString(itemlist.Quantity) + ")");
                                flag4 = true;
                            }
                        }
                        if (flag3)
                        {
                            strPartsReq.Append(strParts);
                        }
                        if (flag4)
                        {
                            strLaborsReq.Append(strLabors);
                        }

                    }
                    // As in the existing-equipment branch, an absent item type removes its token
                    // rather than leaving it in the text.
                    if (flag3 == true)
                    {
                        //To Replace Part Details
                        if (finalSMSBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%PartDetails%&gt;", strPartsReq.ToString());
                        if (finalSMSCeBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%PartDetails%&gt;", strPartsReq.ToString());
                    }
                    else
                    {
                        //To Replace Part Details
                        if (finalSMSBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%PartDetails%&gt;", "");
                        if (finalSMSCeBody.Contains("&lt;%PartDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%PartDetails%&gt;", "");
                    }
                    if (flag4 == true)
                    {
                        //To Replace Labor Details
                        if (finalSMSBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%LaborDetails%&gt;", strLaborsReq.ToString());
                        if (finalSMSCeBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%LaborDetails%&gt;", strLaborsReq.ToString());
                    }
                    else
                    {
                        //To Replace Labor Details
                        if (finalSMSBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSBody = finalSMSBody.Replace("&lt;%LaborDetails%&gt;", "");
                        if (finalSMSCeBody.Contains("&lt;%LaborDetails%&gt;"))
                            finalSMSCeBody = finalSMSCeBody.Replace("&lt;%LaborDetails%&gt;", "");
                    }
                }
                // The technician SMS goes out only when a template enabled it and ContactNo is
                // non-empty. Before sending, ';', ':' and '|' become commas, so "111;222|333"
                // becomes "111,222,333" and the sender gets one comma-separated list.
                if (isToSendMail == true && !string.IsNullOrEmpty(ContactNo))
                {
                    ContactNo = ContactNo.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ",");
                    objNoti = incomingService.sendSMS(finalSMSBody, ContactNo);
                }
                // The general SMS is sent separately to the To list and then to the Cc list, with
                // the same body. Each call replaces objNoti, so the returned array reflects only
                // the last send.
                if (genFlag)
                {
                    if (!string.IsNullOrEmpty(Genemailsmsto))
                    {
                       
                        Genemailsmsto = Genemailsmsto.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ",");
                        // The To list is normalized to commas the same way as ContactNo before
                        // sending.
                        objNoti = incomingService.sendSMS(finalSMSCeBody, Genemailsmsto);

                    }
                    if (!string.IsNullOrEmpty(Genemailsmscc))
                    {
                        Genemailsmscc = Genemailsmscc.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ",");
                        // The Cc list is sent as its own batch with the same general body, after
                        // the To list.
                        objNoti = incomingService.sendSMS(finalSMSCeBody, Genemailsmscc);

                    }
                }

                // Reached only when every send returned without throwing.
                if (logEnable)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // The parameter text is built here when tracing was off, so the exception entry is
                // complete either way.
                if (logdetails == string.Empty)
                {
                    logdetails = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine +
                        "ContactNo:" + ContactNo + Environment.NewLine +
                         "CustomerID:" + Cusdetails.CustomerID + Environment.NewLine +
                         "Exists:" + Exists.ToString() + "UnitNo:" + Unitdetails.UnitNo;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, logdetails, "", ex.Message, ex.StackTrace);
                // An index error raised while fetching a table from a DataSet, such as Tables[1]
                // on a single-table result, is logged in full. It is then replaced by a plain
                // Exception with a generic message, so the caller sees neither the original type
                // nor its stack. Any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                // Every other failure, including errors from the sender or DAL, is logged with the
                // parameters and rethrown as is.
                if (logdetails == string.Empty)
                {
                    logdetails = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + Environment.NewLine +
                        "ContactNo:" + ContactNo + Environment.NewLine +
                         "CustomerID:" + Cusdetails.CustomerID + Environment.NewLine +
                         "Exists:" + Exists.ToString() + "UnitNo:" + Unitdetails.UnitNo;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, logdetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Reached only after a normal run; it holds either the last sendSMS result or the
            // unfilled pre-sized array.
            return objNoti;
        }

        #endregion

        #region SendEmail

        /// <summary>
        /// To Send Email
        /// </summary>
        /// <param name="Emails">string Emails</param>
        /// <param name="Exists">bool Exists</param>
        /// <param name="Unitdetails">object Unitdetails</param>
        /// <param name="Cusdetails">object Cusdetails</param>
        /// <param name="employee">object employee</param>
        /// <param name="Notes">string Notes</param>
        /// <param name="itemdetails">object itemdetails</param>
        /// <returns>object ServiceQuoteRequestNotification</returns>
        public ServiceQuoteRequestNotification[] SendEmail(string Emails, bool Exists, UnitDetails Unitdetails, CustomerDetails Cusdetails, Employee employee, string Notes, ItemDetails[] itemdetails, ServiceOrder objServiceOrder)
        {
            // SendEmail's log entries are named "ServiceQuoteManager.SendEmail" through the static
            // className, whereas the other methods use their plain names.
            string METHOD_NAME = className + ".SendEmail";
            string logdetails = string.Empty;
            // Sized like SendSMS's array, by splitting Emails on the same five separators. Only
            // slot 0 is filled below, and Split always yields at least one piece, so that slot
            // exists. A null Emails throws here, before the try.
            ServiceQuoteRequestNotification[] objNoti = new ServiceQuoteRequestNotification[Emails.Split(new char[] { ';', ',', ':', ' ', '|' }).Count()];
            try
            {
                Boolean logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);

                // Log the service request details for this method.
                if (logEnable)
                {
                    // The start entry includes the service order number only when one was passed,
                    // so a null service order never has to be dereferenced here.
                    if (objServiceOrder != null)
                    {
                        logdetails = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                            "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                            "SOS:" + objServiceOrder.ServiceOrderNo.ToString() + Environment.NewLine +
                            "Customer:" + Cusdetails.CustomerName + "(" + Cusdetails.CustomerID + ")" + Environment.NewLine +
                            "Exists:" + Exists.ToString() + Environment.NewLine;

                    }
                    else
                    {
                        logdetails = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                            "Customer:" + Cusdetails.CustomerName + "(" + Cusdetails.CustomerID + ")" + Environment.NewLine +
                            "Exists:" + Exists.ToString() + Environment.NewLine;
                    }
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, logdetails, "", "", "");
                }

                // gbEmailSubject receives the technician template's Body column and
                // gbEmailSubjectCe its Subject column. gbEmailBody and Content take the Body and
                // Subject of the general template. Despite its name, gbEmailSubject is therefore
                // the technician HTML body.
                string gbEmailBody = "";
                string gbEmailSubject = "";
                string Content = "";
                string gbEmailSubjectCe = "";
                DataSet templateDS;
                bool isToSendMail = false;
                StringBuilder strParts = new StringBuilder();
                StringBuilder strPartsReq = new StringBuilder();
                StringBuilder strLabors = new StringBuilder();
                StringBuilder strLaborsReq = new StringBuilder();
                // This dictionary is replaced by GetSMTPDetails before any use.
                Dictionary<string, string> SMTPDetails = new Dictionary<string, string>();
                Email objemail = new Email();
                ServiceQuoteDAL objQuotation = new ServiceQuoteDAL();

                // flag1 and flag2 mark that at least one part or labor row was added, deciding
                // whether each HTML table is produced at all.
                bool flag1 = false;
                bool flag2 = false;
                Boolean genFlag = false;
                string Genemailsmsto = "";
                string Genemailsmscc = "";
                // incomingIntegration records which template source was used and is passed to
                // GetSMTPDetails, so the mail settings follow the same integration choice as the
                // templates.
                bool incomingIntegration = false;
                if (ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia)
                {
                    string emailGenKeys = "";
                    incomingIntegration = true;
                    if (Exists == true)
                    {
                        emailGenKeys = "ServiceQuoteRequestExistEquip";
                    }
                    else
                    {
                        emailGenKeys = "ServiceQuoteRequestNewEquip";
                    }
                    // Same two-table layout as in SendSMS, but table 0's Email, EmailGenTo and
                    // EmailGenCC columns are read instead of the SMS ones.
                    templateDS = objQuotation.GetEpriroRiaEMAILSMSSubjectBody(emailGenKeys, employee.CultureID, employee.Company, employee.ServiceCenter, employee.EmployeeNo);
                    // If the set has only one table, Tables[1] throws and the first catch reports
                    // the generic database error; if either table is empty, no mail is prepared
                    // and both sends are skipped.
                    if (templateDS != null && templateDS.Tables.Count > 0 && templateDS.Tables[0].Rows.Count > 0 && templateDS.Tables[1].Rows.Count > 0)
                    {
                        DataTable dt = null;
                        // A technician row must have Email set to "immediate" (any case) for the
                        // technician mail to be prepared. Otherwise isToSendMail stays false,
                        // while the general mail may still go out.
                        var emailRows = templateDS.Tables[0].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "technician" && r.Field<string>("Email").ToLower() == "immediate");
                        if (emailRows.Any())
                        {
                            dt = emailRows.CopyToDataTable();
                        }
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            var technicianRows = templateDS.Tables[1].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "technician" && r.Field<string>("Type").ToLower().ToLower() == "email");
                            if (technicianRows.Any())
                            {
                                DataTable objDVTemp = technicianRows.CopyToDataTable();
                                // Only the first technician email template is used; its Body and
                                // Subject go into the technician body and subject variables.
                                gbEmailSubject = objDVTemp.Rows[0]["Body"].ToString();
                                gbEmailSubjectCe = objDVTemp.Rows[0]["Subject"].ToString();
                                isToSendMail = true;
                            }
                        }
                        // As in SendSMS, the loop stops at the first technician row, so only that
                        // row's general To and Cc addresses are taken.
                        for (int rowIndex = 0; rowIndex < templateDS.Tables[0].Rows.Count; rowIndex++)
                        {
                            if (Convert.ToString(templateDS.Tables[0].Rows[rowIndex]["SendToName"]).ToLower() == "technician")
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(templateDS.Tables[0].Rows[rowIndex]["EmailGenTo"])))
                                {
                                    Genemailsmsto = Convert.ToString(templateDS.Tables[0].Rows[rowIndex]["EmailGenTo"]);
                                }
                                if (!string.IsNullOrEmpty(Convert.ToString(templateDS.Tables[0].Rows[rowIndex]["EmailGenCC"])))
                                {
                                    Genemailsmscc = Convert.ToString(templateDS.Tables[0].Rows[rowIndex]["EmailGenCC"]);
                                }
                                break;
                            }
                        }
                        // genFlag is raised only when general recipients exist and a "general to"
                        // email template is found; gbEmailBody then holds its Body and Content its
                        // Subject.
                        if (!string.IsNullOrEmpty(Genemailsmsto) || !string.IsNullOrEmpty(Genemailsmscc))
                        {
                            var generalRows = templateDS.Tables[1].AsEnumerable().Where(r => r.Field<string>("SendToName").ToLower() == "general to" && r.Field<string>("Type").ToLower().ToLower() == "email");
                            if (generalRows.Any())
                            {
                                DataTable objDVTemp = generalRows.CopyToDataTable();
                                gbEmailBody = objDVTemp.Rows[0]["Body"].ToString();
                                Content = objDVTemp.Rows[0]["Subject"].ToString();
                                genFlag = true;
                            }
                        }
                    }

                }
                else
                {
                    incomingIntegration = false;
                    // Without integration, a single row supplies Body, Subject and the SendMail
                    // flag, and genFlag stays false, so no general mail is sent.
                    templateDS = objQuotation.GetEMAILSubjectBody(Exists, System.Convert.ToString(employee.CultureID), employee.Company, employee.ServiceCenter, employee.EmployeeNo);
                    if (templateDS != null && templateDS.Tables.Count > 0 && templateDS.Tables[0].Rows.Count > 0)
                    {
                        gbEmailSubject = templateDS.Tables[0].Rows[0]["Body"].ToString();
                        gbEmailSubjectCe = templateDS.Tables[0].Rows[0]["Subject"].ToString();
                        // The SendMail column alone decides whether the technician mail is sent on
                        // this path.
                        isToSendMail = Convert.ToBoolean(templateDS.Tables[0].Rows[0]["SendMail"]);
                    }
                }
                // Contacts are read once and shared by the technician and general bodies; only the
                // first row is ever used.
                DataSet partnerContactDetails = objQuotation.GetBusinessPartnerContacts(employee.Company, Cusdetails.CustomerID, employee.EmployeeNo);
                ServiceOrderDAL objSOS = new ServiceOrderDAL();
                SMTPDetails = new Dictionary<string, string>();
                // The dictionary returned by the service order data layer is passed unchanged to
                // both send calls.
                SMTPDetails = objSOS.GetSMTPDetails(incomingIntegration, employee.EmployeeNo);
                // Service order placeholders are filled first and HTML-encoded, since the template
                // is HTML. JobDescription becomes "N/A" only when both code and description are
                // empty, so code "J1" with an empty description gives "J1-". With a service order,
                // Manufacturer comes from the order rather than the unit.
                if (objServiceOrder != null)
                {
                    //To Replace WorkOrder
                    if (gbEmailSubject.Contains("&lt;%WorkOrder%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%WorkOrder%&gt;", WebUtility.HtmlEncode(objServiceOrder.ServiceOrderNo + "-" + objServiceOrder.ServiceOrderSegmentNo));
                    //To Replace JobDescription
                    if (gbEmailSubject.Contains("&lt;%JobDescription%&gt;"))
                        if (objServiceOrder.JobCode == "" && objServiceOrder.JobDescription == "")
                        {
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%JobDescription%&gt;", "N/A");
                        }
                        else
                        {
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%JobDescription%&gt;", WebUtility.HtmlEncode(objServiceOrder.JobCode + "-" + objServiceOrder.JobDescription));
                        }
                    //To Replace Segment Description
                    if (gbEmailSubject.Contains("&lt;%SegmentDescription%&gt;"))
                        if (objServiceOrder.ServiceOrderDescription == "")
                        {
                            // An empty segment description shows as "N/A" instead of leaving an
                            // empty spot in the mail.
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%SegmentDescription%&gt;", "N/A");
                        }
                        else
                        {
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%SegmentDescription%&gt;", WebUtility.HtmlEncode(objServiceOrder.ServiceOrderDescription));
                        }
                    //To Replace Manufacturer
                    if (gbEmailSubject.Contains("&lt;%Manufacturer%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Manufacturer%&gt;", WebUtility.HtmlEncode(objServiceOrder.Manufacturer + " [" + objServiceOrder.ManufacturerCode + "]"));
                }
                else
                {
                    //To Replace WorkOrder
                    if (gbEmailSubject.Contains("&lt;%WorkOrder%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%WorkOrder%&gt;", "N/A");
                    //To Replace JobDescription
                    if (gbEmailSubject.Contains("&lt;%JobDescription%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%JobDescription%&gt;", "N/A");
                    //To Replace Segment Description
                    if (gbEmailSubject.Contains("&lt;%SegmentDescription%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%SegmentDescription%&gt;", "N/A");
                    //To Replace Manufacturer
                    if (Exists)
                    {
                        // Without a service order, Manufacturer comes from the unit for existing
                        // equipment, for example "Maker [MK]" HTML-encoded, and is "N/A" for new
                        // equipment.
                        if (gbEmailSubject.Contains("&lt;%Manufacturer%&gt;"))
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%Manufacturer%&gt;", WebUtility.HtmlEncode(Unitdetails.Manufacturer + " [" + Unitdetails.ManufacturerCode + "]"));
                    }
                    else
                    {
                        if (gbEmailSubject.Contains("&lt;%Manufacturer%&gt;"))
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%Manufacturer%&gt;", "N/A");
                    }
                }

                // Customer contact and email come from the first partner contact row, or are "N/A"
                // when there is none.
                if (partnerContactDetails != null && partnerContactDetails.Tables.Count > 0 && partnerContactDetails.Tables[0].Rows.Count > 0)
                {
                    //To Replace Customer Contact
                    if (gbEmailSubject.Contains("&lt;%CustomerContact%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%CustomerContact%&gt;", System.Convert.ToString(partnerContactDetails.Tables[0].Rows[0]["ContactNumber"]));

                    //To Replace Email
                    if (gbEmailSubject.Contains("&lt;%CustomerEmail%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%CustomerEmail%&gt;", System.Convert.ToString(partnerContactDetails.Tables[0].Rows[0]["Email"]));
                }
                else
                {
                    //To Replace Customer Contact
                    if (gbEmailSubject.Contains("&lt;%CustomerContact%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%CustomerContact%&gt;", "N/A");

                    //To Replace Email
                    if (gbEmailSubject.Contains("&lt;%CustomerEmail%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%CustomerEmail%&gt;", "N/A");
                }
                //Email Ce Part
                if (genFlag)
                {

                    // The general body is filled only when genFlag is set, with the same service
                    // order, manufacturer and contact rules as the technician body.
                    if (objServiceOrder != null)
                    {
                        //To Replace WorkOrder
                        if (gbEmailBody.Contains("&lt;%WorkOrder%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%WorkOrder%&gt;", WebUtility.HtmlEncode(objServiceOrder.ServiceOrderNo + "-" + objServiceOrder.ServiceOrderSegmentNo));
                        //To Replace JobDescription
                        if (gbEmailBody.Contains("&lt;%JobDescription%&gt;"))
                            if (objServiceOrder.JobCode == "" && objServiceOrder.JobDescription == "")
                            {
                                gbEmailBody = gbEmailBody.Replace("&lt;%JobDescription%&gt;", "N/A");
                            }
                            else
                            {
                                gbEmailBody = gbEmailBody.Replace("&lt;%JobDescription%&gt;", WebUtility.HtmlEncode(objServiceOrder.JobCode + "-" + objServiceOrder.JobDescription));
                            }
                        //To Replace Segment Description
                        if (gbEmailBody.Contains("&lt;%SegmentDescription%&gt;"))
                            if (objServiceOrder.ServiceOrderDescription == "")
                            {
                                gbEmailBody = gbEmailBody.Replace("&lt;%SegmentDescription%&gt;", "N/A");
                            }
                            else
                            {
                                gbEmailBody = gbEmailBody.Replace("&lt;%SegmentDescription%&gt;", WebUtility.HtmlEncode(objServiceOrder.ServiceOrderDescription));
                            }
                        //To Replace Manufacturer
                        if (gbEmailBody.Contains("&lt;%Manufacturer%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%Manufacturer%&gt;", WebUtility.HtmlEncode(objServiceOrder.Manufacturer + " [" + objServiceOrder.ManufacturerCode + "]"));
                    }
                    else
                    {
                        //To Replace WorkOrder
                        if (gbEmailBody.Contains("&lt;%WorkOrder%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%WorkOrder%&gt;", "N/A");
                        //To Replace JobDescription
                        if (gbEmailBody.Contains("&lt;%JobDescription%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%JobDescription%&gt;", "N/A");
                        //To Replace Segment Description
                        if (gbEmailBody.Contains("&lt;%SegmentDescription%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%SegmentDescription%&gt;", "N/A");
                        //To Replace Manufacturer
                        if (Exists)
                        {
                            if (gbEmailBody.Contains("&lt;%Manufacturer%&gt;"))
                                gbEmailBody = gbEmailBody.Replace("&lt;%Manufacturer%&gt;", WebUtility.HtmlEncode(Unitdetails.Manufacturer + " [" + Unitdetails.ManufacturerCode + "]"));
                        }
                        else
                        {
                            if (gbEmailBody.Contains("&lt;%Manufacturer%&gt;"))
                                gbEmailBody = gbEmailBody.Replace("&lt;%Manufacturer%&gt;", "N/A");
                        }
                    }
                    if (partnerContactDetails != null && partnerContactDetails.Tables.Count > 0 && partnerContactDetails.Tables[0].Rows.Count > 0)
                    {
                        //To Replace Customer Contact
                        if (gbEmailBody.Contains("&lt;%CustomerContact%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%CustomerContact%&gt;", System.Convert.ToString(partnerContactDetails.Tables[0].Rows[0]["ContactNumber"]));

                        //To Replace Email
                        if (gbEmailBody.Contains("&lt;%CustomerEmail%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%CustomerEmail%&gt;", System.Convert.ToString(partnerContactDetails.Tables[0].Rows[0]["Email"]));
                    }
                    else
                    {
                        //To Replace Customer Contact
                        if (gbEmailBody.Contains("&lt;%CustomerContact%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%CustomerContact%&gt;", "N/A");

                        //To Replace Email
                        if (gbEmailBody.Contains("&lt;%CustomerEmail%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%CustomerEmail%&gt;", "N/A");
                    }
                }



                // The technician subject uses raw "<%Name%>" placeholders filled with unencoded
                // values, while the HTML bodies use the escaped "&lt;%Name%&gt;" form with encoded
                // values.
                if (Exists == true)
                {
                    //To Replace Model
                    if (gbEmailSubject.Contains("&lt;%Model%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Model%&gt;", WebUtility.HtmlEncode(Unitdetails.ModelCode));
                    // Each item becomes an HTML table row in the builder for its type: the row
                    // template is appended, then its tokens are replaced across the whole builder.
                    // Earlier rows no longer hold tokens, so only the new row changes, unless an
                    // earlier inserted code or description contains token text.
                    if (itemdetails != null)
                    {
                        foreach (ItemDetails itemlist in itemdetails)
                        {
                            if (itemlist.ItemType == "parts")
                            {
                                strParts.Append("<tr><td align='left'>&lt;%Part%&gt;</td><td align='Center'>&lt;%PartQty%&gt;</td></tr>");
                                string Epart = itemlist.ItemCode;
                                // Only '<' and '>' in the item code are escaped, whereas the
                                // description goes through full HTML encoding. For example, code
                                // "A<1>" with description "Seal & ring" gives "A&lt;1&gt;-Seal
                                // &amp; ring".
                                if (Epart.Contains("<"))
                                {
                                    Epart = Epart.Replace("<", "&lt;");
                                }

                                if (Epart.Contains(">"))
                                {
                                    Epart = Epart.Replace(">", "&gt;");
                                }
                                // StringBuilder.Replace returns the same builder, so the
                                // assignment keeps the same object. For example, part P1 with
                                // description "Filter" and quantity 2 gives "<tr><td
                                // align='left'>P1-Filter</td><td align='Center'>2</td></tr>".
                                strParts = strParts.Replace("&lt;%Part%&gt;", Epart + "-" + WebUtility.HtmlEncode(itemlist.ItemDescription));
                                strParts = strParts.Replace("&lt;%PartQty%&gt;", Convert.ToString(itemlist.Quantity));
                                flag1 = true;
                            }
                            else if (itemlist.ItemType == "labors")
                            {
                                strLabors.Append("<tr><td align='left'>&lt;%Labor%&gt;</td><td align='Center'>&lt;%LaborQty%&gt;</td></tr>");
                                string ELabor = itemlist.ItemCode;
                                if (ELabor.Contains("<"))
                                {
                                    ELabor = ELabor.Replace("<", "&lt;");
                                }
                                if (ELabor.Contains(">"))
                                {
                                    ELabor = ELabor.Replace(">", "&gt;");
                                }
                                // Labor rows are filled the same way, with their own tokens, so
                                // parts and labor tables never mix.
                                strLabors = strLabors.Replace("&lt;%Labor%&gt;", ELabor + "-" + WebUtility.HtmlEncode(itemlist.ItemDescription));
                                strLabors = strLabors.Replace("&lt;%LaborQty%&gt;", Convert.ToString(itemlist.Quantity));
                                flag2 = true;
                            }
                        }
                        // Each table, with its header row, is produced only when at least one item
                        // of that type exists. With no labor items, strLaborsReq stays empty and
                        // the LaborDetails paragraph is replaced by nothing.
                        if (flag1)
                        {
                            strPartsReq.Append(@"<table  border='2' cellpadding='1' cellspacing='1' style='clear:both;margin-bottom:20px;font-family:arial,verdana,sans-serif;height:100px;width:500px'><tbody><tr><td align='left'><strong> Part Details </strong></td><td align='Center'><strong> Quantity</strong></td></tr>" + strParts + "</tbody></table><br/>");
                        }
                        if (flag2)
                        {
                            strLaborsReq.Append(@"<table  border='2' cellpadding='1' cellspacing='1' style='clear:both;margin-bottom:20px;font-family:arial,verdana,sans-serif;height:100px;width:500px'><tbody><tr><td align='left'><strong> Labor Details </strong></td><td align='Center'><strong> Quantity</strong></td></tr>" + strLabors + "</tbody></table><br/>");
                        }
                    }
                    // The token is matched together with its surrounding "<p>" and "</p>", so the
                    // table replaces the whole paragraph; a token written without that exact
                    // wrapper is left in the mail.
                    if (gbEmailSubject.Contains("<p>&lt;%PartDetails%&gt;</p>"))
                        gbEmailSubject = gbEmailSubject.Replace("<p>&lt;%PartDetails%&gt;</p>", strPartsReq.ToString());

                    if (gbEmailSubject.Contains("<p>&lt;%LaborDetails%&gt;</p>"))
                        gbEmailSubject = gbEmailSubject.Replace("<p>&lt;%LaborDetails%&gt;</p>", strLaborsReq.ToString());
                    //To Replace SerialNumber
                    if (gbEmailSubject.Contains("&lt;%SerialNumber%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%SerialNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.SerialNo));

                    //To Replace Equipment Number
                    if (gbEmailSubject.Contains("&lt;%UnitNumber%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%UnitNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.UnitNo));

                    //To Replace Customer
                    if (gbEmailSubject.Contains("&lt;%Customer%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Customer%&gt;", WebUtility.HtmlEncode(Cusdetails.CustomerName));

                    //To Replace Notes
                    if (gbEmailSubject.Contains("&lt;%Notes%&gt;"))
                    {
                        // Notes are escaped only for '<' and '>' before going into the HTML body.
                        // For example, "a<b" becomes "a&lt;b".
                        string ENotes = Notes;
                        if (ENotes.Contains("<"))
                        {
                            ENotes = ENotes.Replace("<", "&lt;");
                        }
                        if (ENotes.Contains(">"))
                        {
                            ENotes = ENotes.Replace(">", "&gt;");
                        }
                        // A null Notes would already have thrown at the Contains checks above, but
                        // only when the template holds a Notes token.
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Notes%&gt;", ENotes);
                    }



                    //To Replace Employee
                    if (gbEmailSubject.Contains("&lt;%Employee%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                    //To Replace Model
                    if (gbEmailSubjectCe.Contains("<%Model%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Model%>", Unitdetails.ModelCode);

                    //To Replace SerialNumber
                    if (gbEmailSubjectCe.Contains("<%SerialNumber%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%SerialNumber%>", Unitdetails.SerialNo);

                    //To Replace Equipment Number
                    if (gbEmailSubjectCe.Contains("<%UnitNumber%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%UnitNumber%>", Unitdetails.UnitNo);

                    //To Replace Customer
                    if (gbEmailSubjectCe.Contains("<%Customer%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Customer%>", Cusdetails.CustomerName);

                    //To Replace Notes
                    if (gbEmailSubjectCe.Contains("<%Notes%>"))
                    {
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Notes%>", Notes);
                    }
                    //To Replace Employee
                    if (gbEmailSubjectCe.Contains("<%Employee%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Employee%>", employee.EmployeeName);

                    // The general body and subject get the same existing-equipment values and
                    // reuse the item tables already built, so the items are rendered once for both
                    // mails.
                    if (genFlag)
                    {
                        //To Replace Model
                        if (gbEmailBody.Contains("&lt;%Model%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%Model%&gt;", WebUtility.HtmlEncode(Unitdetails.ModelCode));

                        if (gbEmailBody.Contains("<p>&lt;%PartDetails%&gt;</p>"))
                            gbEmailBody = gbEmailBody.Replace("<p>&lt;%PartDetails%&gt;</p>", strPartsReq.ToString());

                        if (gbEmailBody.Contains("<p>&lt;%LaborDetails%&gt;</p>"))
                            gbEmailBody = gbEmailBody.Replace("<p>&lt;%LaborDetails%&gt;</p>", strLaborsReq.ToString());
                        //To Replace SerialNumber
                        if (gbEmailBody.Contains("&lt;%SerialNumber%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%SerialNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.SerialNo));

                        //To Replace Equipment Number
                        if (gbEmailBody.Contains("&lt;%UnitNumber%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%UnitNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.UnitNo));

                        //To Replace Customer
                        if (gbEmailBody.Contains("&lt;%Customer%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%Customer%&gt;", WebUtility.HtmlEncode(Cusdetails.CustomerName));

                        //To Replace Notes
                        if (gbEmailBody.Contains("&lt;%Notes%&gt;"))
                        {
                            string ENotesCe = Notes;
                            if (ENotesCe.Contains("<"))
                            {
                                ENotesCe = ENotesCe.Replace("<", "&lt;");
                            }
                            if (ENotesCe.Contains(">"))
                            {
                                ENotesCe = ENotesCe.Replace(">", "&gt;");
                            }
                            gbEmailBody = gbEmailBody.Replace("&lt;%Notes%&gt;", ENotesCe);
                        }

                        //To Replace Employee
                        if (gbEmailBody.Contains("&lt;%Employee%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                        //To Replace Model
                        if (Content.Contains("<%Model%>"))
                            Content = Content.Replace("<%Model%>", Unitdetails.ModelCode);

                        //To Replace SerialNumber
                        if (Content.Contains("<%SerialNumber%>"))
                            Content = Content.Replace("<%SerialNumber%>", Unitdetails.SerialNo);

                        //To Replace Equipment Number
                        if (Content.Contains("<%UnitNumber%>"))
                            Content = Content.Replace("<%UnitNumber%>", Unitdetails.UnitNo);

                        //To Replace Customer
                        if (Content.Contains("<%Customer%>"))
                            Content = Content.Replace("<%Customer%>", Cusdetails.CustomerName);

                        //To Replace Notes
                        if (Content.Contains("<%Notes%>"))
                        {
                            Content = Content.Replace("<%Notes%>", Notes);
                        }
                        //To Replace Employee
                        if (Content.Contains("<%Employee%>"))
                            Content = Content.Replace("<%Employee%>", employee.EmployeeName);
                    }

                }
                else
                {
                    //To Replace Equipment Number
                    if (gbEmailSubject.Contains("&lt;%EquipmentDetails%&gt;"))
                    {
                        // For new equipment, every character of the unit number above 127 first
                        // becomes a numeric entity, and then '<' and '>' are escaped; for example
                        // "Ü<7>" becomes "&#220;&lt;7&gt;".
                        string EUnitNo = HTMLEncodeSpecialChars(Unitdetails.UnitNo);
                        if (EUnitNo.Contains("<"))
                        {
                            EUnitNo = EUnitNo.Replace("<", "&lt;");
                        }
                        if (EUnitNo.Contains(">"))
                        {
                            EUnitNo = EUnitNo.Replace(">", "&gt;");
                        }
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%EquipmentDetails%&gt;", EUnitNo);


                    }

                    // The item tables are built exactly as in the existing-equipment branch; only
                    // one of the two branches runs per call.
                    if (itemdetails != null)
                    {
                        foreach (ItemDetails itemlist in itemdetails)
                        {
                            if (itemlist.ItemType == "parts")
                            {
                                strParts.Append("<tr><td align='left'>&lt;%Part%&gt;</td><td align='Center'>&lt;%PartQty%&gt;</td></tr>");
                                string Epart = itemlist.ItemCode;
                                if (Epart.Contains("<"))
                                {
                                    Epart = Epart.Replace("<", "&lt;");
                                }

                                if (Epart.Contains(">"))
                                {
                                    Epart = Epart.Replace(">", "&gt;");
                                }
                                strParts = strParts.Replace("&lt;%Part%&gt;", Epart + "-" + WebUtility.HtmlEncode(itemlist.ItemDescription));
                                strParts = strParts.Replace("&lt;%PartQty%&gt;", Convert.ToString(itemlist.Quantity));
                                flag1 = true;
                            }
                            else if (itemlist.ItemType == "labors")
                            {
                                strLabors.Append("<tr><td align='left'>&lt;%Labor%&gt;</td><td align='Center'>&lt;%LaborQty%&gt;</td></tr>");
                                string ELabor = itemlist.ItemCode;
                                if (ELabor.Contains("<"))
                                {
                                    ELabor = ELabor.Replace("<", "&lt;");
                                }
                                if (ELabor.Contains(">"))
                                {
                                    ELabor = ELabor.Replace(">", "&gt;");
                                }
                                strLabors = strLabors.Replace("&lt;%Labor%&gt;", ELabor + "-" + WebUtility.HtmlEncode(itemlist.ItemDescription));
                                strLabors = strLabors.Replace("&lt;%LaborQty%&gt;", Convert.ToString(itemlist.Quantity));
                                flag2 = true;
                            }
                        }
                        if (flag1)
                        {
                            strPartsReq.Append(@"<table  border='2' cellpadding='1' cellspacing='1' style='clear:both;margin-bottom:20px;font-family:arial,verdana,sans-serif;height:100px;width:500px'><tbody><tr><td align='left'><strong> Part Details </strong></td><td align='Center'><strong> Quantity</strong></td></tr>" + strParts + "</tbody></table><br/>");
                        }
                        if (flag2)
                        {
                            strLaborsReq.Append(@"<table  border='2' cellpadding='1' cellspacing='1' style='clear:both;margin-bottom:20px;font-family:arial,verdana,sans-serif;height:100px;width:500px'><tbody><tr><td align='left'><strong> Labor Details </strong></td><td align='Center'><strong> Quantity</strong></td></tr>" + strLabors + "</tbody></table><br/>");
                        }
                    }

                    // An empty table string removes the whole PartDetails or LaborDetails
                    // paragraph when there are no items of that type.
                    if (gbEmailSubject.Contains("<p>&lt;%PartDetails%&gt;</p>"))
                        gbEmailSubject = gbEmailSubject.Replace("<p>&lt;%PartDetails%&gt;</p>", strPartsReq.ToString());

                    if (gbEmailSubject.Contains("<p>&lt;%LaborDetails%&gt;</p>"))
                        gbEmailSubject = gbEmailSubject.Replace("<p>&lt;%LaborDetails%&gt;</p>", strLaborsReq.ToString());
                    //To Replace Customer
                    if (gbEmailSubject.Contains("&lt;%Customer%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Customer%&gt;", WebUtility.HtmlEncode(Cusdetails.CustomerName));

                    //To Replace Employee
                    if (gbEmailSubject.Contains("&lt;%Employee%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                    // For new equipment, empty serial, model and unit values show as "NA" rather
                    // than an empty cell, and non-empty values are HTML-encoded.
                    if (Unitdetails != null)
                    {
                        if (Unitdetails.SerialNo == "")
                        {
                            if (gbEmailSubject.Contains("&lt;%SerialNumber%&gt;"))
                                gbEmailSubject = gbEmailSubject.Replace("&lt;%SerialNumber%&gt;", "NA");
                        }
                        else
                        {
                            if (gbEmailSubject.Contains("&lt;%SerialNumber%&gt;"))
                                gbEmailSubject = gbEmailSubject.Replace("&lt;%SerialNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.SerialNo));
                        }

                        if (Unitdetails.ModelCode == "")
                        {
                            if (gbEmailSubject.Contains("&lt;%Model%&gt;"))
                                gbEmailSubject = gbEmailSubject.Replace("&lt;%Model%&gt;", "NA");
                        }
                        else
                        {
                            if (gbEmailSubject.Contains("&lt;%Model%&gt;"))
                                gbEmailSubject = gbEmailSubject.Replace("&lt;%Model%&gt;", WebUtility.HtmlEncode(Unitdetails.ModelCode));
                        }

                        if (Unitdetails.UnitNo == "")
                        {
                            if (gbEmailSubject.Contains("&lt;%UnitNumber%&gt;"))
                                gbEmailSubject = gbEmailSubject.Replace("&lt;%UnitNumber%&gt;", "NA");
                        }
                        else
                        {
                            if (gbEmailSubject.Contains("&lt;%UnitNumber%&gt;"))
                                gbEmailSubject = gbEmailSubject.Replace("&lt;%UnitNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.UnitNo));
                        }
                    }

                    //To Replace Notes
                    if (gbEmailSubject.Contains("&lt;%Notes%&gt;"))
                    {
                        string ENotes = Notes;
                        if (ENotes.Contains("<"))
                        {
                            ENotes = ENotes.Replace("<", "&lt;");
                        }
                        if (ENotes.Contains(">"))
                        {
                            ENotes = ENotes.Replace(">", "&gt;");
                        }
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Notes%&gt;", ENotes);
                    }



                    //To Replace Model
                    if (gbEmailSubjectCe.Contains("<%Model%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Model%>", Unitdetails.ModelCode);

                    //To Replace SerialNumber
                    if (gbEmailSubjectCe.Contains("<%SerialNumber%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%SerialNumber%>", Unitdetails.SerialNo);

                    //To Replace Equipment Number
                    if (gbEmailSubjectCe.Contains("<%UnitNumber%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%UnitNumber%>", Unitdetails.UnitNo);

                    //To Replace Customer
                    if (gbEmailSubjectCe.Contains("<%Customer%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Customer%>", Cusdetails.CustomerName);

                    //To Replace Notes
                    if (gbEmailSubjectCe.Contains("<%Notes%>"))
                    {
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Notes%>", Notes);
                    }
                    //To Replace Employee
                    if (gbEmailSubjectCe.Contains("<%Employee%>"))
                        gbEmailSubjectCe = gbEmailSubjectCe.Replace("<%Employee%>", employee.EmployeeName);
                    //To Replace Manufacturer
                    if (gbEmailSubject.Contains("&lt;%Manufacturer%&gt;"))
                        gbEmailSubject = gbEmailSubject.Replace("&lt;%Manufacturer%&gt;", "N/A [N/A]");

                    // The general body and subject get the same new-equipment values, including
                    // the unit-number entity encoding and the NA rules for empty serial, model and
                    // unit.
                    if (genFlag)
                    {
                        //To Replace Equipment Number
                        if (gbEmailBody.Contains("&lt;%EquipmentDetails%&gt;"))
                        {
                            string EUnitNo = HTMLEncodeSpecialChars(Unitdetails.UnitNo);
                            if (EUnitNo.Contains("<"))
                            {
                                EUnitNo = EUnitNo.Replace("<", "&lt;");
                            }
                            if (EUnitNo.Contains(">"))
                            {
                                EUnitNo = EUnitNo.Replace(">", "&gt;");
                            }
                            gbEmailBody = gbEmailBody.Replace("&lt;%EquipmentDetails%&gt;", EUnitNo);


                        }
                        if (gbEmailBody.Contains("<p>&lt;%PartDetails%&gt;</p>"))
                            gbEmailBody = gbEmailBody.Replace("<p>&lt;%PartDetails%&gt;</p>", strPartsReq.ToString());

                        if (gbEmailBody.Contains("<p>&lt;%LaborDetails%&gt;</p>"))
                            gbEmailBody = gbEmailBody.Replace("<p>&lt;%LaborDetails%&gt;</p>", strLaborsReq.ToString());
                        //To Replace Customer
                        if (gbEmailBody.Contains("&lt;%Customer%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%Customer%&gt;", WebUtility.HtmlEncode(Cusdetails.CustomerName));

                        //To Replace Employee
                        if (gbEmailBody.Contains("&lt;%Employee%&gt;"))
                            gbEmailBody = gbEmailBody.Replace("&lt;%Employee%&gt;", employee.EmployeeName);

                        // The NA rule is applied to the general body separately, so the two mails
                        // show the same placeholders for missing unit data.
                        if (Unitdetails != null)
                        {
                            if (Unitdetails.SerialNo == "")
                            {
                                if (gbEmailBody.Contains("&lt;%SerialNumber%&gt;"))
                                    gbEmailBody = gbEmailBody.Replace("&lt;%SerialNumber%&gt;", "NA");
                            }
                            else
                            {
                                if (gbEmailBody.Contains("&lt;%SerialNumber%&gt;"))
                                    gbEmailBody = gbEmailBody.Replace("&lt;%SerialNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.SerialNo));
                            }

                            if (Unitdetails.ModelCode == "")
                            {
                                if (gbEmailBody.Contains("&lt;%Model%&gt;"))
                                    gbEmailBody = gbEmailBody.Replace("&lt;%Model%&gt;", "NA");
                            }
                            else
                            {
                                if (gbEmailBody.Contains("&lt;%Model%&gt;"))
                                    gbEmailBody = gbEmailBody.Replace("&lt;%Model%&gt;", WebUtility.HtmlEncode(Unitdetails.ModelCode));
                            }

                            if (Unitdetails.UnitNo == "")
                            {
                                if (gbEmailBody.Contains("&lt;%UnitNumber%&gt;"))
                                    gbEmailBody = gbEmailBody.Replace("&lt;%UnitNumber%&gt;", "NA");
                            }
                            else
                            {
                                if (gbEmailBody.Contains("&lt;%UnitNumber%&gt;"))
                                    gbEmailBody = gbEmailBody.Replace("&lt;%UnitNumber%&gt;", WebUtility.HtmlEncode(Unitdetails.UnitNo));
                            }
                        }

                        //To Replace Notes
                        if (gbEmailBody.Contains("&lt;%Notes%&gt;"))
                        {
                            string ENotesCe = Notes;
                            if (ENotesCe.Contains("<"))
                            {
                                ENotesCe = ENotesCe.Replace("<", "&lt;");
                            }
                            if (ENotesCe.Contains(">"))
                            {
                                ENotesCe = ENotesCe.Replace(">", "&gt;");
                            }
                            gbEmailBody = gbEmailBody.Replace("&lt;%Notes%&gt;", ENotesCe);
                        }

                        //To Replace Model
                        if (Content.Contains("<%Model%>"))
                            Content = Content.Replace("<%Model%>", Unitdetails.ModelCode);

                        //To Replace SerialNumber
                        if (Content.Contains("<%SerialNumber%>"))
                            Content = Content.Replace("<%SerialNumber%>", Unitdetails.SerialNo);

                        //To Replace Equipment Number
                        if (Content.Contains("<%UnitNumber%>"))
                            Content = Content.Replace("<%UnitNumber%>", Unitdetails.UnitNo);

                        //To Replace Customer
                        if (Content.Contains("<%Customer%>"))
                            Content = Content.Replace("<%Customer%>", Cusdetails.CustomerName);

                        //To Replace Notes
                        if (Content.Contains("<%Notes%>"))
                        {
                            Content = Content.Replace("<%Notes%>", Notes);
                        }
                        //To Replace Employee
                        if (Content.Contains("<%Employee%>"))
                            Content = Content.Replace("<%Employee%>", employee.EmployeeName);
                        //To Replace Manufacturer
                        if (gbEmailSubject.Contains("&lt;%Manufacturer%&gt;"))
                            gbEmailSubject = gbEmailSubject.Replace("&lt;%Manufacturer%&gt;", "N/A [N/A]");
                    }

                }
                int i = 0;
                // A "Regards," token wrapped in a paragraph is swapped for a styled paragraph with
                // clearing and bottom spacing, always in the technician body and in the general
                // body only when that body is used.
                if (gbEmailSubject.Contains("<p>&lt;%Regards,%&gt;</p>"))
                    gbEmailSubject = gbEmailSubject.Replace("<p>&lt;%Regards,%&gt;</p>", "<p style='display: block;clear:both;margin-bottom:20px;'>Regards,</p>");
                if (genFlag && gbEmailBody.Contains("<p>&lt;%Regards,%&gt;</p>"))
                    gbEmailBody = gbEmailBody.Replace("<p>&lt;%Regards,%&gt;</p>", "<p style='display: block;clear:both;margin-bottom:20px;'>Regards,</p>");
                // This inner try isolates the technician send. A failure is recorded in slot 0
                // with the exception message as Status instead of failing the call, so the general
                // mail still goes out.
                try
                {
                    // Sent only when the template enabled it and Emails is non-empty. The trimmed
                    // technician body and its subject go with the whole Emails string and the SMTP
                    // settings, and success is recorded in slot 0 with ReceiverID set to the full
                    // address string.
                    if (isToSendMail && !string.IsNullOrEmpty(Emails))
                    {
                        //Send Email to Customer Employee
                        objemail.SendAllocationMail(gbEmailSubject.Trim(), gbEmailSubjectCe, Emails, SMTPDetails);

                        objNoti[i] = new ServiceQuoteRequestNotification();
                        objNoti[i].Type = "Email";
                        objNoti[i].Status = "Success";
                        objNoti[i].ReceiverID = Emails;
                    }
                }
                catch (Exception ex)
                {
                    objNoti[i] = new ServiceQuoteRequestNotification();
                    objNoti[i].Type = "Email";
                    objNoti[i].Status = ex.Message;
                    objNoti[i].ReceiverID = Emails;
                }
                i++;

                // The general mail uses its own Email instance and has no inner try. A failure
                // here goes to the outer catch and is logged and rethrown, even if the technician
                // mail already went out, and then no array is returned.
                if (genFlag)
                { 
                 Email objGenEmail=new Email();

                    // Receives the general body, its subject, the To and Cc lists as read from the
                    // settings table (with no separator conversion, unlike SendSMS), the SMTP
                    // settings and the employee number.
                    objGenEmail.PrepareAndSendMail(gbEmailBody, Content,Genemailsmsto,Genemailsmscc,SMTPDetails,employee.EmployeeNo);
                }
                if (logEnable)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (logdetails == string.Empty)
                {
                    if (objServiceOrder != null)
                    {
                        logdetails = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                            "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                            "SOS:" + objServiceOrder.ServiceOrderNo.ToString() + Environment.NewLine +
                            "Customer:" + Cusdetails.CustomerName + "(" + Cusdetails.CustomerID + ")" + Environment.NewLine +
                            "Exists:" + Exists.ToString() + Environment.NewLine;

                    }
                    else
                    {
                        logdetails = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                            "Customer:" + Cusdetails.CustomerName + "(" + Cusdetails.CustomerID + ")" + Environment.NewLine +
                            "Exists:" + Exists.ToString() + Environment.NewLine;
                    }
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, logdetails, "", ex.Message, ex.StackTrace);
                // As in SendSMS, a missing-table index error is logged in full and then replaced
                // by a generic message; any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (logdetails == string.Empty)
                {
                    if (objServiceOrder != null)
                    {
                        logdetails = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                            "SO:" + objServiceOrder.ServiceOrderNo + Environment.NewLine +
                            "SOS:" + objServiceOrder.ServiceOrderNo.ToString() + Environment.NewLine +
                            "Customer:" + Cusdetails.CustomerName + "(" + Cusdetails.CustomerID + ")" + Environment.NewLine +
                            "Exists:" + Exists.ToString() + Environment.NewLine;

                    }
                    else
                    {
                        logdetails = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine +
                            "Customer:" + Cusdetails.CustomerName + "(" + Cusdetails.CustomerID + ")" + Environment.NewLine +
                            "Exists:" + Exists.ToString() + Environment.NewLine;
                    }
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, logdetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Slot 0 holds the technician result when a send was attempted; otherwise, and for all
            // other slots, the entries are null.
            return objNoti;
        }

        #endregion

        /// <summary>
        /// Reads the service quote notification settings for a company and service center and maps
        /// each row of the first table to a notification entry; this method writes no log entries.
        /// </summary>
        public ServiceQuoteRequestNotification[] ServiceQuoteSetting(string Company, string SC)
        {
            try
            {
                ServiceQuoteDAL objservicequote = new ServiceQuoteDAL();
                DataSet ds = new DataSet();
                // With an empty first table, an empty array is returned rather than null.
                ServiceQuoteRequestNotification[] objNoti = new ServiceQuoteRequestNotification[0];
                ds = objservicequote.GetSQSetting(Company, SC);
                // If the data set has no tables, Tables[0] throws, and the catch below turns that
                // into the generic database error.
                if (ds.Tables.Count >= 0 && ds.Tables[0].Rows.Count > 0)
                {
                    int i = 0;
                    // One entry per row, in row order.
                    objNoti = new ServiceQuoteRequestNotification[ds.Tables[0].Rows.Count];
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        try
                        {
                            objNoti[i] = new ServiceQuoteRequestNotification();
                            // The settings reuse the notification type: TemplateName goes into
                            // Type and Flag into Status, with ReceiverID left empty.
                            objNoti[i].TemplateType = dr["TemplateType"].ToString();
                            objNoti[i].Type = dr["TemplateName"].ToString();
                            objNoti[i].Status = dr["Flag"].ToString();
                            objNoti[i].ReceiverID = "";
                            i++;
                        }
                        catch (Exception ex)
                        {
                            // When reading a row fails, an entry with Type "Error" and the message
                            // as Status is stored at the current index; i advances only after a
                            // successful row.
                            objNoti[i] = new ServiceQuoteRequestNotification();
                            objNoti[i].Type = "Error";
                            objNoti[i].Status = ex.Message;
                            objNoti[i].ReceiverID = "";

                        }
                    }
                }
                return objNoti;

            }
            catch (IndexOutOfRangeException indexEx)
            {
                // A missing-table fetch becomes the generic database error; any other index error,
                // and every other exception, is rethrown unchanged.
                if (indexEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces each UTF-16 char above 127 with a decimal numeric entity and leaves ASCII as it
        /// is; "Café" becomes "Caf&amp;#233;". '&lt;', '&gt;' and '&amp;' are untouched, which is
        /// why the callers escape the angle brackets afterwards. A null argument throws when the
        /// loop starts.
        /// </summary>
        public string HTMLEncodeSpecialChars(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c > 127)  // special chars
                {
                    sb.Append(string.Format("&#{0};", (int)c));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// Only SendEmail reads this, to prefix its log method name.
        /// </summary>
        static string className = "ServiceQuoteManager";
    }
}
