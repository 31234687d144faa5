/*
 * Sends SMS notifications about a service order to the technician's foreman, the customer and
 * configured general recipients, and loads the order and customer-contact data they need.
 * sendSMSWorksite is the entry point for worksite messages. It loads the order and the company's
 * travel settings, then picks templates either from ePriroRia dictionaries or from DataSet
 * templates gated by a SendMail flag, and hands each body to sendSMSForeman or sendSMSCustomer.
 * sendSMSForeman fills the HTML-encoded placeholders, strips markup, looks up the foreman's phone
 * and sends through IdmFileManager on a background task. sendSMSForeman, sendSMSWorksite and
 * GetServiceOrderByUTC log exceptions through LogUtility, and add start and end entries only for
 * employees picked for tracing.
 */
using System;
using System.Collections.Generic;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Logging;
using pribeVik.Common;
using System.Data;
using System.ServiceModel;
using System.Drawing.Imaging;
using System.Web;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Xml.Serialization;
using pribeVik.IDMManager.IdmManager;
using pribeVik.DataLibrary;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        /// <summary>
        /// Send SMS to Foreman
        /// </summary>
        /// <param name="SMSBody"></param>
        /// <param name="Company"></param>
        /// <param name="ForemanCode"></param>
        /// <param name="EmployeeName"></param>
        /// <param name="EmployeeNo"></param>
        /// <param name="ServiceOrderNo"></param>
        /// <param name="ServiceOrderSegmentNo"></param>
        /// <param name="TaskDescription"></param>
        /// <param name="SerialNo"></param>
        /// <param name="UnitNo"></param>
        public void sendSMSForeman(string SMSBody, string Company, string ForemanCode, string EmployeeName, string EmployeeNo, string ServiceOrderNo, string ServiceOrderSegmentNo, string TaskDescription, string SerialNo, string UnitNo, string DataLanguage, bool ePriroRiaIntegration, string GeneralToBody, string GeneralToSMS, string GeneralToCCSMS)
        {
            // The work runs on a thread-pool task that is not returned, so this method returns at
            // once. The caller cannot wait for the send, and an exception rethrown in the catch
            // block below surfaces only through the log entry written there.
            Task.Run(() =>
            {
                string METHOD_NAME = className + ".sendSMSForeman";
                string debugMessage = string.Empty;
                try
                {
                    // Tracing is decided once per call. When it is false, debugMessage stays empty
                    // and the start and end entries are skipped, but exceptions are still logged.
                    bool isEmpForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                    if (isEmpForTrace)
                    {
                        debugMessage = "Parameters - ServiceOrderNo:" + ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + ServiceOrderSegmentNo;
                        LogUtility.AddLogDetails(EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, debugMessage, "", "", "");
                    }

                    // Placeholders are matched in their HTML-encoded form, so a raw <%Task%> would
                    // be left in the text. A null SMSBody makes Contains throw, and that exception
                    // ends up in the catch block. Each Replace swaps every occurrence: the
                    // technician token becomes "EmployeeName - EmployeeNo".
                    if (SMSBody.Contains("&lt;%Technician%&gt;"))
                    {
                        SMSBody = SMSBody.Replace("&lt;%Technician%&gt;", EmployeeName + " - " + EmployeeNo);
                    }
                    if (SMSBody.Contains("&lt;%WorkOrder%&gt;"))
                    {
                        // Example: ServiceOrderNo "1001" and ServiceOrderSegmentNo "2" turn the
                        // work-order token into "1001 : 2".
                        SMSBody = SMSBody.Replace("&lt;%WorkOrder%&gt;", ServiceOrderNo + " : " + ServiceOrderSegmentNo);
                    }
                    if (SMSBody.Contains("&lt;%Task%&gt;"))
                    {
                        // String.Replace treats a null new value as empty, so a null
                        // TaskDescription, SerialNo or UnitNo just deletes its token.
                        SMSBody = SMSBody.Replace("&lt;%Task%&gt;", TaskDescription);
                    }
                    if (SMSBody.Contains("&lt;%SerialNumber%&gt;"))
                    {
                        SMSBody = SMSBody.Replace("&lt;%SerialNumber%&gt;", SerialNo);
                    }
                    if (SMSBody.Contains("&lt;%UnitNumber%&gt;"))
                    {
                        SMSBody = SMSBody.Replace("&lt;%UnitNumber%&gt;", UnitNo);
                    }

                    // The order matters. "</p>" is removed before "/", because removing "/" first
                    // would turn "</p>" into "<p>", and "<p>" has already been handled. "&nbsp" is
                    // matched without its ";", so a trailing ";" stays in the text.
                    SMSBody = SMSBody.Replace("<p>", "");
                    // Only "\r\n" pairs are removed; a lone "\n" or "\r" stays in the message.
                    SMSBody = SMSBody.Replace("\r\n", "");
                    SMSBody = SMSBody.Replace("</p>", "");
                    SMSBody = SMSBody.Replace("&nbsp", "");
                    SMSBody = SMSBody.Replace("\"", "");
                    SMSBody = SMSBody.Replace("/", "");
                    // The first employee lookup result is used, so a foreman code with no
                    // matching employee leaves MobileNumber empty.
                    pribeVik.OrganisationManagerDAL.EmployeeDAL objEmployeeDAL = new pribeVik.OrganisationManagerDAL.EmployeeDAL();
                    IdmFileManager objIDM = new IdmFileManager();
                    string MobileNumber = "";
                    // The lookup needs ForemanCode and Company to be non-null and EmployeeName to
                    // be non-blank. Otherwise MobileNumber stays empty, which suppresses the
                    // foreman SMS in both branches below but not the general-to messages. A null
                    // EmployeeName throws here and is logged by the catch block.
                    if (ForemanCode != null && EmployeeName.Trim() != "" && Company != null)
                    {
                        var foremanRecords = objEmployeeDAL.Searchdemployee(Company, ForemanCode, "1", DataLanguage);
                        if (foremanRecords != null && foremanRecords.Length > 0)
                            MobileNumber = foremanRecords[0].Telephone;

                    }
                    // Integration mode sends the foreman SMS and then the optional general To and
                    // CC messages. Without integration, only the foreman SMS is sent.
                    if (ePriroRiaIntegration)
                    {
                        // Both a non-empty body and a resolved number are needed; if either is
                        // missing, the foreman send is skipped silently.
                        if (!string.IsNullOrEmpty(SMSBody) && !string.IsNullOrEmpty(MobileNumber))
                        {
                            // ";", ":" and "|" become ",", and so does the literal three-character
                            // text quote-space-quote. Example: "111;222|333" becomes
                            // "111,222,333".
                            MobileNumber = MobileNumber.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ",");
                            objIDM.sendSMS(SMSBody, MobileNumber);
                        }
                        // The general-to body does not depend on the foreman number. It is
                        // processed even when MobileNumber is empty, but only when at least one of
                        // GeneralToSMS or GeneralToCCSMS is set.
                        if (!string.IsNullOrEmpty(GeneralToBody))
                        {
                            if (!string.IsNullOrEmpty(GeneralToSMS) || !string.IsNullOrEmpty(GeneralToCCSMS))
                            {
                                // The same tokens as in SMSBody are filled with the same values,
                                // so both messages carry identical order details; a new token
                                // needs adding in both places.
                                if (GeneralToBody.Contains("&lt;%Technician%&gt;"))
                                {
                                    GeneralToBody = GeneralToBody.Replace("&lt;%Technician%&gt;", EmployeeName + " - " + EmployeeNo);
                                }
                                if (GeneralToBody.Contains("&lt;%WorkOrder%&gt;"))
                                {
                                    GeneralToBody = GeneralToBody.Replace("&lt;%WorkOrder%&gt;", ServiceOrderNo + " : " + ServiceOrderSegmentNo);
                                }
                                if (GeneralToBody.Contains("&lt;%Task%&gt;"))
                                {
                                    GeneralToBody = GeneralToBody.Replace("&lt;%Task%&gt;", TaskDescription);
                                }
                                if (GeneralToBody.Contains("&lt;%SerialNumber%&gt;"))
                                {
                                    GeneralToBody = GeneralToBody.Replace("&lt;%SerialNumber%&gt;", SerialNo);
                                }
                                if (GeneralToBody.Contains("&lt;%UnitNumber%&gt;"))
                                {
                                    GeneralToBody = GeneralToBody.Replace("&lt;%UnitNumber%&gt;", UnitNo);
                                }

                                // The same markup stripping runs in the same order as for SMSBody,
                                // for the reason given there.
                                GeneralToBody = GeneralToBody.Replace("<p>", "");
                                GeneralToBody = GeneralToBody.Replace("\r\n", "");
                                GeneralToBody = GeneralToBody.Replace("</p>", "");
                                GeneralToBody = GeneralToBody.Replace("&nbsp", "");
                                GeneralToBody = GeneralToBody.Replace("\"", "");
                                GeneralToBody = GeneralToBody.Replace("/", "");
                                if (!string.IsNullOrEmpty(GeneralToSMS))
                                {
                                    GeneralToSMS = GeneralToSMS.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ",");
                                    // The To and CC lists each get their own sendSMS call with the
                                    // same cleaned body, and each list is normalized to commas
                                    // first.
                                    objIDM.sendSMS(GeneralToBody, GeneralToSMS);
                                }
                                if (!string.IsNullOrEmpty(GeneralToCCSMS))
                                {
                                    GeneralToCCSMS = GeneralToCCSMS.Replace(";", ",").Replace(":", ",").Replace("' '", ",").Replace("|", ",");
                                    objIDM.sendSMS(GeneralToBody, GeneralToCCSMS);
                                }

                            }
                        }

                    }
                    else if (MobileNumber != "")
                    {
                        // Only ";" is turned into "," on this path. Example: "111;222" becomes
                        // "111,222", but "111|222" is passed on unchanged.
                        MobileNumber = MobileNumber.Replace(';', ',');
                        objIDM.sendSMS(SMSBody, MobileNumber);
                    }


                    // The end entry is written only when the start entry was, so traced calls show
                    // matched pairs.
                    if (isEmpForTrace)
                    {
                        LogUtility.AddLogDetails(EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }

                }
                catch (Exception ex)
                {
                    // debugMessage is empty here when tracing was off, so the order numbers are
                    // rebuilt for the exception entry.
                    if (debugMessage == string.Empty)
                        debugMessage = "Parameters - ServiceOrderNo:" + ServiceOrderNo + Environment.NewLine + "ServiceOrderSegmentNo:" + ServiceOrderSegmentNo;

                    LogUtility.AddLogDetails(EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", ex.Message, ex.StackTrace);
                    // throw ex restarts the exception's stack trace at this point; the original
                    // trace survives only in the log entry above.
                    throw ex;
                }
            });
        }

        /// <summary>
        /// Send SMS worksite 
        /// </summary>
        /// <param name="objEmployee"></param>
        /// <param name="SO"></param>
        /// <param name="SOS"></param>
        /// <param name="DataLanguage"></param>
        public void sendSMSWorksite(Employee objEmployee, string SO, string SOS, bool sendCustomerMsg, string DataLanguage)
        {

            // Chooses templates and recipients from the company's travel settings and the
            // integration flag, then hands each send to sendSMSForeman or sendSMSCustomer. The
            // template and order lookups run on the caller's thread; the foreman send itself runs
            // in the background because sendSMSForeman starts its own task.
            string METHOD_NAME = className + ".sendSMSWorksite";
            string debugMessage = string.Empty;
            try
            {
                // objEmployee is dereferenced here and again in both catch blocks, so it must not
                // be null.
                bool isEmpForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo);
                if (isEmpForTrace)
                {
                    debugMessage = "Parameters - ServiceOrderNo:" + SO + Environment.NewLine + "ServiceOrderSegmentNo:" + SOS;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, debugMessage, "", "", "");
                }

                ServiceTechManagerDAL.ServiceOrderDAL objServiceOrderSvr = new ServiceTechManagerDAL.ServiceOrderDAL();
                // objWorkOrder supplies the company, order and segment numbers, serial, unit and
                // customer code in every branch below, so GetServiceOrder must return an order.
                ServiceOrder objWorkOrder = GetServiceOrder(objEmployee, SO, SOS, Convert.ToDateTime("01/01/1970 05:30:00"), Convert.ToDateTime("01/01/1970 05:30:00"), objEmployee.Company, objEmployee.ClockInServiceCenter, false, false);
                // Only the IsHoursMOS, IsTravelinMiles and IsMilesMOS flags of these travel
                // details are used, and they decide which branch runs.
                ServiceTechManager.DataContracts.TravelDetails objSvrTravelDetails = GetTravelDetails(objEmployee.Company, objEmployee.ERPDataLang);
                bool isIntegratedWithPriroRia = false;
                // The integration setting is read from the application configuration on every
                // call.
                if (pribeVik.Common.Core.ApplicationParameters.Instance.AppConfigs.IntegrateWithePriroRia)
                    isIntegratedWithPriroRia = true;
                else
                    isIntegratedWithPriroRia = false;
                ServiceTechManagerDAL.ServiceOrderDAL objSvcOrderDAL = new ServiceTechManagerDAL.ServiceOrderDAL();
                // Worked cases: IsHoursMOS true with IsTravelinMiles false takes this branch
                // whatever IsMilesMOS is. IsHoursMOS, IsTravelinMiles and IsMilesMOS all true also
                // takes it. IsHoursMOS and IsTravelinMiles true with IsMilesMOS false falls
                // through to the integration check below. IsHoursMOS false never takes it. Only
                // the foreman is messaged here, using the MW templates.
                if ((objSvrTravelDetails.IsHoursMOS == true && objSvrTravelDetails.IsTravelinMiles == true && objSvrTravelDetails.IsMilesMOS == true) || (objSvrTravelDetails.IsTravelinMiles == false && objSvrTravelDetails.IsHoursMOS == true))
                {
                    if (isIntegratedWithPriroRia)
                    {
                        // The dictionary is indexed directly, so a non-empty result without one of
                        // the four keys throws KeyNotFoundException, which the general catch logs
                        // and rethrows.
                        Dictionary<string, string> oDicForeman = objSvcOrderDAL.GetePriroRiaSMSBody("LocationTrackMW", objEmployee.CultureID, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeNo, "foreman");
                        if (oDicForeman != null && oDicForeman.Count > 0)
                        {
                            string SMSBody = Convert.ToString(oDicForeman["SMSBody"]);
                            string SMSBodyCC = Convert.ToString(oDicForeman["SMSBodyGeneralToCC"]);
                            string SMSTo = Convert.ToString(oDicForeman["GeneralToSMS"]);
                            string SMSCC = Convert.ToString(oDicForeman["GeneralToCCSMS"]);
                            // TaskDescription is passed as empty, so any task token is removed
                            // from the message. The general To and CC values come from the same
                            // foreman dictionary.
                            sendSMSForeman(SMSBody, objWorkOrder.Company, objEmployee.EmployeeForeman, objEmployee.EmployeeName, objEmployee.EmployeeNo, objWorkOrder.ServiceOrderNo, objWorkOrder.ServiceOrderSegmentNo, "", objWorkOrder.SerialNo, objWorkOrder.UnitNo, DataLanguage, true, SMSBodyCC, SMSTo, SMSCC);

                        }
                    }
                    else
                    {
                        
                        // On this path an SMS is sent only when table 0 has a row whose SendMail
                        // converts to true, the employee has a non-blank foreman code and the
                        // order has a company. A DataSet with no tables makes Tables[0] throw
                        // IndexOutOfRangeException, which the first catch turns into a
                        // database-fetch error.
                        DataSet dsSMSBodyToForeman = objServiceOrderSvr.GetSMSBody("WorksiteTemplateSMSForeman_MW", objEmployee.CultureID, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeNo);
                        if (dsSMSBodyToForeman != null)
                        {
                                    if (dsSMSBodyToForeman.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSMSBodyToForeman.Tables[0].Rows[0]["SendMail"]))
                                    {

                                        string SMSBody = dsSMSBodyToForeman.Tables[0].Rows[0]["Body"].ToString();
                                        if (objEmployee.EmployeeForeman != null && objEmployee.EmployeeForeman.Trim() != "" && objWorkOrder.Company != null)
                                        {
                                            // Integration is passed as false with empty general-to
                                            // values, so only the foreman's own number is
                                            // messaged.
                                            sendSMSForeman(SMSBody, objWorkOrder.Company, objEmployee.EmployeeForeman, objEmployee.EmployeeName, objEmployee.EmployeeNo, objWorkOrder.ServiceOrderNo, objWorkOrder.ServiceOrderSegmentNo, "", objWorkOrder.SerialNo, objWorkOrder.UnitNo, DataLanguage, false, "", "", "");

                                        }
                                    }
                              }
                        }



                    }
                else if(isIntegratedWithPriroRia)
                {
                    // iscustomerSend makes sure the general To and CC recipients are messaged once
                    // per call. They go with the customer message when the customer template
                    // exists, and with the foreman message otherwise.
                    bool iscustomerSend = false;
                    // sendCustomerMsg is not consulted on this path; the customer is messaged
                    // whenever the "LocationTrack" customer template is found.
                    Dictionary<string, string> oDicCustomer = objSvcOrderDAL.GetePriroRiaSMSBody("LocationTrack", objEmployee.CultureID, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeNo, "customer");
                    if (oDicCustomer != null && oDicCustomer.Count > 0)
                    {
                        string SMSBody = Convert.ToString(oDicCustomer["SMSBody"]);
                        string SMSBodyCC = Convert.ToString(oDicCustomer["SMSBodyGeneralToCC"]);
                        string SMSTo = Convert.ToString(oDicCustomer["GeneralToSMS"]);
                        string SMSCC = Convert.ToString(oDicCustomer["GeneralToCCSMS"]);

                        sendSMSCustomer(objWorkOrder.CustomerCode, objWorkOrder.Company, SMSBody, objEmployee.EmployeeName, objEmployee.EmployeeNo, objWorkOrder.ServiceOrderNo, objWorkOrder.ServiceOrderSegmentNo, "", objWorkOrder.SerialNo, objWorkOrder.UnitNo, true, SMSBodyCC, SMSTo, SMSCC);
                        iscustomerSend = true;
                    }

                    Dictionary<string, string> oDicForeman = objSvcOrderDAL.GetePriroRiaSMSBody("LocationTrack", objEmployee.CultureID, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeNo, "foreman");
                    if (oDicForeman != null && oDicForeman.Count > 0)
                    {
                        string SMSBody = Convert.ToString(oDicForeman["SMSBody"]);
                        string SMSBodyCC = "";
                        string SMSTo = "";
                        string SMSCC = "";
                        // Leaving the general-to values empty makes the IsNullOrEmpty checks in
                        // sendSMSForeman skip the general messages. Example: with both templates
                        // present, the customer call carries To and CC and the foreman call
                        // carries neither.
                        if (!iscustomerSend)
                        {
                            SMSBodyCC = Convert.ToString(oDicForeman["SMSBodyGeneralToCC"]);
                            SMSTo = Convert.ToString(oDicForeman["GeneralToSMS"]);
                            SMSCC = Convert.ToString(oDicForeman["GeneralToCCSMS"]);
                        }
                        sendSMSForeman(SMSBody, objWorkOrder.Company, objEmployee.EmployeeForeman, objEmployee.EmployeeName, objEmployee.EmployeeNo, objWorkOrder.ServiceOrderNo, objWorkOrder.ServiceOrderSegmentNo, "", objWorkOrder.SerialNo, objWorkOrder.UnitNo, DataLanguage, true, SMSBodyCC, SMSTo, SMSCC);

                    }
                }
                        else
                {
                        
                            // sendCustomerMsg is consulted only in this non-integrated branch.
                            if (sendCustomerMsg)
                            {
                                DataSet dsSMSBodyToCustomer = objServiceOrderSvr.GetSMSBody("WorksiteTemplateSMSCustomer", objEmployee.CultureID, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeNo);
                                if (dsSMSBodyToCustomer != null)
                                        {
                                            // Only row 0 of table 0 is read. A DBNull in SendMail
                                            // makes Convert.ToBoolean throw InvalidCastException,
                                            // which is logged and rethrown by the general catch.
                                            if (dsSMSBodyToCustomer.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSMSBodyToCustomer.Tables[0].Rows[0]["SendMail"]))
                                    {
                                        string SMSBody = dsSMSBodyToCustomer.Tables[0].Rows[0]["Body"].ToString();
                                                // The check is on the employee's Company, but the
                                                // order's Company is what gets passed to
                                                // sendSMSCustomer.
                                                if (objWorkOrder.CustomerCode != null && objEmployee.Company != null)
                                                    sendSMSCustomer(objWorkOrder.CustomerCode, objWorkOrder.Company, SMSBody, objEmployee.EmployeeName, objEmployee.EmployeeNo, objWorkOrder.ServiceOrderNo, objWorkOrder.ServiceOrderSegmentNo, "", objWorkOrder.SerialNo, objWorkOrder.UnitNo, false, "", "", "");
                                            }
                                        }
                            }
                            // The foreman template is loaded whether or not the customer message
                            // was sent.
                            DataSet dsSMSBodyToForeman = objServiceOrderSvr.GetSMSBody("WorksiteTemplateSMSForeman", objEmployee.CultureID, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeNo);
                            if (dsSMSBodyToForeman != null)
                            {
                                if (dsSMSBodyToForeman.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsSMSBodyToForeman.Tables[0].Rows[0]["SendMail"]))
                                {

                                    string SMSBody = dsSMSBodyToForeman.Tables[0].Rows[0]["Body"].ToString();
                                    if (objEmployee.EmployeeForeman != null && objEmployee.EmployeeForeman.Trim() != "" && objWorkOrder.Company != null)
                                    {
                                        sendSMSForeman(SMSBody, objWorkOrder.Company, objEmployee.EmployeeForeman, objEmployee.EmployeeName, objEmployee.EmployeeNo, objWorkOrder.ServiceOrderNo, objWorkOrder.ServiceOrderSegmentNo, "", objWorkOrder.SerialNo, objWorkOrder.UnitNo, DataLanguage, false, "", "","");

                                    }
                                }
                            }
                        }
                
                
                        // The end entry is written only on success; the catch blocks write
                        // exception entries instead.
                        if (isEmpForTrace)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                    }
                    catch (IndexOutOfRangeException indexRangeException)
                    {
                        if (debugMessage == string.Empty)
                            debugMessage = "Parameters - ServiceOrderNo:" + SO + Environment.NewLine + "ServiceOrderSegmentNo:" + SOS;

                        LogUtility.AddLogDetails(objEmployee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", indexRangeException.Message, indexRangeException.StackTrace);
                        // The stack trace text tells a missing DataTable, from the DataSet's
                        // Tables indexer, apart from other index errors. The first case is
                        // replaced by a generic database message and loses its original, which was
                        // logged just above; the others are rethrown with their stack intact.
                        if (indexRangeException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                        {
                            throw new System.Exception("Error: Failed to fetch the data from the database");
                        }
                        else
                        {
                            throw;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (debugMessage == string.Empty)
                            debugMessage = "Parameters - ServiceOrderNo:" + SO + Environment.NewLine + "ServiceOrderSegmentNo:" + SOS;

                        LogUtility.AddLogDetails(objEmployee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", ex.Message, ex.StackTrace);
                        throw ex;

                    }
                }
        /// <summary>
        /// Get the service order info
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="SO"></param>
        /// <param name="SOS"></param>
        /// <param name="company"></param>
        /// <param name="ServiceCenter"></param>
        /// <param name="loadImageCount"></param>
        /// <returns></returns>
        public static ServiceOrder GetServiceOrderByUTC(Employee employee, string SO, string SOS, DateTime estStartTime, DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            // Returns the first matching order, or null when nothing matches. The estimated times
            // choose between a lookup by order and segment key and a query bounded by those times.
            string METHOD_NAME = className + ".GetServiceOrderByUTC";
            string debugMessage = string.Empty;
            ServiceOrder objServOrd = null;
            try
            {
                bool isEmpForTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isEmpForTrace)
                {
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS.ToString() + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_START, debugMessage, "", "", "");
                }

                // When both times are at or before 1/2/1970 23:59:59, the lookup goes by order and
                // segment only; if either time is later, the time-window query runs instead.
                // Convert.ToDateTime reads the literal with the current culture's date format.
                if (estStartTime <= Convert.ToDateTime("1/2/1970 23:59:59") && estEndTime <= Convert.ToDateTime("1/2/1970 23:59:59"))
                {
                    ServiceOrder[] arrSvrOrders = null;
                    // The key joins the trimmed values with a hyphen. Example: SO " 1001 " and SOS
                    // "2" give "1001-2". Only the first returned segment is kept.
                    arrSvrOrders = GetSOSSegments(company.Trim(), SO.Trim() + "-" + SOS.Trim(), employee, ServiceCenter, loadImageCount, loadTPOCount);
                    if (arrSvrOrders != null && arrSvrOrders.Length > 0) objServOrd = arrSvrOrders[0];
                }
                else
                {
                    ServiceOrder[] arrSvrOrders = null;
                    ServiceTechManagerDAL.ServiceOrderDAL objServOrdDAL = new ServiceTechManagerDAL.ServiceOrderDAL();
                    // loadTPOCount is used only by the segment lookup above;
                    // GetServiceOrdersFromDataSet gets loadImageCount alone. A DataSet with no
                    // tables throws at Tables[0], and the catch below maps that to the
                    // database-fetch error.
                    DataSet dsServiceOrders = objServOrdDAL.GetAssignedorderByUTC(company.Trim(), employee.EmployeeNo.Trim(), SO.Trim(), SOS.Trim(), estStartTime, estEndTime, employee.ERPDataLang);
                    if (dsServiceOrders != null && dsServiceOrders.Tables[0].Rows.Count > 0)
                    {
                        arrSvrOrders = GetServiceOrdersFromDataSet(dsServiceOrders, employee, company, ServiceCenter, loadImageCount);
                    }
                    if (arrSvrOrders != null && arrSvrOrders != null && arrSvrOrders.Length > 0) objServOrd = arrSvrOrders[0];
                }

                if (isEmpForTrace)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException indexRangeException)
            {
                if (debugMessage == string.Empty)
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS.ToString() + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", indexRangeException.Message, indexRangeException.StackTrace);
                // The same stack-trace test as in sendSMSWorksite: a missing table becomes a
                // generic database message, and other index errors keep their stack.
                if (indexRangeException.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (CommunicationException cex)
            {
                if (debugMessage == string.Empty)
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS.ToString() + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                // A WCF CommunicationException is logged in full and then replaced by an exception
                // whose message is "GenericBDEError", so callers see only that text.
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", cex.Message, cex.StackTrace);
                throw new System.Exception("GenericBDEError");
            }
            catch (Exception ex)
            {
                if (debugMessage == string.Empty)
                    debugMessage = " Parameters - employeeno:" + employee.EmployeeNo + Environment.NewLine + "SO:" + SO + Environment.NewLine + "SOS:" + SOS.ToString() + Environment.NewLine + "estStartTime:" + estStartTime.ToString() + Environment.NewLine + "estEndTime:" + estEndTime.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter;
                LogUtility.AddLogDetails(employee.EmployeeNo, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, debugMessage, "", ex.Message, ex.StackTrace);
                // Other exceptions are rethrown with their stack trace preserved after logging.
                throw;
            }

            // objServOrd is still null here when no row or segment was found.
            return objServOrd;
        }

        /// <summary>
        /// To Get Customer Contact List
        /// </summary>
        /// <param name="SO"></param>
        /// <param name="BPid"></param>
        /// <param name="company"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public global::DataContracts.ServiceManager.CustomerContact[] GetCustomerContact(string SO, string BPid, string company, string employeeNo, string DataLanguage)
        {
            // Maps each contact row to a CustomerContact and returns null rather than an empty
            // array when there is no table or no row. This method writes no log entries.
            try
            {
                ServiceTechManagerDAL.ServiceOrderDAL objServiceOrderDal = new ServiceTechManagerDAL.ServiceOrderDAL();
                DataSet ds = objServiceOrderDal.GetCustomerContact(SO, BPid, company, employeeNo, DataLanguage);
                global::DataContracts.ServiceManager.CustomerContact[] arrCcontacts = null;
                // Checking Tables.Count first means an empty DataSet returns null here instead of
                // throwing at Tables[0].
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count, and i fills it in row order.
                    arrCcontacts = new global::DataContracts.ServiceManager.CustomerContact[ds.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        arrCcontacts[i] = new global::DataContracts.ServiceManager.CustomerContact();
                        // Convert.ToString turns a DBNull column into an empty string. A missing
                        // column makes the DataRow indexer throw ArgumentException, which the
                        // general catch rethrows.
                        arrCcontacts[i].FullName = Convert.ToString(dr["Full_Name"]);
                        arrCcontacts[i].Cellnumber = Convert.ToString(dr["Cellnumber"]);
                        arrCcontacts[i].ContactCode = Convert.ToString(dr["ContactCode"]);
                        arrCcontacts[i].EmailID = Convert.ToString(dr["EmailID"]);
                        arrCcontacts[i].Telephone = Convert.ToString(dr["Telephone"]);
                        i++;
                    }
                }
                return arrCcontacts;
            }
            catch (IndexOutOfRangeException ex)
            {
                // Same stack-trace test as above: a missing table becomes a generic database
                // message, and any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged with the original stack trace; nothing is logged.
                throw;
            }
        }

        public void SendWOCompletedNotifications(string serviceOrderNo, string employeeNo, string employeeName, string companyName, int CultureID,ServiceOrder objSelectedOrder)
        {
            try
            {
                // BeginInvoke runs SendWOCompletedSMSMail asynchronously with no callback or
                // state, and EndInvoke is never called. The method returns without waiting, and
                // the try only covers starting the call, not failures inside the notification.
                new SendWOCompleteMailAsync(SendWOCompletedSMSMail).BeginInvoke(serviceOrderNo, employeeNo, employeeName, companyName, CultureID, objSelectedOrder, null, null);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
