/*
 * Turns the rows of a service-order query result into ServiceOrder objects, and builds a labor
 * record for an employee's open clock-in on a chosen date. Both methods are private statics of the
 * partial ServiceOrderManager. Each logs start and end when trace logging is on for the employee,
 * and logs then rethrows any exception. GetServiceOrdersFromDS reads orders from the first table
 * and a total record count from the second, converts times to the employee's time zone, and may
 * fetch attachment counts and alarm flags for each row. CurrentClockInLabor adds its generated
 * record to the caller's lists and returns the labor array with that record appended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;

using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.LaborManager.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using dataContracts = pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.ServiceTechManager.ServiceManagerDAL;

namespace pribeVik.ServiceTechManager
{
    public partial class ServiceOrderManager
    {
        /// <summary>
        /// Builds one ServiceOrder per row of the first table, in row order, using the index i to
        /// fill a preallocated array. Optional columns are read only when present and otherwise
        /// become empty strings or keep their default values. Columns read without a Contains check
        /// must exist, or indexing throws. A failed enum parse or numeric conversion ends the whole
        /// call through the outer catch, so no partial array is returned.
        /// </summary>
        private static ServiceOrder[] GetServiceOrdersFromDS(DataSet ds, Employee employee, string companyName, string serviceCenter, bool loadImageCount)
        {
            string methodName = className + ".GetServiceOrdersFromDS";
            string logParams = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-employee trace setting, and the
                // flag is reused for the end-of-method log.
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraceEnabled)
                {
                    logParams = "Parameters - employeeNo" + employee.EmployeeNo + Environment.NewLine + "Company" + companyName + Environment.NewLine + "ServiceCenter " + serviceCenter + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParams, "", "", "");
                }
                // The configured mode chooses how attachment counts are found when IDM is on:
                // "sql" or "api", compared case-insensitively. A null setting becomes "none",
                // which like any other value gives a count of zero.
                string LoadImgeCount = ApplicationParameters.Instance.AppConfigs.LoadImageCount != null ? ApplicationParameters.Instance.AppConfigs.LoadImageCount.ToString() : "none";
                int i = 0; int pages = 0;
                ServiceOrder[] serviceOrders = new ServiceOrder[ds.Tables[0].Rows.Count];

                // The second table is optional; when it is missing or empty, every order's
                // TotalRecords stays 0.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 1 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    pages = Convert.ToInt32(ds.Tables[1].Rows[0]["RecordCount"]);
                }
                string mapping = "";
                pribeVik.IDMManager.IdmManager.IdmFileManager idmfile = null;
                // The IDM query mapping and file manager are created once here and shared by every
                // row. They stay null unless IDM is enabled and counts were requested, which
                // matches the only branch that uses them.
                if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM) & loadImageCount)
                {
                    mapping = new pribeVik.IDMManager.IdmManager.IdmFileManager().getQueryMapping(employee.EmployeeNo);
                    idmfile = new pribeVik.IDMManager.IdmManager.IdmFileManager();
                }
                var serviceOrderDAL = new ServiceOrderDAL();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    serviceOrders[i] = new ServiceOrder();
                    serviceOrders[i].ServiceOrderNo = dr["ServiceOrderNo"].ToString();
                    serviceOrders[i].ServiceOrderSegmentNo = dr["ServiceOrderSegmentNo"].ToString();

                    serviceOrders[i].ServiceOrderDescription = dr["ServiceOrderDescription"].ToString();
                    // All four estimate times go through GetLocaltime with the employee's time
                    // zone, so callers see employee-local times rather than the stored values.
                    serviceOrders[i].EstimatedStartTime = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["EstimatedStartTime"].ToString()), employee.EmployeeNo, companyName, serviceCenter, employee.EmployeeTimeZone);
                    serviceOrders[i].EstimatedEndTime = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["EstimatedEndTime"].ToString()), employee.EmployeeNo, companyName, serviceCenter, employee.EmployeeTimeZone);
                    serviceOrders[i].EstStartTime = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["ESTStartTime"].ToString()), employee.EmployeeNo, companyName, serviceCenter, employee.EmployeeTimeZone);
                    serviceOrders[i].EstEndTime = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["ESTEndTime"].ToString()), employee.EmployeeNo, companyName, serviceCenter, employee.EmployeeTimeZone);
                    serviceOrders[i].Customer = dr["Customer"].ToString();
                    serviceOrders[i].ServiceType = dr["ServiceType"].ToString();
                    serviceOrders[i].ServiceDescription = dr["ServiceDescription"].ToString();
                    serviceOrders[i].SerialNo = dr["SerialNo"].ToString();
                    serviceOrders[i].PromiseDate = Settings.CurrentContext.GetLocaltime(Convert.ToDateTime(dr["PromiseDate"].ToString()), employee.EmployeeNo, companyName, serviceCenter, employee.EmployeeTimeZone).ToString();//Date promise is converted to employee timezone
                    serviceOrders[i].UnitNo = dr["UnitNo"].ToString();
                    serviceOrders[i].SegmentType = dr["SegmentType"].ToString();
                    // The trimmed status text must match an OrderStatus member name or value,
                    // otherwise Enum.Parse throws and the whole call fails.
                    serviceOrders[i].ServiceOrderStatus = (dataContracts.OrderStatus)Enum.Parse(typeof(dataContracts.OrderStatus), dr["ServiceOrderStatus"].ToString().Trim());
                    serviceOrders[i].JobCode = dr["JobCode"].ToString();
                    serviceOrders[i].JobDescription = dr["JobDescription"].ToString();
                    serviceOrders[i].ModelNo = dr["ModelNo"].ToString();
                    serviceOrders[i].ModelDescription = dr["ModelDescription"].ToString();
                    serviceOrders[i].Priorty = dr["Priority"].ToString();
                    serviceOrders[i].CustUnit = dr["CustUnit"].ToString();
                    serviceOrders[i].ComponentCode = dr["ComponentCode"].ToString();
                    serviceOrders[i].ComponentDescription = dr["ComponentDescription"].ToString();
                    serviceOrders[i].JobWar = dr["JobWar"].ToString();
                    // WarBP is read again below for OEMDesc, so both properties hold the same
                    // text.
                    serviceOrders[i].WarBP = dr.Table.Columns.Contains("WarBP") ? dr["WarBP"].ToString() : "";
                    serviceOrders[i].WarCode = dr.Table.Columns.Contains("WarCode") ? dr["WarCode"].ToString() : "";
                    serviceOrders[i].CustomerContact = dr["CustomerContact"].ToString();
                    serviceOrders[i].ContactName = dr["ContactName"].ToString();
                    serviceOrders[i].PaymentTermsCode = dr.Table.Columns.Contains("PaymentTermsCode") ? dr["PaymentTermsCode"].ToString() : "";
                    serviceOrders[i].PaymentTermsDesc = dr.Table.Columns.Contains("PaymentTermsDesc") ? dr["PaymentTermsDesc"].ToString() : "";
                    serviceOrders[i].OrderForeman = dr["OrderForeman"].ToString();
                    serviceOrders[i].ServiceCenter = dr["ServiceCenter"].ToString().Trim();
                    if (dr.Table.Columns.Contains("Percentage"))
                    {
                        serviceOrders[i].WorkProgress = Convert.ToDecimal(dr["Percentage"]);
                    }
                    if (dr.Table.Columns.Contains("InterfaceID"))
                    {
                        serviceOrders[i].InterfaceID = dr["InterfaceID"].ToString();
                    }
                    serviceOrders[i].ServiceCenterName = dr["ServiceCenterName"].ToString();
                    serviceOrders[i].Company = companyName.Trim();
                    // The trimmed company name must be a key in CompanySettings; an unknown
                    // company makes the indexer throw.
                    serviceOrders[i].CompanyName = ApplicationParameters.Instance.CompanySettings[companyName.Trim()].CompanyName;
                    // Only a trimmed value of exactly "1" counts as overtime; "0", empty or any
                    // other text gives false.
                    serviceOrders[i].OverTime = dr["OverTime"].ToString().Trim() == "1" ? true : false;
                    serviceOrders[i].CustomerCode = dr["CustomerCode"].ToString();
                    serviceOrders[i].CustomerCurrency = dr["CustomerCurrency"].ToString();
                    // Attachment counting happens only when the caller asks for it. Without IDM
                    // the count comes from DocumentControl; with IDM it depends on the configured
                    // mode.
                    if (loadImageCount)
                    {
                        if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
                        {
                            serviceOrders[i].NoOfFilesAttached = DocumentControl.GetCountofAttachedFilestoServiceOrder(companyName.Trim(), dr["ServiceOrderNo"].ToString().Trim(), dr["ServiceOrderSegmentNo"].ToString().Trim(), serviceOrders[i].UnitNo, employee.EmployeeNo);
                        }
                        else
                        {
                            try
                            {
                                // The accepted extensions are the image, video and other lists
                                // joined with commas and passed as one filter to the SQL count.
                                string ext = ApplicationParameters.Instance.AppConfigs.ImagesExt.ToString() + "," + ApplicationParameters.Instance.AppConfigs.VideosExt.ToString() + "," + ApplicationParameters.Instance.AppConfigs.OthersExt.ToString();
                                if (LoadImgeCount.ToLower() == "sql")
                                {
                                    serviceOrders[i].NoOfFilesAttached = DocumentDAL.GetDocumentCount(employee.EmployeeNo,
                                companyName, serviceOrders[i].ServiceOrderNo, serviceOrders[i].ServiceOrderSegmentNo,
                                serviceOrders[i].UnitNo, "images", "InforServiceOrderLine", ext);
                                }
                                else if (LoadImgeCount.ToLower() == "api")
                                {
                                    string json = idmfile.getFileCountFromIdm(serviceOrders[i].UnitNo, serviceOrders[i].ServiceOrderNo, serviceOrders[i].ServiceOrderSegmentNo, serviceOrders[i].Company, "images", mapping, employee.EmployeeNo);
                                    serviceOrders[i].NoOfFilesAttached = pribeVik.IDMManager.Helper.JSONHelper.JsonDeserializeCount(json);
                                }
                                else
                                {
                                    serviceOrders[i].NoOfFilesAttached = 0;
                                }
                            }
                            catch (Exception)
                            {
                                serviceOrders[i].Errormessage = serviceOrders[i].Errormessage = "IDMDown";
                            }
                        }
                    }
                    // LineNo must be numeric text; an empty or DBNull value becomes "" and
                    // Convert.ToInt32 throws.
                    serviceOrders[i].LineNo = Convert.ToInt32(dr["LineNo"].ToString());
                    // When the estimatedstarttime value is before 1970-01-02, the action is worked
                    // out by GetSOSAction from the order's status. Otherwise the EmployeeAction
                    // column is parsed, and it must name a valid EmployeeAction.
                    if (serviceOrders[i].estimatedstarttime < Convert.ToDateTime("1970-01-02 00:00:00.000"))
                    {
                        serviceOrders[i].Action = GetSOSAction(companyName, employee.EmployeeNo, serviceOrders[i].ServiceOrderNo, serviceOrders[i].ServiceOrderSegmentNo, serviceOrders[i].ServiceOrderStatus);
                    }
                    else
                    {
                        serviceOrders[i].Action = (EmployeeAction)Enum.Parse(typeof(EmployeeAction), dr["EmployeeAction"].ToString().Trim());
                    }
                    serviceOrders[i].WorksiteAddress = new Address();
                    serviceOrders[i].WorksiteAddress.AddressLine = dr["WorksiteAddress"].ToString();
                    serviceOrders[i].WorksiteAddress.City = dr["WorksiteCity"].ToString();
                    serviceOrders[i].WorksiteAddress.ZipCode = dr["WorksiteZipCode"].ToString();
                    serviceOrders[i].WorksiteAddress.State = dr["WorksiteState"].ToString();
                    serviceOrders[i].WorksiteAddress.Country = dr["WorksiteCountry"].ToString();
                    serviceOrders[i].DisplayWorksiteAddress = dr["DisplayWorksiteAddress"].ToString();
                    // Every order in the batch carries the same total from the second table, for
                    // example 250 total rows even when only 20 rows are on this page.
                    serviceOrders[i].TotalRecords = pages;
                    // PartCount and TaskCount must hold integer text, because empty values throw
                    // here. OthersCount below is guarded and keeps its default when null or empty.
                    serviceOrders[i].PartCount = Convert.ToInt32(dr["PartCount"].ToString());
                    serviceOrders[i].TaskCount = Convert.ToInt32(dr["TaskCount"].ToString());
                    serviceOrders[i].CheckList = Convert.ToString(dr["CheckList"]);
                    if (dr["OthersCount"] != DBNull.Value && dr["OthersCount"] != null && dr["OthersCount"].ToString() != string.Empty)
                    {
                        serviceOrders[i].OthersCount = Convert.ToInt32(dr["OthersCount"]);
                    }
                    serviceOrders[i].ManufacturerCode = dr["ManufacturerCode"].ToString().Trim();
                    serviceOrders[i].Manufacturer = dr["Manufacturer"].ToString().Trim();
                    serviceOrders[i].JobGroup = dr["JobGroup"].ToString().Trim();
                    // When alarm codes are shown, each row makes its own database call. Only the
                    // first returned row supplies the four colour flags and the alarm JSON, and
                    // AlarmCount is the length of the parsed array, or 0 if it is null.
                    if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.ShowAlarmCodes))
                    {
                        var serviceOrderDAL1 = new ServiceOrderDAL();
                        DataSet ds_Alarms = serviceOrderDAL1.GetAlarmCodes(companyName, dr["ServiceOrderNo"].ToString(), dr["ServiceOrderSegmentNo"].ToString(), employee.EmployeeNo);
                        if (ds_Alarms != null && ds_Alarms.Tables != null && ds_Alarms.Tables[0] != null && ds_Alarms.Tables[0].Rows.Count > 0)
                        {
                            serviceOrders[i].IsRedAlarmCode = Convert.ToBoolean(ds_Alarms.Tables[0].Rows[0]["IsRedAlarm"]);
                            serviceOrders[i].IsYellowAlarmCode = Convert.ToBoolean(ds_Alarms.Tables[0].Rows[0]["IsYellowAlarm"]);
                            serviceOrders[i].IsGreenAlarmCode = Convert.ToBoolean(ds_Alarms.Tables[0].Rows[0]["IsGreenAlarm"]);
                            serviceOrders[i].IsGreyAlarmCode = Convert.ToBoolean(ds_Alarms.Tables[0].Rows[0]["IsGrayAlarm"]);
                            AlarmCode[] alarms = GetAlarmDetailsForSOS(string.Empty, string.Empty, string.Empty, true, Convert.ToString(ds_Alarms.Tables[0].Rows[0]["AlarmJson"]), employee.EmployeeNo);
                            serviceOrders[i].AlarmCount = alarms != null ? alarms.Length : 0;
                        }
                    }
                    // The column is tri-state: "1" sets true, "2" sets false, and any other
                    // non-empty value leaves the property at its default.
                    if (ds.Tables[0].Columns.Contains("AllowUnitsMulConfigurations") && dr["AllowUnitsMulConfigurations"] != DBNull.Value && dr["AllowUnitsMulConfigurations"] != null && dr["AllowUnitsMulConfigurations"].ToString() != string.Empty)
                    {
                        if (dr["AllowUnitsMulConfigurations"].ToString() == "1")
                        {
                            serviceOrders[i].AllowUnitsMulConfigurations = true;
                        }
                        else if (dr["AllowUnitsMulConfigurations"].ToString() == "2")
                        {
                            serviceOrders[i].AllowUnitsMulConfigurations = false;
                        }
                    }
                    serviceOrders[i].WarrantyDesc = dr.Table.Columns.Contains("WarDesc") ? dr["WarDesc"].ToString() : "";
                    serviceOrders[i].OEMCode = dr.Table.Columns.Contains("OEMCode") ? dr["OEMCode"].ToString() : "";
                    serviceOrders[i].OEMDesc = dr.Table.Columns.Contains("WarBP") ? dr["WarBP"].ToString() : "";//OEMDesc->WarBP
                    serviceOrders[i].ChargeableDept = dr.Table.Columns.Contains("ChargeableDept") ? dr["ChargeableDept"].ToString() : "";
                    serviceOrders[i].ChargeableDeptCode = dr.Table.Columns.Contains("ChargeableDeptCode") ? dr["ChargeableDeptCode"].ToString() : "";
                    // Convert.ToBoolean on the raw value accepts a bool or "True"/"False" text. A
                    // numeric column gives true for any non-zero value, while other strings throw.
                    if (ds.Tables[0].Columns.Contains("IsInternalBP") && dr["IsInternalBP"] != DBNull.Value && dr["IsInternalBP"] != null && dr["IsInternalBP"].ToString() != string.Empty)
                    {
                        serviceOrders[i].IsInternalBP = Convert.ToBoolean(dr["IsInternalBP"]);
                    }
                    serviceOrders[i].CustomerMachineNo = dr.Table.Columns.Contains("CustomerMachineNo") ? dr["CustomerMachineNo"].ToString() : "";
                    serviceOrders[i].EEMSPAPIKey = ds.Tables[0].Columns.Contains("EEMSPAPIKey") ? dr["EEMSPAPIKey"].ToString() : string.Empty;
                    // The total is passed through as text with a unit suffix, so "7.5" becomes
                    // "7.5 hrs". A missing column gives an empty string.
                    serviceOrders[i].TotalActHours =  dr.Table.Columns.Contains("TotalActHours") ? dr["TotalActHours"].ToString() + " hrs" : "";
                    serviceOrders[i].CustomerPO = dr.Table.Columns.Contains("CustomerPo")?Convert.ToString(dr["CustomerPo"]):"";
                    i++;
                }
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return serviceOrders;
            }
            catch (Exception exception)
            {
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - employeeNo" + employee.EmployeeNo + Environment.NewLine + "Company" + companyName + Environment.NewLine + "ServiceCenter " + serviceCenter + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", exception.Message, exception.StackTrace);
                throw;
            }
        }    
        /// <summary>
        /// Adds a labor record for the clock-in the user still has open. This happens only when
        /// they are clocked in, the clock-in date is on or before the entered date, and a generic
        /// clock-in/out task exists. Otherwise labors is returned unchanged. The laborrecording
        /// argument is replaced rather than read. The new record is added to both lists the caller
        /// passed in, and all of finallabor is appended to labors.
        /// </summary>
        private static LaborTimeRecord[] CurrentClockInLabor(Employee currentUser, DateTime entereddate, DateTime currentDateTime, string companyName, string serviceCenter, LaborTimeRecord[] labors, LaborTimeRecord laborrecording, List<LaborTimeRecord> finallabor, List<LaborTimeRecord> laborrecordings)
        {
            string methodName = className + ".CurrentClockInLabor";
            string logParams = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentUser.EmployeeNo);
                if (isTraceEnabled)
                {
                    logParams = "Parameters - EmployeeNo:" + currentUser.EmployeeNo + Environment.NewLine + "entereddate:" + entereddate.ToString() + Environment.NewLine + "currentDateTime:" + currentDateTime.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter;
                    LogUtility.AddLogDetails(currentUser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logParams, "", "", "");
                }
                if (currentUser.IsClockedIn)
                {
                    // A clock-in dated after the entered date cannot cover that day, so nothing is
                    // produced.
                    if (currentUser.ClockInTime.Date <= entereddate.Date)
                    {
                        // The clock-in/out order and its generic task are built for the clock-in
                        // company and service center, not for the companyName or serviceCenter
                        // parameters, which are only logged.
                        ServiceOrder order = CreateClockInOutOrder(currentUser.ClockInServiceCenter, currentUser.ClockInCompany, currentDateTime, currentUser.IsNonService, currentUser.EmployeeNo);
                        Task task = TaskManager.GetGenericTask(currentUser, order.ServiceOrderNo, order.ServiceOrderSegmentNo, Settings.ServiceSettings.ClockInOutSegmentID, currentUser.ClockInCompany, currentUser.ClockInServiceCenter);
                        // Seconds and milliseconds are dropped from the clock-in time, for example
                        // 08:15:42.3 becomes 08:15:00. The truncated value is written back to
                        // currentUser.ClockInTime.
                        currentUser.ClockInTime = new DateTime(currentUser.ClockInTime.Year, currentUser.ClockInTime.Month, currentUser.ClockInTime.Day, currentUser.ClockInTime.Hour, currentUser.ClockInTime.Minute, 0);
                        if (task != null)
                        {
                            laborrecording = LaborTimeRecordManager.GetLaborTimeRecord(order, task, currentUser.ClockInServiceCenter, currentUser.ClockInCompany, currentUser);
                            laborrecording.CreatedBy = currentUser.EmployeeName;
                            // Four cases set the span and TimeStatus. For today: a same-day
                            // clock-in runs from clock-in to now (0), and an earlier clock-in runs
                            // from midnight to now (1). For a past date: a clock-in on that day
                            // runs to the end of that day (2), and a date inside a longer clock-in
                            // covers the whole day (3). IsStarted is set only in the two cases for
                            // today.
                            if (entereddate.Date == currentDateTime.Date)
                            {
                                if (currentUser.ClockInTime.Date == entereddate.Date)
                                {
                                    laborrecording.StartTime = currentUser.ClockInTime;
                                    laborrecording.EndTime = currentDateTime;
                                    laborrecording.IsStarted = true;
                                    laborrecording.TimeStatus = 0;
                                }
                                else if (currentUser.ClockInTime.Date < entereddate.Date)
                                {
                                    laborrecording.StartTime = entereddate.Date;
                                    laborrecording.EndTime = currentDateTime;
                                    laborrecording.IsStarted = true;
                                    laborrecording.TimeStatus = 1;
                                }
                            }
                            else
                            {
                                if (currentUser.ClockInTime.Date == entereddate.Date)
                                {
                                    laborrecording.StartTime = currentUser.ClockInTime;
                                    // 23.99 hours is 23 h 59.4 min, so the day closes at 23:59:24
                                    // rather than at midnight of the next day.
                                    laborrecording.EndTime = currentUser.ClockInTime.Date.AddHours(23.99);
                                    laborrecording.TimeStatus = 2;
                                }
                                else if (currentUser.ClockInTime.Date < entereddate.Date && entereddate.Date < currentDateTime.Date)
                                {
                                    laborrecording.StartTime = entereddate.Date;
                                    laborrecording.EndTime = entereddate.Date.AddHours(23.99);
                                    laborrecording.TimeStatus = 3;
                                }

                            }
                            laborrecording.EditedReason = "";
                            laborrecording.EditedReasonCode = "";

                            // The HLT value comes from the clock-in company's NormalHLT setting,
                            // and that company must be a key in CompanySettings.
                            laborrecording.HLT = ApplicationParameters.Instance.CompanySettings[currentUser.ClockInCompany].NormalHLT;
                            laborrecording.Shift = currentUser.EmployeeShiftID.ToString();
                            laborrecording.OtherLineNO = task.OtherLineNO;
                            laborrecording.EstimatedMiles = task.EstimatedMiles;
                            laborrecording.TimeZone = currentUser.EmployeeTimeZone;
                            finallabor.Add(laborrecording);
                            laborrecordings.Add(laborrecording); if (labors != null)
                            {
                                // Concat appends the whole finallabor list, not just the new
                                // record, so any items already in it are appended again.
                                labors = labors.Concat(finallabor).ToArray();
                            }
                            else
                            {
                                labors = finallabor.ToArray();
                            }

                        }
                    }


                }
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(currentUser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception exception)
            {
                // As in GetServiceOrdersFromDS, the parameter text is rebuilt when tracing was
                // off, so the exception log is complete before rethrowing.
                if (logParams == string.Empty)
                {
                    logParams = "Parameters - EmployeeNo:" + currentUser.EmployeeNo + Environment.NewLine + "entereddate:" + entereddate.ToString() + Environment.NewLine + "currentDateTime:" + currentDateTime.ToString() + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "serviceCenter:" + serviceCenter;
                }
                LogUtility.AddLogDetails(currentUser.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logParams, "", exception.Message, exception.StackTrace);
                throw;
            }
            // Only reached when no exception was thrown. It returns the original array, or a new
            // array with the clock-in record appended when one was built.
            return labors;
        }
    }
}
