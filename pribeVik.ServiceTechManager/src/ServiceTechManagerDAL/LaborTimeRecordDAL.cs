using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Settings;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.Common.Core;

namespace pribeVik.ServiceTechManagerDAL
{
    /// <summary>
    /// Class contains methods to perform operations with Technicians time on other line
    /// </summary>
    public class LaborTimeRecordDAL
    {
        // variables
        #region "diagnostic variables"
        private string strClassName = "LaborTimeRecordDAL";
        private static string className = "LaborTimeRecordDAL";

        /// <summary>
        /// Shared by all instances; it serializes the time-log inserts in Save.
        /// </summary>
        static object _sync = new object();
        #endregion "diagnostic variables"
        
        /// <summary>
        /// Saves labor time record.
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="record">record</param>
        /// <param name="CreatedBy">CreatedBy</param>
        /// <param name="Addedfrom">Addedfrom</param>
        /// <param name="ServiceCenter">ServiceCenter</param>
        /// <param name="company">company</param>
        public void Save(Employee employee, LaborTimeRecord record, string CreatedBy, string Addedfrom, string ServiceCenter, string company, ref int parentid)
        {
            string Trace = string.Empty;
            string releaseMethod = className + ".Save";
            try
            {
                Shift _shift = null;
                // When MaintainExtendShift is on, the shift is looked up for the start date of the
                // record. Otherwise the employee's stored shift id is used. The setting must parse
                // as a boolean, or Convert throws a FormatException here.
                if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.MaintainExtendShift))
                {
                    _shift = EmployeeManager.GetEmployeeShift(record.StartTime.Date, employee, ServiceCenter, company);
                }
                // All start, end, estimated and rounded times go to UTC through the employee's
                // time zone. RegistrationDate is sent as the unconverted local StartTime.
                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_CompanyName, Convert.ToInt32(company)),
                                            new SqlParameter(LocalDBProperties.Param_ServiceOrder, record.ServiceOrderNo),
                                            new SqlParameter(LocalDBProperties.Param_SOSegment, Convert.ToInt32(record.ServiceOrderSegmentNo)),
                                            new SqlParameter(LocalDBProperties.Param_TaskCode, record.TaskCode),
                                            new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo),
                                             new SqlParameter(LocalDBProperties.Param_Shift, _shift != null ? _shift.ShiftID : Convert.ToInt32(employee.EmployeeShiftID)),
                                             new SqlParameter(LocalDBProperties.Param_StartTime, CurrentContext.GetUtctime(record.StartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_EndTime, CurrentContext.GetUtctime(record.EndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_ActualHours, record.Duration),
                                            new SqlParameter(LocalDBProperties.Param_SegmentID, Convert.ToInt32(record.SegmentID)),
                                            new SqlParameter(LocalDBProperties.Param_HLT, record.HLT),
                                            new SqlParameter(LocalDBProperties.Param_EditedReason, record.EditedReason),
                                            new SqlParameter(LocalDBProperties.Param_RegistrationDate, record.StartTime),
                                            new SqlParameter(LocalDBProperties.Param_CreatedBy, CreatedBy),
                                            new SqlParameter(LocalDBProperties.Param_AddedFrom, Addedfrom),
                                            new SqlParameter(LocalDBProperties.Param_LaborTimeRecordID, record.LaborTimeRecordID),
                                            new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter),
                                            new SqlParameter(LocalDBProperties.Param_EditedCode, record.EditedReasonCode),
                                            new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,  CurrentContext.GetUtctime(record.EstimatedStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_EstimatedEndTime, CurrentContext.GetUtctime(record.EstimatedEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_TimeLogID, record.TimeLogID),
                                            new SqlParameter(LocalDBProperties.Param_ComponentCode, record.LaborComponentCode),
                                            new SqlParameter(LocalDBProperties.Param_EmployeeForemen, employee.EmployeeForeman),
                                            new SqlParameter(LocalDBProperties.Param_OrderForemen, record.OrderForeman),
                                            new SqlParameter(LocalDBProperties.Param_EstimatedHours, record.EstimatedHours),

                                            new SqlParameter(LocalDBProperties.Param_RoundedStartTime,  CurrentContext.GetUtctime(record.RoundedStartTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_RoundedEndTime, CurrentContext.GetUtctime(record.RoundedEndTime, employee.EmployeeNo, employee.Company, employee.ServiceCenter, employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_RoundedDuration, record.RoundedDuration),
                                             new SqlParameter(LocalDBProperties.Param_TimeZone, employee.EmployeeTimeZone),
                                          new SqlParameter(LocalDBProperties.Param_parentseq, parentid),
                                          };
                // The InputOutput slot is picked by position: index 29 is the last entry,
                // Param_parentseq. Adding, removing or reordering entries above it moves the
                // parent sequence to the wrong parameter.
                _param[29].Direction = ParameterDirection.InputOutput;
                // _sync is static, so this lock makes every INSERT_TIME_LOG call in the process
                // run one at a time, across all instances of this class.
                lock (_sync)
                {
                    SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString, CommandType.StoredProcedure,
                                                                  LocalDBProperties.INSERT_TIME_LOG, _param);

                }

           // Read after the procedure runs, so the caller's parentid receives the value the
           // procedure set. SaveLabor can then send it as parentSeq when the action flag is
           // neither "2" nor "3".
           parentid = Convert.ToInt32(_param[29].Value);
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - SONo:" + record.SONumber + ", SOSegment No:" + record.SOSNumber + ", Start Time:"
                       + Convert.ToString(record.StartTime) + ", End Time:" + Convert.ToString(record.EndTime) + ", Labor Service Center: " + record.ServiceCenter + ", Service Center:" + ServiceCenter +
                       ", Company:" + record.Company + ", TimelogId : " + record.TimeLogID
                        + ", Timezone:" + employee.EmployeeTimeZone;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                // The log entry is written first, and then the original exception is rethrown with
                // its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Deletes the specified record.
        /// </summary>
        /// <param name="labor">The record.</param>
        /// <param name="AddedFrom">The added from.</param>
        /// <param name="companyName">Name of the company.</param>
        public void Delete(LaborTimeRecord labor, string AddedFrom, string companyName)
        {
            string Trace = string.Empty;
            string releaseMethod = className + ".Delete";
            try
            {
                // The values go to DELETE_TIME_LOG as an object array. The helper matches them to
                // the procedure's parameters.
                SqlParameter[] _param = {new SqlParameter(LocalDBProperties.Param_CompanyName,companyName),
                                                 new SqlParameter(LocalDBProperties.Param_labortimerecordID, labor.LaborTimeRecordID),
                                        new SqlParameter(LocalDBProperties.Param_AddedFrom, AddedFrom),
                                        new SqlParameter(LocalDBProperties.Param_EditedReasonCode, labor.EditedReasonCode),
                                        new SqlParameter(LocalDBProperties.Param_AddedFrom, labor.EditedReason)
                                   };
                // The SqlParameter[] is widened to object[] so it can be passed to the params
                // overload of ExecuteNonQuery.
                Object[] _paramObj = _param;
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.DELETE_TIME_LOG, _paramObj);
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - ServiceOrderNo:" + labor.ServiceOrderNo + "ServiceOrderSegmentNo:" + labor.ServiceOrderSegmentNo
                        + "SegmentID:" + labor.SegmentID + "StartTime:" + Convert.ToString(labor.StartTime) + "EndTime:" + Convert.ToString(labor.EndTime)
                        + "AddedFrom:" + AddedFrom + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails("employee", releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the labor time record.
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="startdate">startdate</param>
        /// <param name="enddate">enddate</param>
        /// <param name="company">company</param>
        /// <param name="laborID">laborID</param>
        public DataSet GetlaborTimeRecord(Employee employee, DateTime startdate, DateTime enddate, string company, int laborID)
        {
            string releaseMethod = className + ".GetLaborTimeRecords";
            string Trace = string.Empty;
            DataSet _ret = null;
            try
            {

                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (tracing)
                {
                    Trace = "Parameters - employeeNo:" + employee.EmployeeNo + System.Environment.NewLine + "startdate:" + startdate.ToString()
                            + System.Environment.NewLine + "enddate:" + enddate.ToString() + System.Environment.NewLine + "companyName:" + company
                            + System.Environment.NewLine + "laborID:" + laborID + System.Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;
                    LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                // An empty or null ERPDataLang counts as en_US. Any other language selects the
                // multi-language procedure.
                string DL_Code = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                // The _ML procedure is called only for a non-en_US data language, and both
                // procedures receive the same DLCode.
                string strGetTimeLog = ((DL_Code != "en_US") ? LocalDBProperties.GET_TIME_LOG_ML : LocalDBProperties.GET_TIME_LOG);
                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_employeeNo,employee.EmployeeNo),
                                            new SqlParameter(LocalDBProperties.Param_startdate, CurrentContext.GetUtctime(startdate, employee.EmployeeNo, company,"",employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_enddate, CurrentContext.GetUtctime(enddate, employee.EmployeeNo, company,"",employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                            new SqlParameter(LocalDBProperties.Param_LaborTimeRecordID, laborID),
                                            new SqlParameter(LocalDBProperties.Param_DLCode, DL_Code)
                                        };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strGetTimeLog, _paramObj);
                if (tracing)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - employeeNo:" + employee.EmployeeNo + System.Environment.NewLine + "startdate:" + startdate.ToString()
                    + System.Environment.NewLine + "enddate:" + enddate.ToString() + System.Environment.NewLine + "companyName:" + company
                    + System.Environment.NewLine + "laborID:" + laborID + System.Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone;

                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Gets the labor time record for approve labor.
        /// </summary>
        /// <returns></returns>
        public DataSet GetlaborTimeRecordForApproveLabor(string employeeNo, DateTime startdate, DateTime enddate, string company, string ServiceCenter, string isApprove, string serviceOrder, int pageIndex, int pageSize, string DataLanguage)
        {
            string releaseMethod = className + ".GetLaborTimeRecordsForApproveLabor";
            string Trace = string.Empty;
            DataSet _ret = null;

            try
            {
                string DL_Code = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                // The language comes from the caller here, not from an Employee, with the same
                // en_US fallback and procedure choice.
                string strGetTimeLog = ((DL_Code != "en_US") ? LocalDBProperties.GET_TIME_LOG_FOR_APPROVAL_ML : LocalDBProperties.GET_TIME_LOG_FOR_APPROVAL);
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracing)
                {
                    Trace = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine + "startdate:" + startdate.ToString()
                            + System.Environment.NewLine + "enddate:" + enddate.ToString() + System.Environment.NewLine + "companyName:" + company;
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                SqlParameter[] _param = {
                                           new SqlParameter(LocalDBProperties.Param_employeeNo,employeeNo),
                                            new SqlParameter(LocalDBProperties.Param_startdate, CurrentContext.GetUtctime(startdate, employeeNo.Trim(), company,"","")),
                                            new SqlParameter(LocalDBProperties.Param_enddate, CurrentContext.GetUtctime(enddate, employeeNo.Trim(), company,"","")),
                                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                            new SqlParameter(LocalDBProperties.Param_ServiceCenter, ServiceCenter),
                                            new SqlParameter(LocalDBProperties.Param_IsApproved, isApprove),
                                            new SqlParameter(LocalDBProperties.Param_serviceOrder, serviceOrder.Replace("'", "''")),
                                            new SqlParameter(LocalDBProperties.Param_PageIndex, pageIndex),
                                            new SqlParameter(LocalDBProperties.Param_PageSize, pageSize),
                                            new SqlParameter(LocalDBProperties.Param_DLCode, DL_Code)
                                        };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strGetTimeLog, _paramObj);
                if (tracing)
                {
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - employeeNo:" + employeeNo + System.Environment.NewLine + "startdate:" + startdate.ToString()
                    + System.Environment.NewLine + "enddate:" + enddate.ToString() + System.Environment.NewLine + "companyName:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Gets the actual miles.
        /// </summary>
        /// <param name="company">company</param>
        /// <param name="OtherLineNo">OtherLineNo</param>
        /// <param name="ServiceOrder">ServiceOrder</param>
        /// <param name="SegNumber">line segment number (eg 1.01,1.02)</param>
        public DataSet GetActualMiles(string company, Int32 OtherLineNo, string ServiceOrder, Int32 SegNumber, string employeeNo)
        {
            string releaseMethod = className + ".GetActualMiles";
            string Trace = string.Empty;
            DataSet _ret = null;

            try
            {
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracing)
                {
                    Trace = "Parameters - Compnay:" + company + System.Environment.NewLine + "OtherLIneNO:" + OtherLineNo + System.Environment.NewLine + "ServiceOrder:" + ServiceOrder + System.Environment.NewLine + "SOS:" + SegNumber + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                // No time conversion happens here. The miles are looked up by company, line
                // number, order and segment only.
                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_company,company),
                                            new SqlParameter(LocalDBProperties.Param_LineNo, OtherLineNo),
                                            new SqlParameter(LocalDBProperties.Param_serviceorder, ServiceOrder),
                                            new SqlParameter(LocalDBProperties.Param_SOSegment, SegNumber)
                                        };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_ACTUAL_MILES, _paramObj);
                if (tracing)
                {
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - Compnay:" + company + System.Environment.NewLine + "OtherLIneNO:" + OtherLineNo + System.Environment.NewLine + "ServiceOrder:" + ServiceOrder + System.Environment.NewLine + "SOS:" + SegNumber + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Gets the matching labor time record.
        /// </summary>
        /// <param name="starttime">starttime</param>
        /// <param name="endtime">endtime</param>
        /// <param name="labortimerecordid">labortimerecordid</param>
        /// <param name="employee">employee</param>
        /// <param name="segmentid">segmentid</param>
        /// <param name="company">company</param>
        public DataSet GetMatchingLaborTimeRecord(DateTime starttime, DateTime endtime, Int32 labortimerecordid,
            Employee employee, string segmentid, string company)
        {
            string releaseMethod = "GetMatchingLaborTimeRecord";
            string Trace = string.Empty;
            DataSet _ret = null;
            try
            {

                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                                            new SqlParameter(LocalDBProperties.Param_starttime, CurrentContext.GetUtctime(Convert.ToDateTime(starttime), employee.EmployeeNo, company,"",employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_endtime, CurrentContext.GetUtctime(Convert.ToDateTime(endtime), employee.EmployeeNo, company,"",employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_labortimerecordid, labortimerecordid),
                                            new SqlParameter(LocalDBProperties.Param_employeeno, employee.EmployeeNo),
                                            new SqlParameter(LocalDBProperties.Param_Segmentid, segmentid)
                                        };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_MATCHING_LABOR_TIME_RECORD, _paramObj);
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - starttime:" + Convert.ToString(starttime) + " ,endtime:" + Convert.ToString(endtime)
                        + " ,labortimerecordid:" + labortimerecordid + " ,segmentid:" + segmentid + " ,companyName:" + company;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Gets the labor summary.
        /// </summary>
        /// <param name="objEmployee">objEmployee</param>
        /// <param name="companyIds">companyIds</param>
        /// <param name="serviceCenters">serviceCenters</param>
        /// <param name="EmployeeIds">EmployeeIds</param>
        /// <param name="fromDate">fromDate</param>
        /// <param name="toDate">toDate</param>
        public DataSet GetLaborSummary(Employee objEmployee, string companyIds, string serviceCenters, string EmployeeIds, DateTime fromDate, DateTime toDate)
        {
            string releaseMethod = className + ".GetLaborSummary";
            string Trace = string.Empty;
            DataSet _ret = null;
            try
            {
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo);
                if (tracing)
                {
                    Trace = "Parameters - employeeno:" + Convert.ToString(objEmployee.EmployeeNo) + System.Environment.NewLine + "fromDate:" + fromDate.ToString()
                                        + System.Environment.NewLine + "toDate:" + toDate.ToString() + System.Environment.NewLine + "employeeIDs:" + Convert.ToString(objEmployee.EmployeeID)
                                        + System.Environment.NewLine + "employeeno:" + objEmployee.EmployeeNo + System.Environment.NewLine + "technicianAcrossTheCompanies:" + companyIds;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                // companyIds, serviceCenters and EmployeeIds are passed as single strings. The
                // split into lists is left to the procedure.
                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_Company, companyIds),
                                            new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenters),
                                            new SqlParameter(LocalDBProperties.Param_EmployeeIDs, EmployeeIds),
                                            new SqlParameter(LocalDBProperties.Param_FromDate, CurrentContext.GetUtctime(Convert.ToDateTime(fromDate), objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter,objEmployee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_ToDate, CurrentContext.GetUtctime(Convert.ToDateTime(toDate), objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter,objEmployee.EmployeeTimeZone))
                                       
                                       };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_LABOR_SUMMARY_REPORT, _paramObj);
                if (tracing)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - employeeno:" + Convert.ToString(objEmployee.EmployeeNo) + System.Environment.NewLine + "fromDate:" + fromDate.ToString()
                                        + System.Environment.NewLine + "toDate:" + toDate.ToString() + System.Environment.NewLine + "employeeIDs:" + Convert.ToString(objEmployee.EmployeeID)
                                        + System.Environment.NewLine + "technicianAcrossTheCompanies:" + companyIds;
                }
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Gets the labor details.
        /// </summary>
        /// <param name="companyIds">companyIds</param>
        /// <param name="serviceCenters">serviceCenters</param>
        /// <param name="employee">employee</param>
        /// <param name="fromDate">fromDate</param>
        /// <param name="toDate">toDate</param>
        /// <param name="recordType">recordType</param>
        public DataSet GetLaborDetails(string companyIds, string serviceCenters, Employee employee, DateTime fromDate, DateTime toDate, string recordType)
        {
            string releaseMethod = className + ".GetLaborDetails";
            string Trace = string.Empty;
            DataSet _ret = null;
            try
            {
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (tracing)
                {
                    Trace = "Parameters - companyIds:" + companyIds + System.Environment.NewLine + "serviceCenters:"
                                        + serviceCenters + System.Environment.NewLine + "EmployeeId:" + employee.EmployeeNo + System.Environment.NewLine + "fromDate:" + fromDate.ToString()
                                        + System.Environment.NewLine + "toDate:" + toDate.ToString() + System.Environment.NewLine + "recordType:" + recordType;
                    LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                string DL_Code = string.IsNullOrEmpty(employee.ERPDataLang) ? "en_US" : employee.ERPDataLang;
                string strGetTimeLog = ((DL_Code != "en_US") ? LocalDBProperties.GET_LABOR_DETAIL_REPORT_ML : LocalDBProperties.GET_LABOR_DETAIL_REPORT);
                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_Company, companyIds),
                                            new SqlParameter(LocalDBProperties.Param_ServiceCenter, serviceCenters),
                                            new SqlParameter(LocalDBProperties.Param_EmployeeID, employee.EmployeeNo),
                                            new SqlParameter(LocalDBProperties.Param_FromDate, CurrentContext.GetUtctime(Convert.ToDateTime(fromDate), employee.EmployeeNo, "", "",employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_ToDate, CurrentContext.GetUtctime(Convert.ToDateTime(toDate), employee.EmployeeNo, "", "",employee.EmployeeTimeZone)),
                                            new SqlParameter(LocalDBProperties.Param_RecordType, recordType),
                                            new SqlParameter(LocalDBProperties.Param_DLCode, DL_Code)
                                        };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, strGetTimeLog, _paramObj);
                if (tracing)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - employeeno:" + employee.EmployeeNo.ToString() + System.Environment.NewLine + "fromDate:" + fromDate.ToString()
                        + System.Environment.NewLine + "toDate:" + toDate.ToString() + System.Environment.NewLine + "recordType:" + recordType + System.Environment.NewLine + "serviceCenters:" + serviceCenters;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Gets the labour time log.
        /// </summary>
        /// <param name="timelogid">timelogid</param>
        public DataSet GetLabourTimeLog(string timelogid, string employeeNo)
        {
            string releaseMethod = className + ".GetLabourTimeLog";
            string Trace = string.Empty;
            DataSet _ret = null;
            try
            {
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracing)
                {
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                SqlParameter[] _param = {
                                            new SqlParameter(LocalDBProperties.Param_employeeNo ,timelogid)
                                        };
                Object[] _paramObj = _param;
                _ret = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GET_LABOUR_TIMELOG, _paramObj);
                if (tracing)
                {
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - timelogid:" + timelogid;
                }
                LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Saves the labor.
        /// </summary>
        /// <param name="employee">employee</param>
        /// <param name="record">record</param>
        /// <param name="CreatedBy">CreatedBy</param>
        /// <param name="Addedfrom">Addedfrom</param>
        /// <param name="ServiceCenter">ServiceCenter</param>
        /// <param name="company">company</param>
        /// <param name="ActionFag">ActionFag</param>
        /// <param name="prcChanged">prcChanged</param>
        /// <param name="laborData">laborData</param>
        public void SaveLabor(Employee employee, LaborTimeRecord record, string CreatedBy, string Addedfrom, string ServiceCenter, string company, string ActionFag, ref int parentid, KeyValuePair[] laborData, string prcChanged)
        {
            string releaseMethod = className + ".SaveLabor";
            string Trace = string.Empty;
            string ex_Message = string.Empty;
            // The SOAP proxy is built and configured outside the try. A non-numeric company makes
            // Convert.ToInt32 throw a FormatException that is never logged by this method.
            ServiceTechManager.LaborEntry.AddEditDeleteService addEditDeleteService = new ServiceTechManager.LaborEntry.AddEditDeleteService();
            #region "Service Call Authentication"
            ServiceTechManager.LaborEntry.ActivationType activationType = new ServiceTechManager.LaborEntry.ActivationType();

            activationType.company = Convert.ToInt32(company);
            // Without companySpecified = true, the serializer leaves the company element out of
            // the activation header.
            activationType.companySpecified = true;
            addEditDeleteService.Activation = activationType;
            #endregion

            // The endpoint and timeout come from configuration and Constants, so they are the same
            // for every call.
            addEditDeleteService.Url = ApplicationParameters.Instance.AppConfigs.LaborEntry;
            addEditDeleteService.Timeout = Constants.BDETimeout;

            ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete[] addEditDeleteLaborEntryRequestTypeAddEditDelete = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete[1];
            ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestType addEditDeleteLaborEntryRequestType = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestType();
            ServiceTechManager.LaborEntry.addEditDeleteLaborEntryResponseType addEditDeleteLaborEntryResponseType = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryResponseType();
            // Flag "2" is a start-time change and builds two data lines inside element 0. Flags
            // "1" and "3" use one outer element. Any other flag keeps the size-1 array allocated
            // above.
            if (ActionFag == "2") // when start time change
            {
                addEditDeleteLaborEntryRequestTypeAddEditDelete = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete[2];
            }
            else if (ActionFag == "1" || ActionFag == "3")// when updating records in IFS 
            {
                addEditDeleteLaborEntryRequestTypeAddEditDelete = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete[1];
            }
            try
            {
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (tracing)
                {
                    Trace = "Parameters - Compnay" + company + System.Environment.NewLine + "ServiceCenter:" + ServiceCenter + System.Environment.NewLine + "ActionFlag:" + ActionFag + System.Environment.NewLine +
                         "Addedfrom" + Addedfrom + System.Environment.NewLine + "prcChanged" + prcChanged + System.Environment.NewLine + "CreatedBy" + CreatedBy + System.Environment.NewLine + "SONo:" + record.SONumber + System.Environment.NewLine + "SOSegment No:" + record.SOSNumber + System.Environment.NewLine +
                      "TaskCode:" + record.TaskCode + System.Environment.NewLine + "SegmentID:" + record.SegmentID + System.Environment.NewLine + "Start Time:" + record.StartTime.ToString() + System.Environment.NewLine + "End Time:" + record.EndTime.ToString() + System.Environment.NewLine + "Labor Service Center: " + record.ServiceCenter + System.Environment.NewLine + "Service Center:" + ServiceCenter + System.Environment.NewLine +
                      "Company:" + record.Company + System.Environment.NewLine + "TimelogId : " + record.TimeLogID
                        + System.Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone + System.Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                // GetERPCultureID is read on every call. Its first table must have CultureID
                // (int), ERPDataLang (string) and ERPCultureID columns.
                DataSet dsCulture = SettingsClass.GetERPCultureID();
                // The system language is the ERPCultureID of the row whose CultureID equals the
                // employee's CultureID. The query is deferred and is evaluated each time
                // FirstOrDefault is called below.
                var sys_CultureID = (from DataRow a in dsCulture.Tables[0].AsEnumerable()
                                     where (Convert.ToInt32(a.Field<int>("CultureID")).ToString() == employee.CultureID.ToString())
                                     select a.Field<object>("ERPCultureID").ToString()
                                        );
                string ERPDataLang = "";
                if (!string.IsNullOrEmpty(employee.ERPDataLang))
                {
                    ERPDataLang = employee.ERPDataLang;
                }
                else
                {
                    ERPDataLang = "en_US";
                }
                // The data language is the ERPCultureID of the row whose ERPDataLang matches, with
                // en_US when the employee has none.
                var data_CultureID = (from DataRow a in dsCulture.Tables[0].AsEnumerable()
                                      where (Convert.ToString(a.Field<string>("ERPDataLang")).ToString() == ERPDataLang)
                                      select a.Field<object>("ERPCultureID").ToString()
                                        );
                // Flag "2": line 0 carries the existing sequence with the edit reason and flag
                // "2". Line 1 is a full new entry flagged "1" whose parentSeq and sequence are the
                // same existing record id.
                if (ActionFag == "2")
                {
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData[2];
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].actionFlag = ActionFag;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].sequence = record.LaborTimeRecordID.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].editedReason = record.editedReason;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].pribeVikRef = record.EditedReasonCode;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].actionFlagLine = ActionFag;
                    // If no culture row matches, FirstOrDefault returns null and ToString throws a
                    // NullReferenceException. The method then rethrows it, because its Source is
                    // not eXtend.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].sysLanguage = sys_CultureID.FirstOrDefault().ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].dataLanguage = data_CultureID.FirstOrDefault().ToString();

                    // From here on ActionFag holds "1", so line 1 and any catch-block trace show
                    // "1", not "2".
                    ActionFag = "1";

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].componentCode = record.ComponentCode;
                    // createdBy is cut to 15 characters once it reaches 16. A 16-character name
                    // becomes 15 characters, a 20-character name becomes 15, and a 15-character
                    // name is kept whole.
                    if (CreatedBy.Length >= 16)
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].createdBy = CreatedBy.Substring(0, 15);
                    }
                    else
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].createdBy = CreatedBy;
                    }
                    // The new line gets no edit reason and no pribeVikRef. The reason travels on
                    // line 0 only.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].editedReason = "";
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].pribeVikRef = "";
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].actionFlagLine = ActionFag;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].employee = employee.EmployeeNo;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].employeeForeman = employee.EmployeeForeman;
                    // Times are sent as local wall-clock text with seconds forced to zero, for
                    // example 14:37:52 becomes "14:37:00". The zone goes separately in timeZone.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].endTime = record.EndTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].pribeVikRef = "";
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].estimatedHours = record.EstimatedHours.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].hourlyLaborType = record.HLT;
                    // This lino is replaced further down by SegmentID, so the value sent is
                    // SegmentID.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].lino = record.OtherLineNO.ToString();
                    // The match is case-insensitive on substrings. Any source naming addclock,
                    // addlabor, addbreak or editlabor is marked "1", and everything else is marked
                    // "2".
                    if (Addedfrom.ToLower().Contains("addclock") || Addedfrom.ToLower().Contains("addlabor") || Addedfrom.ToLower().Contains("addbreak") || Addedfrom.ToLower().Contains("editlabor") || Addedfrom.ToLower().Contains("addclock_aspx") || Addedfrom.ToLower().Contains("addlabor_aspx") || Addedfrom.ToLower().Contains("editlabor_aspx"))
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].manipulatedEntry = "1";
                    }
                    else
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].manipulatedEntry = "2";
                    }
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].mDept = ServiceCenter;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].orderForeman = record.OrderForeman;
                    // On flag "2" the parent is the existing record itself, not the ref parentid.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].parentSeq = record.LaborTimeRecordID.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].roundedEndTime = record.RoundedEndTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].roundedHours = Convert.ToString(record.RoundedDuration);
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].roundedStartTime = record.RoundedStartTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].scheduledEndTime = record.EstimatedEndTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].scheduledStartTime = record.EstimatedStartTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].segmentNo = record.ServiceOrderSegmentNo;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].sequence = record.LaborTimeRecordID.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].serviceOrder = record.ServiceOrderNo;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].sysLanguage = sys_CultureID.FirstOrDefault().ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].dataLanguage = data_CultureID.FirstOrDefault().ToString();
                    // Shift is the employee's stored shift id. This path does not use the
                    // extended-shift lookup that Save uses.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].shift = Convert.ToInt32(employee.EmployeeShiftID).ToString();
                    // source is cut only when longer than 50, and then to 49 characters. A
                    // 51-character value becomes 49, and a 50-character value is kept whole.
                    if (Addedfrom.Length > 50)
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].source = Addedfrom.Substring(0, 49);
                    }
                    else
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].source = Addedfrom;
                    }
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].startTime = record.StartTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].status = "";
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].task = record.TaskCode;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].time = Convert.ToString(record.Duration);
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].timeLoginID = Convert.ToString(record.TimeLogID);
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].timeZone = employee.EmployeeTimeZone;
                    // workDate is the full start date and time in the same format, not a date
                    // alone.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].workDate = record.startTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].lino = Convert.ToString(record.SegmentID);
                    // Premium codes are sent only when prcChanged is exactly "1". Otherwise
                    // prcPresent and prc1 to prc5 stay unset.
                    if (prcChanged == "1")
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].prcPresent = prcChanged;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].prc1 = record.PremiumCode1;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].prc2 = record.PremiumCode2;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].prc3 = record.PremiumCode3;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].prc4 = record.PremiumCode4;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].prc5 = record.PremiumCode5;
                    }
                    // Each allowance key is matched case-insensitively. Single() throws an
                    // InvalidOperationException if a key appears twice, for example "Travel" and
                    // "travel".
                    if (laborData != null && laborData.Length > 0)
                    {
                        IEnumerable<string> daysList = laborData.Where(l => l.Key.ToLower() == "days").Select(item => item.Value);
                        if (daysList.Any())
                        {
                            // The day value is sent in upper case.
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].day = daysList.Single().ToUpper();
                        }

                        IEnumerable<string> fieldList = laborData.Where(l => l.Key.ToLower() == "field").Select(item => item.Value);
                        if (fieldList.Any())
                        {
                            // Boolean allowances map true to "1" and false to "2".
                            // Convert.ToBoolean takes "true" or "false" in any case, turns null
                            // into false, and throws a FormatException for other text.
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].field = Convert.ToBoolean(fieldList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> LeadHandList = laborData.Where(l => l.Key.ToLower() == "leadhand").Select(item => item.Value);
                        if (LeadHandList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].leadHand = Convert.ToBoolean(LeadHandList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> confinedSpaceList = laborData.Where(l => l.Key.ToLower() == "confinedspace").Select(item => item.Value);
                        if (confinedSpaceList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].confinedSpace = Convert.ToBoolean(confinedSpaceList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> incidentFreeList = laborData.Where(l => l.Key.ToLower() == "incidentfree").Select(item => item.Value);
                        if (incidentFreeList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].incidentFree = Convert.ToBoolean(incidentFreeList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> travelList = laborData.Where(l => l.Key.ToLower() == "travel").Select(item => item.Value);
                        if (travelList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].travel = Convert.ToBoolean(travelList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> chargeHandList = laborData.Where(l => l.Key.ToLower() == "chargehand").Select(item => item.Value);
                        if (chargeHandList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].chargeHand = Convert.ToBoolean(chargeHandList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> injuryFreeList = laborData.Where(l => l.Key.ToLower() == "injuryfree").Select(item => item.Value);
                        if (injuryFreeList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].injuryFree = Convert.ToBoolean(injuryFreeList.Single()) ? "1" : "2";
                        }

                        // The key read here is "fieldwithcusttransport", but the value is sent as
                        // fieldWithCustSupp.
                        IEnumerable<string> fieldWithCustSuppList = laborData.Where(l => l.Key.ToLower() == "fieldwithcusttransport").Select(item => item.Value);
                        if (fieldWithCustSuppList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].fieldWithCustSupp = Convert.ToBoolean(fieldWithCustSuppList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> distanceTravelledList = laborData.Where(l => l.Key.ToLower() == "distancetravelled").Select(item => item.Value);
                        if (distanceTravelledList.Any())
                        {
                            // The distance is passed as the raw string, with no number check.
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].distanceTravelled = distanceTravelledList.Single();
                        }

                        IEnumerable<string> distanceUnitList = laborData.Where(l => l.Key.ToLower() == "distanceunit").Select(item => item.Value);
                        if (distanceUnitList.Any())
                        {
                            // The unit code is "1" for km, "2" for miles, and "3" for any other
                            // text, including an empty value.
                            string unit = "3";
                            if (distanceUnitList.Single().ToLower() == "km")
                            {
                                unit = "1";
                            }
                            else if (distanceUnitList.Single().ToLower() == "miles")
                            {
                                unit = "2";
                            }
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].distanceTravelledUnit = unit;
                        }

                        IEnumerable<string> perDiemList = laborData.Where(l => l.Key.ToLower() == "perdiem").Select(item => item.Value);
                        if (perDiemList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].perDiem = Convert.ToBoolean(perDiemList.Single()) ? "1" : "2";
                        }

                        // The "livingoutallowance" key fills the leaveOutAllow field.
                        IEnumerable<string> leaveOutAllowList = laborData.Where(l => l.Key.ToLower() == "livingoutallowance").Select(item => item.Value);
                        if (leaveOutAllowList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].leaveOutAllow = Convert.ToBoolean(leaveOutAllowList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> firstAidList = laborData.Where(l => l.Key.ToLower() == "firstaid").Select(item => item.Value);
                        if (firstAidList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].firstAid = Convert.ToBoolean(firstAidList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> injuryCommentsList = laborData.Where(l => l.Key.ToLower() == "injurycomments").Select(item => item.Value);
                        if (injuryCommentsList.Any())
                        {
                            // to avoid error when more than 999 chars.
                            string injuryCommentsText = injuryCommentsList.Single();
                            // Longer texts keep their first 999 characters. A text of exactly 999
                            // characters is sent whole.
                            if (injuryCommentsText.Length > 999)
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].injuryComments = injuryCommentsText.Substring(0, 999);
                            }
                            else
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].injuryComments = injuryCommentsText;
                            }
                        }
                        IEnumerable<string> incidentCommentsList = laborData.Where(l => l.Key.ToLower() == "incidentcomments").Select(item => item.Value);
                        if (incidentCommentsList.Any())
                        {
                            // to avoid error when more than 999 chars.
                            string incidentCommentsText = incidentCommentsList.Single();
                            if (incidentCommentsText.Length > 999)
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].incidentComments = incidentCommentsText.Substring(0, 999);
                            }
                            else
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].incidentComments = incidentCommentsText;
                            }
                        }

                        IEnumerable<string> bankedTimeList = laborData.Where(l => l.Key.ToLower() == "bankedtime").Select(item => item.Value);
                        if (bankedTimeList.Any())
                        {
                            // Banked time is passed as the raw string.
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].bankedTime = bankedTimeList.Single();
                        }

                        IEnumerable<string> painterList = laborData.Where(l => l.Key.ToLower() == "painter").Select(item => item.Value);
                        if (painterList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].painter = Convert.ToBoolean(painterList.Single()) ? "1" : "2"; ;
                        }

                        IEnumerable<string> toolCribList = laborData.Where(l => l.Key.ToLower() == "toolcrib").Select(item => item.Value);
                        if (toolCribList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].toolCrib = Convert.ToBoolean(toolCribList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> warehouseList = laborData.Where(l => l.Key.ToLower() == "warehouse").Select(item => item.Value);
                        if (warehouseList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[1].warehouse = Convert.ToBoolean(warehouseList.Single()) ? "1" : "2";
                        }
                    }
                    // assigning the requesttype array to the request object
                    addEditDeleteLaborEntryRequestType.DataArea = addEditDeleteLaborEntryRequestTypeAddEditDelete;
                    // calling the service
                    addEditDeleteLaborEntryResponseType = addEditDeleteService.addEditDeleteLaborEntry(addEditDeleteLaborEntryRequestType);
                }

                else if (ActionFag == "3")
                {
                    // delete record
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete();

                    // The data array has room for two lines, but only line 0 is filled for a
                    // delete.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData[2];
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].actionFlag = ActionFag;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].sequence = record.LaborTimeRecordID.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].editedReason = record.editedReason;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].pribeVikRef = record.EditedReasonCode;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].actionFlagLine = ActionFag;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].sysLanguage = sys_CultureID.FirstOrDefault().ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].dataLanguage = data_CultureID.FirstOrDefault().ToString();
                    // assigning the requesttype array to the request object
                    addEditDeleteLaborEntryRequestType.DataArea = addEditDeleteLaborEntryRequestTypeAddEditDelete;
                    // calling the service
                    addEditDeleteLaborEntryResponseType = addEditDeleteService.addEditDeleteLaborEntry(addEditDeleteLaborEntryRequestType);
                }
                else
                {

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDelete();

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData[1];

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].actionFlag = ActionFag;

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0] = new ServiceTechManager.LaborEntry.addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData();

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].componentCode = record.ComponentCode;

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].sysLanguage = sys_CultureID.FirstOrDefault().ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].dataLanguage = data_CultureID.FirstOrDefault().ToString();
                    if (CreatedBy.Length >= 16)
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].createdBy = CreatedBy.Substring(0, 15);
                    }
                    else
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].createdBy = CreatedBy;
                    }
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].editedReason = record.editedReason;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].pribeVikRef = record.EditedReasonCode;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].actionFlagLine = ActionFag;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].employee = employee.EmployeeNo;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].employeeForeman = employee.EmployeeForeman;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].endTime = record.EndTime.ToString("dd-MM-yyyy HH:mm:00");
                    // pribeVikRef was just set from EditedReasonCode and is overwritten with an
                    // empty value here. The code keeps only the edited reason.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].pribeVikRef = "";
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].estimatedHours = record.EstimatedHours.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].hourlyLaborType = record.HLT;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].lino = record.OtherLineNO.ToString();
                    if (Addedfrom.ToLower().Contains("addclock") || Addedfrom.ToLower().Contains("addlabor") || Addedfrom.ToLower().Contains("addbreak") || Addedfrom.ToLower().Contains("editlabor") || Addedfrom.ToLower().Contains("addclock_aspx") || Addedfrom.ToLower().Contains("addlabor_aspx") || Addedfrom.ToLower().Contains("editlabor_aspx"))
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].manipulatedEntry = "1";
                    }
                    else
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].manipulatedEntry = "2";
                    }
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].mDept = ServiceCenter;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].orderForeman = record.OrderForeman;
                    // The parent here is the ref parentid, for example the value Save returned,
                    // not the record's own id.
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].parentSeq = parentid.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].roundedEndTime = record.RoundedEndTime.ToString("dd-MM-yyyy HH:mm:00");

                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].roundedHours = Convert.ToString(record.RoundedDuration);
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].roundedStartTime = record.RoundedStartTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].scheduledEndTime = record.EstimatedEndTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].scheduledStartTime = record.EstimatedStartTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].segmentNo = record.ServiceOrderSegmentNo;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].sequence = record.LaborTimeRecordID.ToString();
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].serviceOrder = record.ServiceOrderNo;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].shift = Convert.ToInt32(employee.EmployeeShiftID).ToString();

                    if (Addedfrom.Length > 50)
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].source = Addedfrom.Substring(0, 49);
                    }
                    else
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].source = Addedfrom;
                    }
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].startTime = record.StartTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].status = "";
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].task = record.TaskCode;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].time = Convert.ToString(record.Duration);
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].timeLoginID = Convert.ToString(record.TimeLogID);
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].timeZone = employee.EmployeeTimeZone;
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].workDate = record.startTime.ToString("dd-MM-yyyy HH:mm:00");
                    addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].lino = Convert.ToString(record.SegmentID);
                    if (prcChanged == "1")
                    {
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].prcPresent = prcChanged;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].prc1 = record.PremiumCode1;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].prc2 = record.PremiumCode2;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].prc3 = record.PremiumCode3;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].prc4 = record.PremiumCode4;
                        addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].prc5 = record.PremiumCode5;
                    }
                    if (laborData != null && laborData.Length > 0)
                    {
                        IEnumerable<string> daysList = laborData.Where(l => l.Key.ToLower() == "days").Select(item => item.Value);
                        if (daysList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].day = daysList.Single().ToUpper();
                        }

                        IEnumerable<string> fieldList = laborData.Where(l => l.Key.ToLower() == "field").Select(item => item.Value);
                        if (fieldList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].field = Convert.ToBoolean(fieldList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> LeadHandList = laborData.Where(l => l.Key.ToLower() == "leadhand").Select(item => item.Value);
                        if (LeadHandList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].leadHand = Convert.ToBoolean(LeadHandList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> confinedSpaceList = laborData.Where(l => l.Key.ToLower() == "confinedspace").Select(item => item.Value);
                        if (confinedSpaceList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].confinedSpace = Convert.ToBoolean(confinedSpaceList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> incidentFreeList = laborData.Where(l => l.Key.ToLower() == "incidentfree").Select(item => item.Value);
                        if (incidentFreeList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].incidentFree = Convert.ToBoolean(incidentFreeList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> travelList = laborData.Where(l => l.Key.ToLower() == "travel").Select(item => item.Value);
                        if (travelList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].travel = Convert.ToBoolean(travelList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> chargeHandList = laborData.Where(l => l.Key.ToLower() == "chargehand").Select(item => item.Value);
                        if (chargeHandList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].chargeHand = Convert.ToBoolean(chargeHandList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> injuryFreeList = laborData.Where(l => l.Key.ToLower() == "injuryfree").Select(item => item.Value);
                        if (injuryFreeList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].injuryFree = Convert.ToBoolean(injuryFreeList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> fieldWithCustSuppList = laborData.Where(l => l.Key.ToLower() == "fieldwithcusttransport").Select(item => item.Value);
                        if (fieldWithCustSuppList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].fieldWithCustSupp = Convert.ToBoolean(fieldWithCustSuppList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> distanceTravelledList = laborData.Where(l => l.Key.ToLower() == "distancetravelled").Select(item => item.Value);
                        if (distanceTravelledList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].distanceTravelled = distanceTravelledList.Single();
                        }

                        IEnumerable<string> distanceUnitList = laborData.Where(l => l.Key.ToLower() == "distanceunit").Select(item => item.Value);
                        if (distanceUnitList.Any())
                        {
                            string unit = "3";
                            if (distanceUnitList.Single().ToLower() == "km")
                            {
                                unit = "1";
                            }
                            else if (distanceUnitList.Single().ToLower() == "miles")
                            {
                                unit = "2";
                            }
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].distanceTravelledUnit = unit;
                        }

                        IEnumerable<string> perDiemList = laborData.Where(l => l.Key.ToLower() == "perdiem").Select(item => item.Value);
                        if (perDiemList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].perDiem = Convert.ToBoolean(perDiemList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> leaveOutAllowList = laborData.Where(l => l.Key.ToLower() == "livingoutallowance").Select(item => item.Value);
                        if (leaveOutAllowList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].leaveOutAllow = Convert.ToBoolean(leaveOutAllowList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> firstAidList = laborData.Where(l => l.Key.ToLower() == "firstaid").Select(item => item.Value);
                        if (firstAidList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].firstAid = Convert.ToBoolean(firstAidList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> injuryCommentsList = laborData.Where(l => l.Key.ToLower() == "injurycomments").Select(item => item.Value);
                        if (injuryCommentsList.Any())
                        {
                            // to avoid error when more than 999 chars.
                            string injuryCommentsText = injuryCommentsList.Single();
                            if (injuryCommentsText.Length > 999)
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].injuryComments = injuryCommentsText.Substring(0, 999);
                            }
                            else
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].injuryComments = injuryCommentsText;
                            }
                        }
                        IEnumerable<string> incidentCommentsList = laborData.Where(l => l.Key.ToLower() == "incidentcomments").Select(item => item.Value);
                        if (incidentCommentsList.Any())
                        {
                            // to avoid error when more than 999 chars.
                            string incidentCommentsText = incidentCommentsList.Single();
                            if (incidentCommentsText.Length > 999)
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].incidentComments = incidentCommentsText.Substring(0, 999);
                            }
                            else
                            {
                                addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].incidentComments = incidentCommentsText;
                            }
                        }

                        IEnumerable<string> bankedTimeList = laborData.Where(l => l.Key.ToLower() == "bankedtime").Select(item => item.Value);
                        if (bankedTimeList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].bankedTime = bankedTimeList.Single();
                        }

                        IEnumerable<string> painterList = laborData.Where(l => l.Key.ToLower() == "painter").Select(item => item.Value);
                        if (painterList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].painter = Convert.ToBoolean(painterList.Single()) ? "1" : "2"; ;
                        }

                        IEnumerable<string> toolCribList = laborData.Where(l => l.Key.ToLower() == "toolcrib").Select(item => item.Value);
                        if (toolCribList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].toolCrib = Convert.ToBoolean(toolCribList.Single()) ? "1" : "2";
                        }

                        IEnumerable<string> warehouseList = laborData.Where(l => l.Key.ToLower() == "warehouse").Select(item => item.Value);
                        if (warehouseList.Any())
                        {
                            addEditDeleteLaborEntryRequestTypeAddEditDelete[0].AddEditDeleteData[0].warehouse = Convert.ToBoolean(warehouseList.Single()) ? "1" : "2";
                        }
                    }
                    // assigning the requesttype array to the request object
                    addEditDeleteLaborEntryRequestType.DataArea = addEditDeleteLaborEntryRequestTypeAddEditDelete;
                    // calling the service
                    addEditDeleteLaborEntryResponseType = addEditDeleteService.addEditDeleteLaborEntry(addEditDeleteLaborEntryRequestType);
                }

                //checking error messages if any                
                if (addEditDeleteLaborEntryResponseType.InformationArea != null
                    && addEditDeleteLaborEntryResponseType.InformationArea.Length > 0)
                {
                    foreach (ServiceTechManager.LaborEntry.InformationMessage objMsg
                        in addEditDeleteLaborEntryResponseType.InformationArea.ToList())
                    {
                        if (objMsg.messageType == ServiceTechManager.LaborEntry.MessageTypeType.Error)
                        {
                            // Error texts are joined with no separator.
                            ex_Message += objMsg.messageText;
                        }
                    }
                    // A "cancelled" error on segment -2, -3 or -4 becomes "CancelledStatusError".
                    // On any other segment the raw ERP text is thrown instead. The match is
                    // case-insensitive.
                    if (ex_Message.ToLower().Contains("cancelled"))
                    {
                        if (record.SegmentID == "-2" || record.SegmentID == "-3" || record.SegmentID == "-4")
                        {
                            //Change the error message
                            throw new Exception("CancelledStatusError");
                        }
                    }
                    if (ex_Message.ToLower().Contains("cancelled"))
                    {
                        throw new Exception(ex_Message);
                    }
                    //To catch the information error messages from the BDE
                    if (!ex_Message.Equals(string.Empty))
                    {
                        // Any other error text becomes "GenericBDEError" with Source eXtend. The
                        // general catch below logs it and rethrows it, so the caller learns the
                        // labor entry was not saved.
                        Exception ex = new Exception("GenericBDEError");
                        ex.Source = "eXtend";
                        throw ex;
                    }
                }

                if (tracing)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - Compnay" + company + System.Environment.NewLine + "ServiceCenter:" + ServiceCenter + System.Environment.NewLine + "ActionFlag:" + ActionFag + System.Environment.NewLine +
                         "Addedfrom" + Addedfrom + System.Environment.NewLine + "prcChanged" + prcChanged + System.Environment.NewLine + "CreatedBy" + CreatedBy + System.Environment.NewLine + "SONo:" + record.SONumber + System.Environment.NewLine + "SOSegment No:" + record.SOSNumber + System.Environment.NewLine +
                      "TaskCode:" + record.TaskCode + System.Environment.NewLine + "SegmentID:" + record.SegmentID + System.Environment.NewLine + "Start Time:" + record.StartTime.ToString() + System.Environment.NewLine + "End Time:" + record.EndTime.ToString() + System.Environment.NewLine + "Labor Service Center: " + record.ServiceCenter + System.Environment.NewLine + "Service Center:" + ServiceCenter + System.Environment.NewLine +
                      "Company:" + record.Company + System.Environment.NewLine + "TimelogId : " + record.TimeLogID
                    + System.Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", soapEx.Message, soapEx.StackTrace);
                Exception ex = new Exception("GenericBDEError");
                ex.Source = "eXtend";
                throw ex;
            }
            catch (System.Net.WebException webEx)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - Compnay" + company + System.Environment.NewLine + "ServiceCenter:" + ServiceCenter + System.Environment.NewLine + "ActionFlag:" + ActionFag + System.Environment.NewLine +
                         "Addedfrom" + Addedfrom + System.Environment.NewLine + "prcChanged" + prcChanged + System.Environment.NewLine + "CreatedBy" + CreatedBy + System.Environment.NewLine + "SONo:" + record.SONumber + System.Environment.NewLine + "SOSegment No:" + record.SOSNumber + System.Environment.NewLine +
                      "TaskCode:" + record.TaskCode + System.Environment.NewLine + "SegmentID:" + record.SegmentID + System.Environment.NewLine + "Start Time:" + record.StartTime.ToString() + System.Environment.NewLine + "End Time:" + record.EndTime.ToString() + System.Environment.NewLine + "Labor Service Center: " + record.ServiceCenter + System.Environment.NewLine + "Service Center:" + ServiceCenter + System.Environment.NewLine +
                      "Company:" + record.Company + System.Environment.NewLine + "TimelogId : " + record.TimeLogID
                    + System.Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", webEx.Message, webEx.StackTrace);
                Exception ex = new Exception("GenericBDEError");
                ex.Source = "eXtend";
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Trace is empty at this point unless tracing was on, so the parameter dump is
                // built only once.
                if (Trace == string.Empty)
                {
                    Trace = "Parameters - Compnay" + company + System.Environment.NewLine + "ServiceCenter:" + ServiceCenter + System.Environment.NewLine + "ActionFlag:" + ActionFag + System.Environment.NewLine +
                         "Addedfrom" + Addedfrom + System.Environment.NewLine + "prcChanged" + prcChanged + System.Environment.NewLine + "CreatedBy" + CreatedBy + System.Environment.NewLine + "SONo:" + record.SONumber + System.Environment.NewLine + "SOSegment No:" + record.SOSNumber + System.Environment.NewLine +
                      "TaskCode:" + record.TaskCode + System.Environment.NewLine + "SegmentID:" + record.SegmentID + System.Environment.NewLine + "Start Time:" + record.StartTime.ToString() + System.Environment.NewLine + "End Time:" + record.EndTime.ToString() + System.Environment.NewLine + "Labor Service Center: " + record.ServiceCenter + System.Environment.NewLine + "Service Center:" + ServiceCenter + System.Environment.NewLine +
                      "Company:" + record.Company + System.Environment.NewLine + "TimelogId : " + record.TimeLogID
                    + System.Environment.NewLine + "employeeTimezone:" + employee.EmployeeTimeZone + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                ex_Message = ex.Message;
                // Every exception is rethrown after logging, including "GenericBDEError",
                // CancelledStatusError and the raw cancelled text.
                throw;
            }
        }

        /// <summary>
        /// Approves the labor.
        /// </summary>
        /// <param name="company">company</param>
        /// <param name="approver">approver</param>
        /// <param name="origin">origin</param>
        /// <param name="language">language</param>
        /// <param name="sequenceNos">sequence no</param>
        public bool ApproveLabor(string company, string approver, string origin, string language, Int32[] sequenceNos, string employeeNo)
        {
            bool approved = true;
            string ex_Message = string.Empty;
            //Creating the BDE object
            ServiceTechManager.ApproveLaborService.ESTLaborEntryApprovalService approveLabor = new ServiceTechManager.ApproveLaborService.ESTLaborEntryApprovalService();
            #region "Service Call Authentication"
            ServiceTechManager.ApproveLaborService.ActivationType activationType = new ServiceTechManager.ApproveLaborService.ActivationType();
            // A non-numeric company throws here, before the try, so nothing is logged.
            activationType.company = Convert.ToInt32(company);
            activationType.companySpecified = true;
            approveLabor.Activation = activationType;
            #endregion

            string releaseMethod = className + ".ApproveLabor";
            string Trace = string.Empty;
            approveLabor.Url = ApplicationParameters.Instance.AppConfigs.ApproveLabor;
            approveLabor.Timeout = Constants.BDETimeout;      //Setup the timeout

            ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestTypeESTLaborEntryApproval[] estLaborEntryApprovals = new ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestTypeESTLaborEntryApproval[1];
            ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestType estApproveLabor = new ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestType();
            ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryResponseType responseType = new ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryResponseType();
            try
            {
                // check for the tracing flag for this employee
                Boolean tracing = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (tracing)
                {
                    Trace = "Parameters -employeeNo" + employeeNo + System.Environment.NewLine +
                             "company" + company + System.Environment.NewLine +
                             "origin" + origin + System.Environment.NewLine +
                             "sequencenos :" + string.Join<int>(",", sequenceNos.ToList());
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_START, Trace, "", "", "");
                }
                estLaborEntryApprovals[0] = new ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestTypeESTLaborEntryApproval();
                // One approval line is created per sequence number. An empty array sends a request
                // with no lines, and a null array throws at Count.
                estLaborEntryApprovals[0].ESTLaborEntryApprovalLines = new ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestTypeESTLaborEntryApprovalESTLaborEntryApprovalLines[sequenceNos.Count()];
                estLaborEntryApprovals[0].companyID = company;
                // The approver name is cut to 16 characters, unlike createdBy in SaveLabor, which
                // is cut to 15. A null approver is sent as null.
                estLaborEntryApprovals[0].approveBy = approver != null && approver.Length > 16 ? approver.Substring(0, 16) : approver;
                estLaborEntryApprovals[0].language = language;
                estLaborEntryApprovals[0].origin = origin;
                int i = 0;
                foreach (int sequence in sequenceNos)
                {
                    estLaborEntryApprovals[0].ESTLaborEntryApprovalLines[i] = new ServiceTechManager.ApproveLaborService.ESTApproveLaborEntryRequestTypeESTLaborEntryApprovalESTLaborEntryApprovalLines();
                    estLaborEntryApprovals[0].ESTLaborEntryApprovalLines[i].seqNo = sequence;
                    // Without seqNoSpecified, the serializer leaves seqNo out of the request.
                    estLaborEntryApprovals[0].ESTLaborEntryApprovalLines[i].seqNoSpecified = true;
                    i++;
                }
                estApproveLabor.DataArea = estLaborEntryApprovals;
                //Call the BDE 
                responseType = approveLabor.ESTApproveLaborEntry(estApproveLabor);
                
                if (responseType.DataArea != null)
                {
                    foreach (var objESTLaborEntry in responseType.DataArea)
                    {
                        if (objESTLaborEntry.ESTLaborEntryApprovalLines != null)
                        {
                            foreach (var approvalLines in objESTLaborEntry.ESTLaborEntryApprovalLines)
                            {
                                // Convert.ToString turns a null message into an empty string, so
                                // lines without a message are skipped. The match is
                                // case-sensitive.
                                if(Convert.ToString(approvalLines.message).Contains("Record Not Found"))
                                {
                                    approved = false;
                                    // Source is set so that the general catch can tell this case
                                    // apart and rethrow it as-is.
                                    throw new Exception("InactiveRecordsForApproval"){ Source = "InactiveRecordsForApproval" };
                                }
                            }
                        }
                    }
                }
                
                if (responseType.InformationArea != null
                    && responseType.InformationArea.Length > 0)
                {
                    foreach (ServiceTechManager.ApproveLaborService.InformationMessage objMsg in responseType.InformationArea.ToList())
                    {
                        if (objMsg.messageType == ServiceTechManager.ApproveLaborService.MessageTypeType.Error)
                        {
                            // Error texts are joined with a newline after each one.
                            ex_Message = ex_Message + objMsg.messageText + System.Environment.NewLine;
                        }
                        // This check runs after every message on the text gathered so far. An
                        // inactive-record error stops the loop at once, even when other errors
                        // were listed earlier.
                        if(ex_Message.Contains("Inactive Records are Requested"))
                        {
                            approved = false;
                            throw new Exception("InactiveRecordsForApproval"){ Source = "InactiveRecordsForApproval" };
                        }
                    }
                    // Any remaining error text becomes "GenericBDEError". The general catch logs
                    // it and lets the method return false.
                    if (!ex_Message.Equals(string.Empty))
                    {
                        approved = false;
                        Exception ex = new Exception("GenericBDEError");
                        ex.Source = "eXtend";
                        throw ex;
                    }
                }
                
                if (tracing)
                {
                    LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters -employeeNo" + employeeNo + System.Environment.NewLine +
                             "company" + company + System.Environment.NewLine +
                             "origin" + origin + System.Environment.NewLine +
                             "sequencenos :" + string.Join<int>(",", sequenceNos.ToList());
                }
                LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", soapEx.Message, soapEx.StackTrace);
                approved = false;
                Exception ex = new Exception("GenericBDEError");
                ex.Source = "eXtend";
                throw ex;
            }
            catch (System.Net.WebException webEx)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters -employeeNo" + employeeNo + System.Environment.NewLine +
                             "company" + company + System.Environment.NewLine +
                             "origin" + origin + System.Environment.NewLine +
                             "sequencenos :" + string.Join<int>(",", sequenceNos.ToList());
                }
                LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", webEx.Message, webEx.StackTrace);
                approved = false;
                Exception ex = new Exception("GenericBDEError");
                ex.Source = "eXtend";
                throw ex;
            }
            catch (Exception ex)
            {
                if (Trace == string.Empty)
                {
                    Trace = "Parameters -employeeNo" + employeeNo + System.Environment.NewLine +
                             "company" + company + System.Environment.NewLine +
                             "origin" + origin + System.Environment.NewLine +
                             "sequencenos :" + string.Join<int>(",", sequenceNos.ToList());
                }
                LogUtility.AddLogDetails(employeeNo, releaseMethod, LoggingConstants.MSG_METHOD_EXCEPTION, Trace, "", ex.Message, ex.StackTrace);
                approved = false;
                // Inactive-record failures are thrown again under the same message and Source. The
                // new exception starts a fresh stack trace.
                if (ex.Source == "InactiveRecordsForApproval")
                {
                    throw new Exception("InactiveRecordsForApproval") { Source = "InactiveRecordsForApproval" };
                }
                else if (ex.Source != "eXtend")
                {
                    // Non-ERP exceptions, such as a null sequence array, are rethrown. Exceptions
                    // with Source eXtend fall through to return false.
                    throw;
                }
            }
            return approved;
        }
    }
}
