/*
 * Reads, books, approves and reports technicians' labor time records, turning database rows into
 * record objects and passing writes to data access classes. Reads go through LaborTimeRecordDAL or
 * GenericLaborCalculationAlgoDAL, which return DataSets. Each row is mapped by lenient readers
 * that accept alternate column names and use empty, 0, false or 1/1/1900 for missing values, while
 * UTC times are shifted to an employee's local time. Booking, replacing and deleting all go
 * through Insert with an action flag: Update first checks for overlap and rounds the times again,
 * then UpdateLaborRecord and Delete call Insert with "2" and "3". Report methods first reduce the
 * user's company mappings to quoted lists of companies and service centers. The only state the
 * class holds is the constant class name used in trace entries.
 */
using DataContracts.ServiceManager.DataContracts;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.LaborManager;
using pribeVik.LaborManagerDAL;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Business layer for the labor time records of the technicians: the records booked in the
    /// ERP (read from its database, written through its labor entry service), the overlap checks
    /// of the labor calculation, approval and the labor reports. Start, end and exception entries
    /// go to the trace log.
    /// </summary>
    public class LaborTimeRecordManager
    {
        /// <summary>
        /// Prefix for the method names written to the trace log, as in
        /// "LaborTimeRecordManager.Insert". It is the only static state, and the calls never change
        /// it.
        /// </summary>
        static string className = "LaborTimeRecordManager";

        #region Overlap checks

        /// <summary>
        /// Returns 1 when a labor record in the ERP or a time log overlaps the period, 2 when the
        /// time log is already booked in the ERP (it is then approved), 0 otherwise.
        /// </summary>
        public static int GetMatchingLaborTimeRecords(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, string segmentid, string companyName, int timeLogID = 0)
        {
            // Each call builds a new calculator around the calculation that LaborFactory picks for
            // the company name, so different companies can use different overlap rules.
            return new LaborCalculator(new LaborFactory().createLaborCalculation(companyName)).HasOverLappingTime(starttime, endtime, labortimerecordid, employee, segmentid, companyName, timeLogID);
        }

        /// <summary>
        /// Returns 1 when a labor record in the ERP overlaps the period, 0 otherwise.
        /// </summary>
        public static int GetMatchingLaborTimeRecordsExtend(DateTime starttime, DateTime endtime, int labortimerecordid, Employee employee, string segmentid, string companyName, int timeLogID = 0)
        {
            // Built the same way as GetMatchingLaborTimeRecords, but by its contract it never
            // returns 2. Callers of this variant do not need to handle the case of an already
            // booked time log.
            return new LaborCalculator(new LaborFactory().createLaborCalculation(companyName)).HasOverLappingTimeExtend(starttime, endtime, labortimerecordid, employee, segmentid, companyName, timeLogID);
        }

        #endregion

        #region Labor time records

        /// <summary>
        /// Builds the labor record of a task on an order: order and task details, the task's start
        /// and end as the record's times, the employee's shift, premium codes and time zone.
        /// </summary>
        public static LaborTimeRecord GetLaborTimeRecord(ServiceOrder objServiceOrder, Task objTask, string servicecenter, string company, Employee employee)
        {
            // Works only from objects in memory, with no database access. LaborTimeRecordID is
            // never set and keeps its default, so when the record goes to Insert with action "1"
            // it is booked as a new record.
            LaborTimeRecord record = new LaborTimeRecord();
            record.ServiceOrderNo = objServiceOrder.ServiceOrderNo;
            record.ServiceOrderSegmentNo = objServiceOrder.ServiceOrderSegmentNo;
            record.EstimatedStartTime = objServiceOrder.EstimatedStartTime;
            record.EstimatedEndTime = objServiceOrder.EstimatedEndTime;
            record.PromiseDate = objServiceOrder.PromiseDate;
            record.ServiceType = objServiceOrder.ServiceType;
            record.ServiceDescription = objServiceOrder.ServiceDescription;
            record.JobCode = objServiceOrder.JobCode;
            record.JobDescription = objServiceOrder.JobDescription;
            record.UnitNo = objServiceOrder.UnitNo;
            record.SerialNo = objServiceOrder.SerialNo;
            // Only the component and edited-reason fields are made safe for null here. Other
            // strings are copied as they are and can still be null.
            record.ComponentCode = objServiceOrder.ComponentCode ?? string.Empty;
            record.ComponentDescription = objServiceOrder.ComponentDescription ?? string.Empty;
            record.ModelNo = objServiceOrder.ModelNo;
            record.ModelDescription = objServiceOrder.ModelDescription;
            record.OrderForeman = objServiceOrder.OrderForeman;
            record.ServiceCenterName = objServiceOrder.ServiceCenterName;
            record.ServiceCenter = servicecenter;
            record.Company = company;
            record.TaskID = objTask.TaskID;
            record.TimeLogID = objTask.TimeLogID;
            record.SONumber = objTask.SONumber;
            record.SOSNumber = objTask.SOSNumber;
            record.SegmentID = objTask.SegmentID;
            record.EstimatedHours = objTask.EstimatedHours;
            record.TaskCode = objTask.TaskCode;
            record.Description = objTask.Description;
            record.TaskComponentCode = objTask.TaskComponentCode ?? string.Empty;
            record.TaskComponentDescription = objTask.TaskComponentDescription ?? string.Empty;
            record.LaborType = objTask.LaborType;
            record.LaborRate = objTask.LaborRate;
            record.RateDescription = objTask.RateDescription;
            record.TaskStart = objTask.TaskStart;
            record.TaskEnd = objTask.TaskEnd;
            record.TaskStartedServiceCenter = objTask.TaskStartedServiceCenter;
            record.EstimatedMiles = objTask.EstimatedMiles;
            record.OtherLineNO = objTask.OtherLineNO;
            // The record's own period, and its registration date, are the task's start and end, so
            // the task and the booked labor cover the same time.
            record.StartTime = objTask.TaskStart;
            record.EndTime = objTask.TaskEnd;
            record.RegistrationDate = objTask.TaskStart;
            record.EditedReason = objTask.EditedReason ?? string.Empty;
            // A record built from a task never carries an edit reason code, even when the task has
            // an edited reason.
            record.EditedReasonCode = string.Empty;
            record.isapproved = objTask.IsApproved;
            // The shift id is numeric on the employee but stored as text on the record, for
            // example 2 becomes "2".
            record.Shift = employee.EmployeeShiftID.ToString();
            record.PremiumCode1 = employee.PremiumCode1;
            record.PremiumCode2 = employee.PremiumCode2;
            record.PremiumCode3 = employee.PremiumCode3;
            record.PremiumCode4 = employee.PremiumCode4;
            record.PremiumCode5 = employee.PremiumCode5;
            record.TimeZone = employee.EmployeeTimeZone;
            return record;
        }

        /// <summary>
        /// Returns the employee's labor records of the day (all of them, or the one with laborID)
        /// in the company, in the employee's local time; null when there are none.
        /// </summary>
        public static LaborTimeRecord[] GetLaborTimeRecords(Employee employee, DateTime date, string company, string applicationServiceCenter, int laborID)
        {
            // Used as the method name in the start, end and exception entries of the trace log.
            string methodName = className + ".GetLaborTimeRecords";
            string parameters = string.Empty;
            try
            {
                // Evaluated once, so the start and end entries are both written or both skipped.
                // Because of the && short-circuit, GetEmpForTraceLog is only consulted when
                // logging is enabled at all.
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    // The parameter text is built only for traced employees. The catch block
                    // builds it again if it is still empty.
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "date:" + date.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine +
                                 "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "laborID:" + laborID;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Stays null when nothing is found, so callers get null rather than an empty array
                // and must check for it.
                LaborTimeRecord[] records = null;
                // The day runs from midnight to the next midnight.
                DataSet dsRecords = new LaborTimeRecordDAL().GetlaborTimeRecord(employee, date.Date, date.Date.AddDays(1), company, laborID);
                // Each level is checked in turn because the data access call may return null, a
                // DataSet without tables, or a table without rows. All three cases lead to the
                // null result.
                if (dsRecords != null && dsRecords.Tables.Count > 0 && dsRecords.Tables[0].Rows.Count > 0)
                {
                    // Each row goes through the private DataRow overload, which converts the UTC
                    // times with this employee's time zone data.
                    records = dsRecords.Tables[0].Rows.Cast<DataRow>().Select(dr => GetLaborTimeRecord(dr, employee, company)).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return records;
            }
            catch (Exception ex)
            {
                // An exception can happen before the traced branch has built the text, or for an
                // employee who is not traced. The exception entry is written whatever isTraced
                // says.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "date:" + date.ToString() + Environment.NewLine + "company:" + company + Environment.NewLine +
                                 "applicationServiceCenter:" + applicationServiceCenter + Environment.NewLine + "laborID:" + laborID;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace after
                // logging. Callers still see the failure.
                throw;
            }
        }

        /// <summary>
        /// Returns the labor record with the given id on the day, or null when there is none.
        /// </summary>
        public static LaborTimeRecord GetMatchingLaborTimeRecord(Employee employee, DateTime date, string company, string applicationServiceCenter, int labortimerecordid)
        {
            // Passes the record id as the labor id, so the query itself can already narrow to that
            // record.
            LaborTimeRecord[] records = GetLaborTimeRecords(employee, date, company, applicationServiceCenter, labortimerecordid);
            // FirstOrDefault filters again by id, so any other rows are ignored. The result is
            // null when no row carries that id.
            return records == null ? null : records.FirstOrDefault(record => record.LaborTimeRecordID == labortimerecordid);
        }

        /// <summary>
        /// Returns the employee's labor records of the day in every company the employee is
        /// mapped to (the given company when there is no mapping); null when there are none.
        /// </summary>
        public static LaborTimeRecord[] GetLaborTimeRecordsFromAllCompanies(Employee employee, DateTime date, string company, string applicationServiceCenter)
        {
            // A null mapping list counts as no mappings. Distinct makes a company mapped to
            // several service centers get only one query. For example, (C1,SC1), (C1,SC2) and
            // (C2,SC3) give two queries, one for C1 and one for C2.
            List<string> companies = employee.MappedCompaniesServiceCenters == null ? new List<string>()
                                     : employee.MappedCompaniesServiceCenters.Select(mapping => mapping.Company).Distinct().ToList();
            // An employee with no mappings is still queried, in the company the caller passed.
            if (companies.Count == 0)
            {
                companies.Add(company);
            }
            List<LaborTimeRecord> records = new List<LaborTimeRecord>();
            foreach (string mappedCompany in companies)
            {
                // Passes 0 as the labor id, so each company returns the whole day and not a single
                // record.
                LaborTimeRecord[] companyRecords = GetLaborTimeRecords(employee, date, mappedCompany, applicationServiceCenter, 0);
                if (companyRecords != null)
                {
                    records.AddRange(companyRecords);
                }
            }
            // Like GetLaborTimeRecords, this returns null instead of an empty array when no
            // company has records.
            return records.Count == 0 ? null : records.ToArray();
        }

        /// <summary>
        /// Maps one labor record row of the ERP. Times are UTC there and are shown in the
        /// employee's local time; the columns are named as the record's properties or as the ERP's
        /// labor record names them (Sequence, ServiceOrder, Approved), and the optional ones are
        /// read only when the procedure returns them.
        /// </summary>
        private static LaborTimeRecord GetLaborTimeRecord(DataRow dr, Employee employee, string company)
        {
            LaborTimeRecord record = new LaborTimeRecord();
            // The first column name found wins. A row from the ERP with only "Sequence" fills the
            // id from it.
            record.LaborTimeRecordID = ReadInt(dr, "LaborTimeRecordID", "Sequence");
            record.ServiceOrderNo = ReadString(dr, "ServiceOrderNo", "ServiceOrder");
            record.ServiceOrderSegmentNo = ReadString(dr, "ServiceOrderSegmentNo", "SOSegment");
            // The short order number fields mirror the long ones, so code reading either pair sees
            // the same values.
            record.SONumber = record.ServiceOrderNo;
            record.SOSNumber = record.ServiceOrderSegmentNo;
            // SegmentID, TaskCode and HLT are read by direct indexing, so these columns must exist
            // in every result. A missing one makes DataRow throw. SegmentID is trimmed, which
            // matters for comparisons such as the idle segment check.
            record.SegmentID = dr["SegmentID"].ToString().Trim();
            record.TaskCode = dr["TaskCode"].ToString();
            // ReadDate gives 1/1/1900 for a missing or null time, and ToLocal returns that value
            // unchanged. An empty time therefore stays recognisable after conversion.
            record.StartTime = ToLocal(ReadDate(dr, "StartTime"), employee);
            record.EndTime = ToLocal(ReadDate(dr, "EndTime"), employee);
            record.TaskStart = record.StartTime;
            record.TaskEnd = record.EndTime;
            record.DisplayDuration = record.Duration;
            record.HLT = dr["HLT"].ToString();
            // "Approved" is tried before "IsApproved". Values such as 1, "Y" or "true" count as
            // approved, and anything else counts as not approved.
            record.isapproved = ReadBool(dr, "Approved", "IsApproved");
            record.Description = ReadString(dr, "Description", "TaskDescription");
            record.TimeLogID = ReadInt(dr, "TimeLogID");
            record.Shift = ReadString(dr, "Shift");
            record.EditedReason = ReadString(dr, "EditedReason");
            record.EditedReasonCode = ReadString(dr, "EditedReasonCode", "EditedCode");
            record.RoundedStartTime = ToLocal(ReadDate(dr, "RoundedStartTime"), employee);
            record.RoundedEndTime = ToLocal(ReadDate(dr, "RoundedEndTime"), employee);
            record.RoundedDuration = ReadDouble(dr, "RoundedDuration");
            // When the column exists, the registration date is read as stored, without the
            // local-time conversion the other times get. When it does not exist, the date falls
            // back to StartTime, which is already local.
            record.RegistrationDate = dr.Table.Columns.Contains("RegistrationDate") ? ReadDate(dr, "RegistrationDate") : record.StartTime;
            record.EstimatedStartTime = ToLocal(ReadDate(dr, "EstimatedStartTime"), employee);
            record.EstimatedEndTime = ToLocal(ReadDate(dr, "EstimatedEndTime"), employee);
            record.EstimatedHours = ReadDouble(dr, "EstimatedHours");
            record.ComponentCode = ReadString(dr, "ComponentCode");
            record.ComponentDescription = ReadString(dr, "ComponentDescription");
            record.TaskComponentCode = ReadString(dr, "TaskComponentCode");
            record.TaskComponentDescription = ReadString(dr, "TaskComponentDescription");
            record.OrderForeman = ReadString(dr, "OrderForeman", "OrderForemen");
            record.ServiceCenter = ReadString(dr, "ServiceCenter");
            record.ServiceCenterName = ReadString(dr, "ServiceCenterName");
            // With no Company column, each record takes the company that was queried. Records
            // merged by GetLaborTimeRecordsFromAllCompanies therefore still show which company
            // they came from.
            record.Company = dr.Table.Columns.Contains("Company") ? ReadString(dr, "Company") : company;
            record.CreatedBy = ReadString(dr, "CreatedBy");
            record.PremiumCode1 = ReadString(dr, "PremiumCode1");
            record.PremiumCode2 = ReadString(dr, "PremiumCode2");
            record.PremiumCode3 = ReadString(dr, "PremiumCode3");
            record.PremiumCode4 = ReadString(dr, "PremiumCode4");
            record.PremiumCode5 = ReadString(dr, "PremiumCode5");
            record.ServiceType = ReadString(dr, "ServiceType");
            record.ServiceDescription = ReadString(dr, "ServiceDescription");
            record.JobCode = ReadString(dr, "JobCode");
            record.JobDescription = ReadString(dr, "JobDescription");
            record.UnitNo = ReadString(dr, "UnitNo");
            record.SerialNo = ReadString(dr, "SerialNo");
            record.ModelNo = ReadString(dr, "ModelNo");
            record.ModelDescription = ReadString(dr, "ModelDescription");
            record.SegmentType = ReadString(dr, "SegmentType");
            // Read as a double so that a missing or empty value becomes 0, then converted to
            // decimal for the record. "Miles" is accepted as the alternate column name.
            record.EstimatedMiles = Convert.ToDecimal(ReadDouble(dr, "EstimatedMiles", "Miles"));
            record.OtherLineNO = ReadInt(dr, "OtherLineNO");
            record.Days = ReadString(dr, "Days");
            record.Field = ReadBool(dr, "Field");
            record.Travel = ReadBool(dr, "Travel");
            record.DistanceTravelled = ReadString(dr, "DistanceTravelled");
            record.DistanceUnit = ReadString(dr, "DistanceUnit");
            record.PerDiem = ReadBool(dr, "PerDiem");
            record.LivingOutAllowance = ReadBool(dr, "LivingOutAllowance");
            record.FieldWithCustTransport = ReadBool(dr, "FieldWithCustTransport");
            record.LeadHand = ReadBool(dr, "LeadHand");
            record.ChargeHand = ReadBool(dr, "ChargeHand");
            record.FirstAid = ReadBool(dr, "FirstAid");
            record.ConfinedSpace = ReadBool(dr, "ConfinedSpace");
            record.InjuryFree = ReadBool(dr, "InjuryFree");
            record.InjuryComments = ReadString(dr, "InjuryComments");
            record.IncidentFree = ReadBool(dr, "IncidentFree");
            record.IncidentComments = ReadString(dr, "IncidentComments");
            record.BankedTime = ReadString(dr, "BankedTime");
            record.Painter = ReadBool(dr, "Painter");
            record.ToolCrib = ReadBool(dr, "ToolCrib");
            record.Warehouse = ReadBool(dr, "Warehouse");
            // The time zone comes from the employee, not from the row, and matches the zone used
            // to convert the times above.
            record.TimeZone = employee.EmployeeTimeZone;
            return record;
        }

        /// <summary>
        /// Sends a labor record to the ERP's labor entry service: action "1" books it (a new one
        /// when it has no id), "2" replaces the booked record, "3" deletes it.
        /// </summary>
        public void Insert(Employee employee, string addedfrom, LaborTimeRecord record, string company, string applicationServiceCenter, string computername, string ActionFag, string createdBy, KeyValuePair[] laborData, string prcChanged = "0")
        {
            string methodName = className + ".Insert";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    // The parameter text lists the order, the record id, the times and the action
                    // flag, which is enough to trace which booking failed.
                    parameters = GetRecordParameters(employee, record, company, applicationServiceCenter, computername, ActionFag);
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // Starts at 0 and is passed by reference to SaveLabor.
                int parentid = 0;
                // The whole booking happens in this one data access call. The action flag decides
                // whether SaveLabor books, replaces or deletes, and prcChanged defaults to "0"
                // when callers leave it out.
                new LaborTimeRecordDAL().SaveLabor(employee, record, createdBy, addedfrom, applicationServiceCenter, company, ActionFag, ref parentid, laborData, prcChanged);
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Same fallback as in the read methods. A failing call from an untraced employee
                // still logs every parameter of the record.
                if (parameters == string.Empty)
                {
                    parameters = GetRecordParameters(employee, record, company, applicationServiceCenter, computername, ActionFag);
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // Rethrown so that Update, UpdateLaborRecord and Delete, which all end in Insert,
                // pass the failure on to their callers.
                throw;
            }
        }

        /// <summary>
        /// Edits a booked labor record to new times: the period must not overlap another record
        /// (RECORDWITHTIMEFRAMEEXISTS), the rounded times and hours are worked out again with the
        /// company's rounding, and the record replaces the booked one in the ERP.
        /// </summary>
        public void Update(Employee employee, string addedFrom, LaborTimeRecord record, string company, string appServicenter, string computername, int timeLogID, string createdBy, KeyValuePair[] laborData, string prcChanged)
        {
            // Only result 1, an overlap, stops the edit. Result 2, a time log already booked, lets
            // the update continue. The record's own id, segment and time log are passed to the
            // check along with its new times.
            if (GetMatchingLaborTimeRecords(record.StartTime, record.EndTime, record.LaborTimeRecordID, employee, record.SegmentID, company, timeLogID) == 1)
            {
                // The message text is a fixed code that callers can match on. Nothing has been
                // rounded or written when it is thrown.
                throw new Exception("RECORDWITHTIMEFRAMEEXISTS");
            }
            // The rounding rule comes from the company's settings, so the company must be present
            // in CompanySettings before Update is called.
            RoundTimeCalculator rounder = new RoundTimeCalculator(ApplicationParameters.Instance.CompanySettings[company].SelectedRounding);
            // Start and end are rounded with different RoundDateType values, so the calculator can
            // round each end of the period its own way.
            record.RoundedStartTime = rounder.Round(record.StartTime, RoundDateType.StartTime);
            record.RoundedEndTime = rounder.Round(record.EndTime, RoundDateType.EndTime);
            // The duration is computed from the rounded times, not the raw ones, so it must come
            // after both lines above. Swapping the order would use stale rounded values.
            record.RoundedDuration = rounder.RoundDuration(record.RoundedStartTime, record.RoundedEndTime);
            // The rounded values are written into the record object itself, so the caller's record
            // reflects them after the call.
            UpdateLaborRecord(employee, addedFrom, record, company, appServicenter, computername, timeLogID, createdBy, laborData, prcChanged);
        }

        /// <summary>
        /// Replaces the booked labor record in the ERP by the record as given, with the time log
        /// it belongs to.
        /// </summary>
        public void UpdateLaborRecord(Employee employee, string addedFrom, LaborTimeRecord record, string company, string appServicenter, string computername, int timeLogID, string createdBy, KeyValuePair[] laborData, string prcChanged)
        {
            // A time log id of 0 or less keeps the time log the record already has. A positive id
            // relinks the record to that time log before it is sent.
            if (timeLogID > 0)
            {
                record.TimeLogID = timeLogID;
            }
            // Action "2" makes the labor entry service replace the booked record, which is matched
            // by the record's id.
            Insert(employee, addedFrom, record, company, appServicenter, computername, "2", createdBy, laborData, prcChanged);
        }

        /// <summary>
        /// Deletes the booked labor record in the ERP, with its edit reason.
        /// </summary>
        public void Delete(Employee employee, string addedfrom, LaborTimeRecord record, string company, string createdBy)
        {
            // Delete passes the record's own service center, an empty computer name, no labor data
            // and the default prcChanged of "0". The service receives action "3" with the record,
            // including its edit reason.
            Insert(employee, addedfrom, record, company, record.ServiceCenter, string.Empty, "3", createdBy, null);
        }

        /// <summary>
        /// After a labor record is deleted, the idle records of the employee are worked out again
        /// from its day onward, so the freed time becomes idle time. Deleting an idle record
        /// leaves them as they are.
        /// </summary>
        public static void GetAndSaveIdelTaskListAfterDelete(LaborTimeRecord LaborTimeRecord, Employee employee, DateTime startDate, string applicationServiceCenter, string AddedFrom, string companyName, string computername, string MealIdleServiceCenter, string createdBy)
        {
            // Compared with the trimmed SegmentID the row mapper produces. An idle record returns
            // early without touching the idle list.
            if (LaborTimeRecord.SegmentID == ServiceSettings.IdleSegmentID)
            {
                return;
            }
            // The idle tasks are rebuilt from startDate onward for the employee, so time freed by
            // the deletion can be refilled. Only the segment of the deleted record is looked at.
            ServiceOrderManager.SaveIdleTaskList(employee, AddedFrom, companyName, applicationServiceCenter, computername, startDate, createdBy);
        }

        /// <summary>
        /// Shared by Insert's start entry and its exception entry, so both show the same record
        /// details in the same order.
        /// </summary>
        private static string GetRecordParameters(Employee employee, LaborTimeRecord record, string company, string servicecenter, string computername, string actionFlag)
        {
            return "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "SONo:" + record.ServiceOrderNo + Environment.NewLine + "SOSegment No:" + record.ServiceOrderSegmentNo + Environment.NewLine +
                   "LaborTimeRecordID:" + record.LaborTimeRecordID + Environment.NewLine + "Start Time:" + record.StartTime.ToString() + Environment.NewLine + "End Time:" + record.EndTime.ToString() + Environment.NewLine +
                   "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "computername:" + computername + Environment.NewLine + "ActionFlag:" + actionFlag;
        }

        #endregion

        #region Approval

        /// <summary>
        /// Returns one page of the labor records to approve (or approved, by isApprove) of an
        /// employee, the service centers and an order; each row carries the total count.
        /// </summary>
        public static ApproveLaborDetails[] GetLaborTimeRecordsForApproveLabor(string employeeNo, DateTime startdate, DateTime enddate, string company, string ServiceCenter, string isApprove, string serviceOrder, int pageIndex, int pageSize, string DataLanguage)
        {
            string methodName = className + ".GetLaborTimeRecordsForApproveLabor";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "startdate:" + startdate.ToString() + Environment.NewLine + "enddate:" + enddate.ToString() + Environment.NewLine +
                                 "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine + "isApprove:" + isApprove;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                ApproveLaborDetails[] records = null;
                // A null order number becomes an empty string before it reaches the data access
                // call. The paging and data language values are passed on unchanged.
                DataSet dsRecords = new LaborTimeRecordDAL().GetlaborTimeRecordForApproveLabor(employeeNo, startdate, enddate, company, ServiceCenter, isApprove, serviceOrder ?? string.Empty, pageIndex, pageSize, DataLanguage);
                // Unlike GetLaborTimeRecords, rows are not counted here. A first table without
                // rows gives an empty array, and only a missing DataSet or table gives null.
                if (dsRecords != null && dsRecords.Tables.Count > 0)
                {
                    // By default the count is the number of rows on this page. A second table with
                    // a "RecordCount" value overrides it with the total. For example, with a page
                    // size of 20 and 57 matching records, each of the 20 rows carries 57.
                    int recordCount = dsRecords.Tables[0].Rows.Count;
                    if (dsRecords.Tables.Count > 1 && dsRecords.Tables[1].Rows.Count > 0)
                    {
                        recordCount = Convert.ToInt32(dsRecords.Tables[1].Rows[0]["RecordCount"]);
                    }
                    // Every row receives the same recordCount, so a caller can read the total from
                    // any row of the page.
                    records = dsRecords.Tables[0].Rows.Cast<DataRow>().Select(dr => GetApproveLaborDetails(dr, employeeNo, company, recordCount)).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return records;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "startdate:" + startdate.ToString() + Environment.NewLine + "enddate:" + enddate.ToString() + Environment.NewLine +
                                 "company:" + company + Environment.NewLine + "ServiceCenter:" + ServiceCenter + Environment.NewLine + "isApprove:" + isApprove;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Maps one labor record to approve; the columns are named as the properties and times are
        /// shown in the local time of the approving employee.
        /// </summary>
        private static ApproveLaborDetails GetApproveLaborDetails(DataRow dr, string employeeNo, string company, int recordCount)
        {
            // An empty or missing time column becomes the 1/1/1900 placeholder and is not
            // converted. Other values go to GetLocaltime with the approving employee's trimmed
            // number and the company, and with empty service center and time zone. The column
            // names are tried in the order given.
            Func<string[], DateTime> localTime = columns => ReadString(dr, columns) == string.Empty ? Convert.ToDateTime("1/1/1900")
                                                            : CurrentContext.GetLocaltime(ReadDate(dr, columns), employeeNo.Trim(), company, "", "");
            ApproveLaborDetails details = new ApproveLaborDetails();
            details.LaborTimeRecordID = ReadInt(dr, "LaborTimeRecordID", "Sequence");
            details.EmployeeNo = ReadString(dr, "EmployeeNo");
            details.Employee = ReadString(dr, "Employee", "EmployeeName");
            details.Approved = ReadBool(dr, "Approved");
            details.SONum = ReadString(dr, "SONum", "ServiceOrder");
            details.SOSNum = ReadString(dr, "SOSNum", "ServiceOrderSegmentNo");
            details.Task = ReadString(dr, "Task", "TaskDescription");
            details.TaskCode = ReadString(dr, "TaskCode");
            details.SegmentID = ReadString(dr, "SegmentID");
            details.SegmentDescription = ReadString(dr, "SegmentDescription");
            details.SegmentType = ReadString(dr, "SegmentType");
            details.UnitNo = ReadString(dr, "UnitNo");
            details.Model = ReadString(dr, "Model");
            details.SerialNo = ReadString(dr, "SerialNo");
            details.ComponentCode = ReadString(dr, "ComponentCode");
            details.ComponentDescription = ReadString(dr, "ComponentDescription");
            details.ServiceDescription = ReadString(dr, "ServiceDescription", "ServiceOrderDescription");
            details.BatchNumber = ReadString(dr, "BatchNumber");
            details.Batchsequence = ReadString(dr, "Batchsequence");
            details.CreatedBy = ReadString(dr, "CreatedBy");
            details.StartTime = localTime(new[] { "StartTime" });
            details.EndTime = localTime(new[] { "EndTime" });
            details.EstStartTime = localTime(new[] { "EstStartTime", "EstimatedStartTime" });
            details.EstEndTime = localTime(new[] { "EstEndTime", "EstimatedEndTime" });
            details.RoundedStartTime = localTime(new[] { "RoundedStartTime" });
            details.RoundedEndTime = localTime(new[] { "RoundedEndTime" });
            details.RoundedDuration = ReadDouble(dr, "RoundedDuration");
            details.RoundedDurationMins = ReadInt(dr, "RoundedDurationMins");
            details.Duration = ReadDouble(dr, "Duration", "ActualHours");
            details.Workdate = ReadDate(dr, "Workdate");
            // The fallback StartTime has already passed through localTime. A RegistrationDate read
            // from its own column is taken as stored.
            details.RegistrationDate = dr.Table.Columns.Contains("RegistrationDate") ? ReadDate(dr, "RegistrationDate") : details.StartTime;
            details.TimeLogID = ReadInt(dr, "TimeLogID");
            details.HLT = ReadString(dr, "HLT");
            details.Shift = ReadString(dr, "Shift");
            details.EditedReasonCode = ReadString(dr, "EditedReasonCode", "EditedCode");
            details.EditedReason = ReadString(dr, "EditedReason");
            details.ServiceCenter = ReadString(dr, "ServiceCenter");
            details.ServiceCenterCode = ReadString(dr, "ServiceCenterCode");
            details.Customer = ReadString(dr, "Customer", "CustomerName");
            // Falls back to the company that was queried when the result has no Company column.
            details.Company = dr.Table.Columns.Contains("Company") ? ReadString(dr, "Company") : company;
            details.ErrorDescription = ReadString(dr, "ErrorDescription");
            details.Source = ReadString(dr, "Source", "AddedFrom");
            details.LaborLine = ReadString(dr, "LaborLine");
            details.ApprovedBy = ReadString(dr, "ApprovedBy");
            // "ApprovedDate" is tried first, then "ApprovedOn". A record that was never approved
            // ends up with the 1/1/1900 placeholder.
            details.ApprovedDate = localTime(new[] { "ApprovedDate", "ApprovedOn" });
            details.ApprovedOrigin = ReadString(dr, "ApprovedOrigin");
            details.PremiumCode1 = ReadString(dr, "PremiumCode1");
            details.PremiumCode2 = ReadString(dr, "PremiumCode2");
            details.PremiumCode3 = ReadString(dr, "PremiumCode3");
            details.PremiumCode4 = ReadString(dr, "PremiumCode4");
            details.PremiumCode5 = ReadString(dr, "PremiumCode5");
            details.Days = ReadString(dr, "Days");
            details.Field = ReadBool(dr, "Field");
            details.Travel = ReadBool(dr, "Travel");
            details.DistanceTravelled = ReadString(dr, "DistanceTravelled");
            details.DistanceUnit = ReadString(dr, "DistanceUnit");
            details.PerDiem = ReadBool(dr, "PerDiem");
            details.LivingOutAllowance = ReadBool(dr, "LivingOutAllowance");
            details.FieldWithCustTransport = ReadBool(dr, "FieldWithCustTransport");
            details.LeadHand = ReadBool(dr, "LeadHand");
            details.ChargeHand = ReadBool(dr, "ChargeHand");
            details.FirstAid = ReadBool(dr, "FirstAid");
            details.ConfinedSpace = ReadBool(dr, "ConfinedSpace");
            details.InjuryFree = ReadBool(dr, "InjuryFree");
            details.InjuryComments = ReadString(dr, "InjuryComments");
            details.IncidentFree = ReadBool(dr, "IncidentFree");
            details.IncidentComments = ReadString(dr, "IncidentComments");
            details.BankedTime = ReadString(dr, "BankedTime");
            details.Painter = ReadBool(dr, "Painter");
            details.ToolCrib = ReadBool(dr, "ToolCrib");
            details.Warehouse = ReadBool(dr, "Warehouse");
            details.Timezone = ReadString(dr, "Timezone");
            // The same total on every row, taken from the second result table when one is present.
            details.RecordCount = recordCount;
            return details;
        }

        /// <summary>
        /// Approves the labor records with the given sequence numbers in the ERP.
        /// </summary>
        public static bool ApproveLabor(string company, string approver, string origin, string language, int[] sequenceNos, string employeeNo)
        {
            // A direct pass-through. The boolean result comes from the data access call, which
            // receives every sequence number in one call.
            return new LaborTimeRecordDAL().ApproveLabor(company, approver, origin, language, sequenceNos, employeeNo);
        }

        #endregion

        #region Labor reports

        /// <summary>
        /// Returns the hours per employee and hour type (normal, overtime, premium, Sunday, meal,
        /// idle, clock-in) in the period, for the listed employees ("'E1','E2'") of the user's
        /// companies.
        /// </summary>
        public static LaborSummary[] GetLaborSummaryRecords(Employee employee, DateTime fromDate, DateTime toDate, string EmployeeIds, bool applyCrossCompanySecurity)
        {
            string methodName = className + ".GetLaborSummaryRecords";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine + "EmployeeIds:" + EmployeeIds;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                // The first entry is the quoted list of companies and the second the quoted list
                // of service centers, in the format the report procedures expect.
                string[] scope = GetReportScope(employee, applyCrossCompanySecurity);
                LaborSummary[] summaries = null;
                // The user's employee object goes along with the scope, the list of employee ids
                // and the date range.
                DataSet dsSummary = new LaborTimeRecordDAL().GetLaborSummary(employee, scope[0], scope[1], EmployeeIds, fromDate, toDate);
                if (dsSummary != null && dsSummary.Tables.Count > 0)
                {
                    // EmployeeNo and EmployeeName are read by direct indexing and must be in the
                    // result. Every hour column goes through ReadDouble, so a missing or null one
                    // becomes 0 and is then converted to decimal.
                    summaries = dsSummary.Tables[0].Rows.Cast<DataRow>().Select(dr => new LaborSummary
                    {
                        EmployeeNo = dr["EmployeeNo"].ToString(),
                        EmployeeName = dr["EmployeeName"].ToString(),
                        Foreman = ReadString(dr, "Foreman"),
                        Normal = Convert.ToDecimal(ReadDouble(dr, "Normal")),
                        OverTime = Convert.ToDecimal(ReadDouble(dr, "OverTime")),
                        Premium = Convert.ToDecimal(ReadDouble(dr, "Premium")),
                        OverTimePremium = Convert.ToDecimal(ReadDouble(dr, "OverTimePremium")),
                        Sunday = Convert.ToDecimal(ReadDouble(dr, "Sunday")),
                        Meal = Convert.ToDecimal(ReadDouble(dr, "Meal")),
                        Idle = Convert.ToDecimal(ReadDouble(dr, "Idle")),
                        ClockIn = Convert.ToDecimal(ReadDouble(dr, "ClockIn"))
                    }).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return summaries;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine + "EmployeeIds:" + EmployeeIds;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns the labor records of the listed employee ("'E1'") of the record type in the
        /// period, in the user's companies, in the user's local time.
        /// </summary>
        public static LaborDetail[] GetLaborDetailsRecords(Employee employee, DateTime fromDate, DateTime toDate, string EmployeeIds, string recordType, bool applyCrossCompanySecurity)
        {
            string methodName = className + ".GetLaborDetailsRecords";
            string parameters = string.Empty;
            try
            {
                bool isTraced = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isTraced)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine +
                                 "EmployeeIds:" + EmployeeIds + Environment.NewLine + "recordType:" + recordType;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                string[] scope = GetReportScope(employee, applyCrossCompanySecurity);
                // The procedure takes the reported employees in place of the user's number; the
                // user's time zone and data language stay.
                Employee reported = new Employee { EmployeeNo = EmployeeIds, EmployeeTimeZone = employee.EmployeeTimeZone, ERPDataLang = employee.ERPDataLang, Company = employee.Company, ServiceCenter = employee.ServiceCenter };
                LaborDetail[] details = null;
                // The date range and record type are passed through. The employee list travels in
                // the substitute employee's number.
                DataSet dsDetails = new LaborTimeRecordDAL().GetLaborDetails(scope[0], scope[1], reported, fromDate, toDate, recordType);
                if (dsDetails != null && dsDetails.Tables.Count > 0)
                {
                    // Times are converted with the user's employee data, not the reported
                    // employee's, as ToLocal is given employee here. EmployeeNo is the only column
                    // that must be present.
                    details = dsDetails.Tables[0].Rows.Cast<DataRow>().Select(dr => new LaborDetail
                    {
                        EmployeeNo = dr["EmployeeNo"].ToString(),
                        EmployeeName = ReadString(dr, "EmployeeName"),
                        Approved = ReadBool(dr, "Approved"),
                        SONum = ReadString(dr, "SONum", "ServiceOrder"),
                        SOSNum = ReadString(dr, "SOSNum", "ServiceOrderSegmentNo"),
                        TaskCode = ReadString(dr, "TaskCode"),
                        TaskDescription = ReadString(dr, "TaskDescription", "Description"),
                        UnitNo = ReadString(dr, "UnitNo"),
                        ModelNo = ReadString(dr, "ModelNo"),
                        ModelDescription = ReadString(dr, "ModelDescription"),
                        SerialNo = ReadString(dr, "SerialNo"),
                        ComponentCode = ReadString(dr, "ComponentCode"),
                        ComponentDescription = ReadString(dr, "ComponentDescription"),
                        ServiceDescription = ReadString(dr, "ServiceDescription"),
                        StartTime = ToLocal(ReadDate(dr, "StartTime"), employee),
                        EndTime = ToLocal(ReadDate(dr, "EndTime"), employee),
                        Duration = Convert.ToDecimal(ReadDouble(dr, "Duration", "ActualHours")),
                        ServiceCenter = ReadString(dr, "ServiceCenter"),
                        ServiceCenterName = ReadString(dr, "ServiceCenterName"),
                        Company = ReadString(dr, "Company")
                    }).ToArray();
                }
                if (isTraced)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return details;
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - EmployeeNo:" + employee.EmployeeNo + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine +
                                 "EmployeeIds:" + EmployeeIds + Environment.NewLine + "recordType:" + recordType;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The companies and service centers a report covers, as quoted lists ("'A','B'"): every
        /// company the user is mapped to when technicians across the companies are allowed, else
        /// the user's own company, with their mapped service centers.
        /// </summary>
        private static string[] GetReportScope(Employee employee, bool applyCrossCompanySecurity)
        {
            // With cross-company security applied every mapping is kept. Otherwise only the
            // mappings of the user's own company remain, and a null mapping list counts as empty.
            var mappings = (employee.MappedCompaniesServiceCenters ?? new List<CompanyServiceCenterPair>())
                           .Where(mapping => applyCrossCompanySecurity || mapping.Company == employee.Company).ToList();
            // Both lists come from the same filtered mappings, so service centers of other
            // companies drop out whenever those companies do. Distinct removes repeats, such as
            // one company mapped to several service centers.
            List<string> companies = mappings.Select(mapping => mapping.Company).Distinct().ToList();
            List<string> serviceCenters = mappings.Select(mapping => mapping.ExtendServiceCenter).Distinct().ToList();
            // An empty result falls back to the user's own company, together with the extended
            // service center or, when that is null, the plain service center.
            if (companies.Count == 0)
            {
                companies.Add(employee.Company);
                serviceCenters.Add(employee.ExtendServiceCenter ?? employee.ServiceCenter);
            }
            // Each item is wrapped in single quotes, with inner quotes doubled, and the items are
            // joined with commas. For example, ["A","B"] becomes 'A','B' and O'Neil becomes
            // 'O''Neil'.
            Func<List<string>, string> quoted = items => string.Join(",", items.Select(item => "'" + Convert.ToString(item).Replace("'", "''") + "'"));
            return new[] { quoted(companies), quoted(serviceCenters) };
        }

        #endregion

        #region Time logs

        /// <summary>
        /// Returns the time logs with the given status, as stored (UTC); empty when there are none.
        /// </summary>
        public static Timelog[] GetTimelogData(Employee employee, string status)
        {
            // The status and the employee number select the time logs. No time zone conversion is
            // applied to the result.
            DataSet dsTimelogs = new GenericLaborCalculationAlgoDAL().GetTimelogData(status, employee.EmployeeNo);
            // Returns an empty array, not null, when there is nothing, unlike the labor record
            // reads above.
            if (dsTimelogs == null || dsTimelogs.Tables.Count == 0)
            {
                return new Timelog[0];
            }
            // TimeLogID, Technician, ServiceOrder and Task are read by direct indexing and must be
            // present. Other columns go through the lenient readers and default to 0, empty text
            // or 1/1/1900.
            return dsTimelogs.Tables[0].Rows.Cast<DataRow>().Select(dr => new Timelog
            {
                TimeLogID = Convert.ToInt32(dr["TimeLogID"]),
                Technician = dr["Technician"].ToString(),
                ServiceOrder = dr["ServiceOrder"].ToString(),
                SOSegment = ReadInt(dr, "SOSegment"),
                Task = dr["Task"].ToString(),
                Shift = ReadInt(dr, "Shift"),
                StartTime = ReadDate(dr, "StartTime"),
                EndTime = ReadDate(dr, "EndTime"),
                ParentTimeLogID = ReadInt(dr, "ParentTimeLogID"),
                Reason = ReadString(dr, "Reason"),
                RegistrationDate = ReadDate(dr, "RegistrationDate"),
                TaskStatus = ReadString(dr, "TaskStatus"),
                EstimatedStartTime = dr.Table.Columns.Contains("EstimatedStartTime") && dr["EstimatedStartTime"] != DBNull.Value ? (DateTime?)Convert.ToDateTime(dr["EstimatedStartTime"]) : null,
                EstimatedEndTime = dr.Table.Columns.Contains("EstimatedEndTime") && dr["EstimatedEndTime"] != DBNull.Value ? (DateTime?)Convert.ToDateTime(dr["EstimatedEndTime"]) : null,
                StartedServiceCenter = ReadString(dr, "StartedServiceCenter"),
                StartedCompany = ReadString(dr, "StartedCompany")
            }).ToArray();
        }

        /// <summary>
        /// Deletes the time logs with the given ids ("1,2,3"); returns the affected-row count.
        /// </summary>
        public static int DeleteTimelogData(Employee employee, string timelogIDs)
        {
            // The employee number goes along with the comma-separated id list. The returned count
            // comes straight from the data access call.
            return new GenericLaborCalculationAlgoDAL().DeleteTimelogData(timelogIDs, employee.EmployeeNo);
        }

        #endregion

        #region Row readers

        /// <summary>
        /// Dates at or before the threshold are the 1/1/1900 placeholder that ReadDate produces for
        /// empty values. They are returned unchanged, so a time zone shift cannot turn the
        /// placeholder into a different date.
        /// </summary>
        private static DateTime ToLocal(DateTime utcTime, Employee employee)
        {
            // For example, a missing RoundedStartTime arrives as 1/1/1900 and is returned as it
            // is. A real booking time is always later and goes on to the conversion.
            if (utcTime <= Convert.ToDateTime("1/2/1900"))
            {
                return utcTime;
            }
            return CurrentContext.GetLocaltime(utcTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone);
        }

        /// <summary>
        /// The text of the first of the columns the row has (a column can go by more than one
        /// name), empty when it has none of them or the value is null.
        /// </summary>
        internal static string ReadString(DataRow dr, params string[] columns)
        {
            // The names are tried in the order given, so when a row has both the first name wins.
            // A row with none of them yields null here.
            string column = columns.FirstOrDefault(name => dr.Table.Columns.Contains(name));
            // A DBNull value and a missing column both come out as the empty string, never as
            // null.
            return column != null && dr[column] != DBNull.Value ? dr[column].ToString() : string.Empty;
        }

        /// <summary>
        /// The number in the first of the columns the row has, 0 when it is missing, null or empty.
        /// </summary>
        internal static double ReadDouble(DataRow dr, params string[] columns)
        {
            // Built on ReadString, so it accepts the same alternate column names.
            string value = ReadString(dr, columns);
            return value.Trim() == string.Empty ? 0 : Convert.ToDouble(value);
        }

        /// <summary>
        /// Converts the double from ReadDouble, so missing, null and blank values become 0.
        /// </summary>
        internal static int ReadInt(DataRow dr, params string[] columns)
        {
            // Convert.ToInt32 rounds a double to the nearest integer, with halves going to the
            // even number. For example, 2.5 becomes 2, 3.5 becomes 4 and 7.0 becomes 7.
            return Convert.ToInt32(ReadDouble(dr, columns));
        }

        /// <summary>
        /// A flag column: true for 1, "1", "true" or "Y", false otherwise.
        /// </summary>
        internal static bool ReadBool(DataRow dr, params string[] columns)
        {
            // The value is trimmed and lowercased first, so " Y" and "True" count as true. "yes",
            // "0", empty text and a missing column count as false.
            string value = ReadString(dr, columns).Trim().ToLower();
            return value == "1" || value == "true" || value == "y";
        }

        /// <summary>
        /// The date in the first of the columns the row has, 1/1/1900 when it is missing or null.
        /// </summary>
        internal static DateTime ReadDate(DataRow dr, params string[] columns)
        {
            string column = columns.FirstOrDefault(name => dr.Table.Columns.Contains(name));
            // Empty text is treated like DBNull. Other values go through Convert.ToDateTime, which
            // returns DateTime values as they are and parses text with the current culture.
            return column != null && dr[column] != DBNull.Value && dr[column].ToString() != string.Empty
                   ? Convert.ToDateTime(dr[column]) : Convert.ToDateTime("1/1/1900");
        }

        #endregion
    }
}
