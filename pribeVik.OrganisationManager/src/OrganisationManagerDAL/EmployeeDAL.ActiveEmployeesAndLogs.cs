/*
 * Reads employee records and log entries through stored procedures called with
 * SqlHelper.ExecuteDataset, and maps the rows of the first result table into Employee arrays, a
 * time-zone dictionary or ManageViewNlog objects. The two employee readers map the same columns,
 * then fill in each employee's local created date, current shift from ShiftManager and mapped
 * companies and service centers. Log entries come from the NLog connection string rather than the
 * main one, and the paged log query passes each log date through SetTimeZoneDate. Every method
 * writes an exception entry through LogUtility before rethrowing, and GetActiveSearchEmployees
 * also rewrites the shared strEmployee field on each call.
 */
#region using Directives

using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

#endregion using Directives

namespace pribeVik.OrganisationManagerDAL
{	
	public partial class EmployeeDAL
	{
		/// <summary>
		/// Returns null, not an empty array, when the dataset is null or its first table has no
		/// rows. company and serviceCenter are trimmed, so passing null throws. employeeNo is not
		/// sent to the procedure; it only picks whether trace logging applies and is passed to the
		/// created-date conversion.
		/// </summary>
		public Employee[] GetActiveEmployees(string company, string serviceCenter, string employeeList, string employeeNo)
		{

			// Stays empty unless trace logging is on for this employee; the catch blocks build the
			// same summary when it is still empty, so exception entries always carry the inputs.
			string logInputDetails = string.Empty;
			string methodName = strClassName + ".GetActiveEmployees";
			Employee[] activeEmployeeList = null;

			try
			{	if( LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo) ){
					logInputDetails = "Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter;
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logInputDetails, "", "", "");
				}

				SqlParameter[] sqlparam = new SqlParameter[3];
				sqlparam[0] = new SqlParameter(LocalDBProperties.Param_company, company.Trim());
				sqlparam[1] = new SqlParameter(LocalDBProperties.Param_servicecenter, serviceCenter.Trim());
				sqlparam[2] = new SqlParameter(LocalDBProperties.Param_employeeList, employeeList);
				var activeEmployees = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GETACTIVE_EMPLOYEES, sqlparam);

				// Only the dataset is null-checked, not Tables.Count; a dataset with no tables
				// makes Tables[0] throw IndexOutOfRangeException, which the first catch handles.
				if (activeEmployees != null && activeEmployees.Tables[0].Rows.Count > 0)
				{
					// The array has one slot per row, and i is the next slot to fill, advanced
					// once at the end of each row.
					activeEmployeeList = new Employee[activeEmployees.Tables[0].Rows.Count];
					int i = 0;
					foreach (DataRow row in activeEmployees.Tables[0].Rows)
					{
						activeEmployeeList[i] = new Employee();
						// These columns are read without a DBNull check; Convert.ToInt32 and
						// Convert.ToBoolean throw on DBNull, which reaches the general catch.
						activeEmployeeList[i].EmployeeID = Convert.ToInt32(row["EmployeeID"]);
						activeEmployeeList[i].EmployeeNo = row["EmployeeNo"].ToString();						
						activeEmployeeList[i].EmployeeName = row["EmployeeName"].ToString();						
						activeEmployeeList[i].Company = row["Company"].ToString();						
						activeEmployeeList[i].IsForeMan = Convert.ToBoolean(row["IsForeman"]);						
						activeEmployeeList[i].IsActive = Convert.ToBoolean(row["Isactive"]);	
						activeEmployeeList[i].IsAdministrator = Convert.ToBoolean(row["IsAdministrator"]);						
						activeEmployeeList[i].ServiceCenter = row["ServiceCenter"].ToString();						
						
						if (row["EmployeeTimeZone"] !=(DBNull.Value)) 
						{
							activeEmployeeList[i].EmployeeTimeZone = row["EmployeeTimeZone"].ToString();
						}

						// The conversion is given the caller's employeeNo, company and
						// serviceCenter, not the row employee's own values.
						activeEmployeeList[i].CreatedDate = CurrentContext.GetLocaltime(Convert.ToDateTime(row["CreatedDate"]),employeeNo, company, serviceCenter, "");
						
						if (row["Createdby"] != null)
						{
							activeEmployeeList[i].CreatedBy = Convert.ToString(row["Createdby"]);
						}
						if (row["ShiftName"] != null)
						{
							activeEmployeeList[i].EmployeeShift = row["ShiftName"].ToString();
							// ShiftManager receives the partly filled employee, so ServiceCenter
							// (set above) must be assigned before this call.
							activeEmployeeList[i].CurrentShift = ShiftManager.GetShift(row["ShiftName"].ToString(),  activeEmployeeList[i].ServiceCenter, activeEmployeeList[i]);
						}
						
						if (row["Image"] != (DBNull.Value)) 
						{
							// The direct cast works only when the column holds a byte array.
							activeEmployeeList[i].EmployeeImage = (Byte[])row["Image"];
						}
						
						if (row["SelectedTheme"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].SelectedTheme = row["SelectedTheme"].ToString().Trim();
						}
						
						if (row["CultureID"] != (DBNull.Value)) 
						{
							// CultureID is parsed from its string form, so a non-numeric value
							// throws FormatException.
							activeEmployeeList[i].CultureID = Convert.ToInt32(row["CultureID"].ToString());
						}
						
						// Receives the employee as populated so far; MobileView, RoleName, ADUser,
						// ERPDataLang and AzureADUser are assigned after this call and are not yet
						// set when it runs.
						activeEmployeeList[i].MappedCompaniesServiceCenters = GetMappedCompanyServiceCenterList(activeEmployeeList[i]);						
						
						if (row["MobileView"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].MobileView =Convert.ToBoolean(row["MobileView"]);
						}
						if (row["RoleName"] != (DBNull.Value))
						{
							activeEmployeeList[i].RoleName = row["RoleName"].ToString();
						}
						if (row["ADUser"] != (DBNull.Value))
						{
							activeEmployeeList[i].ADUser = row["ADUser"].ToString();
						}
						if (row["ErpDataLang"] != (DBNull.Value))
						{
							activeEmployeeList[i].ERPDataLang = row["ErpDataLang"].ToString();
						}
						if (row["AzureADUser"] != (DBNull.Value))
						{
							activeEmployeeList[i].AzureADUser = row["AzureADUser"].ToString();
						}
						i++;
					}
				}
			}
			catch (IndexOutOfRangeException ex)
			{
				// Builds the parameter summary here when logging was off and it was never filled.
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter;
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				// An IndexOutOfRangeException raised by the DataTableCollection indexer, meaning
				// the dataset had no table 0, is replaced with a generic exception; the original
				// message and stack survive only in the log entry written above. Any other
				// IndexOutOfRangeException is rethrown unchanged.
				if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
				{
					throw new Exception("Error: Failed to fetch the data from the database");
				}
				throw;
			}
			catch (Exception ex)
			{
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter;
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				throw;
			}
			return activeEmployeeList;
		}

		/// <summary>
		/// Maps the same columns as GetActiveEmployees but filters by searchKey, and additionally
		/// records the result's employee numbers in strEmployee and writes an end entry on success.
		/// Returns null when nothing matches.
		/// </summary>
		public Employee[] GetActiveSearchEmployees(string company, string serviceCenter, string searchKey, string employeeNo)
		{
			string logInputDetails = string.Empty;
			string methodName = strClassName + ".GetActiveSearchEmployees";
			Employee[] activeEmployeeList = null;
			// strEmployee is an instance field; clearing it here means it reflects only this
			// call's rows, and it is left empty if no rows come back.
			strEmployee = string.Empty;

			try
			{
				// The logging decision is kept in a local variable so the end entry below is
				// written under the same condition as the start entry.
				bool log = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
				if ( log ) 	{
					logInputDetails = "Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter;
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logInputDetails, "", "", "");
				}
				SqlParameter[] sqlparam = new SqlParameter[3];
				sqlparam[0] = new SqlParameter(LocalDBProperties.Param_servicecenter, serviceCenter.Trim());
				sqlparam[1] = new SqlParameter(LocalDBProperties.Param_company, company.Trim());
				sqlparam[2] = new SqlParameter(LocalDBProperties.Param_SearchText, searchKey);
				var activeEmployee = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GETACTIVE_SEARCH_EMPLOYEES, sqlparam);

				if (activeEmployee != null && activeEmployee.Tables[0].Rows.Count > 0)
				{
					activeEmployeeList = new Employee[activeEmployee.Tables[0].Rows.Count];
					int i = 0;
					foreach (DataRow row in activeEmployee.Tables[0].Rows)
					{
						activeEmployeeList[i] = new Employee();
						activeEmployeeList[i].EmployeeID = Convert.ToInt32(row["EmployeeID"]);
						activeEmployeeList[i].EmployeeNo = row["EmployeeNo"].ToString();
						activeEmployeeList[i].EmployeeName = row["EmployeeName"].ToString();
						activeEmployeeList[i].Company = row["Company"].ToString();
						activeEmployeeList[i].IsForeMan =Convert.ToBoolean(row["IsForeman"]);
						activeEmployeeList[i].IsActive = Convert.ToBoolean(row["Isactive"]);
						activeEmployeeList[i].IsAdministrator =Convert.ToBoolean(row["IsAdministrator"]);
						activeEmployeeList[i].ServiceCenter = row["ServiceCenter"].ToString();
						// A DBNull here becomes an empty string through ToString; the later
						// ErpDataLang check only overwrites it when a value is present.
						activeEmployeeList[i].ERPDataLang = row["ERPDataLang"].ToString();
						if (row["EmployeeTimeZone"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].EmployeeTimeZone = row["EmployeeTimeZone"].ToString();
						}

						activeEmployeeList[i].CreatedDate =CurrentContext.GetLocaltime(Convert.ToDateTime(row["CreatedDate"]),employeeNo,company,serviceCenter,"");

						if (row["Createdby"] != null)
						{
							activeEmployeeList[i].CreatedBy = Convert.ToString(row["Createdby"]);
						}

						if (row["ShiftName"] != null)
						{
							activeEmployeeList[i].EmployeeShift = row["ShiftName"].ToString();
							activeEmployeeList[i].CurrentShift = ShiftManager.GetShift(row["ShiftName"].ToString(),  activeEmployeeList[i].ServiceCenter, activeEmployeeList[i]);
						}

						if (row["Image"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].EmployeeImage = (Byte[])row["Image"];
						}

						if (row["SelectedTheme"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].SelectedTheme = row["SelectedTheme"].ToString().Trim();
						}

						if (row["CultureID"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].CultureID = Convert.ToInt32(row["CultureID"].ToString());
						}

						activeEmployeeList[i].MappedCompaniesServiceCenters = GetMappedCompanyServiceCenterList(activeEmployeeList[i]);

						if (row["MobileView"] != (DBNull.Value)) 
						{
							activeEmployeeList[i].MobileView =Convert.ToBoolean(row["MobileView"]) ;
						}
						if (row["RoleName"] != (DBNull.Value))
						{
							activeEmployeeList[i].RoleName = row["RoleName"].ToString();
						}
						if (row["ADUser"] != (DBNull.Value))
						{
							activeEmployeeList[i].ADUser = row["ADUser"].ToString();
						}
						if (row["ErpDataLang"] != (DBNull.Value))
						{
							activeEmployeeList[i].ERPDataLang = row["ErpDataLang"].ToString();
						}
						if (row["AzureADUser"] != (DBNull.Value))
						{
							activeEmployeeList[i].AzureADUser = row["AzureADUser"].ToString();
						}
						// Employee numbers are trimmed and each is followed by a comma, so rows E1
						// and E2 give "E1,E2," with a trailing comma.
						strEmployee = strEmployee + activeEmployeeList[i].EmployeeNo.Trim() + ",";
						i++;
					}
				}
				// Reached only when no exception occurred, so failed calls have a start and
				// exception entry but no end entry.
				if ( log )
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}
			}
			catch (IndexOutOfRangeException ex)
			{
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter;
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
				{
					throw new Exception("Error: Failed to fetch the data from the database");
				}
				throw;
			}
			catch (Exception ex)
			{
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - companyName:" + company + Environment.NewLine + "servicecenter:" + serviceCenter;
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				throw;
			}

			return activeEmployeeList;
		}

		/// <summary>
		/// Builds a dictionary whose key and value are both the time-zone text from each row.
		/// Dictionary.Add throws ArgumentException on a repeated key, so two rows with the same
		/// zone make the method log and rethrow. An empty dictionary is returned when there are no
		/// rows.
		/// </summary>
		public Dictionary<string, string> GetAllEmployeesTimeZone(string company)
		{
			Dictionary<string, string> TimeZoneList = new Dictionary<string, string>();

			string logInputDetails = string.Empty;
			string methodName = strClassName + ".GetAllEmployeesTimeZone";

			try
			{
				SqlParameter[] sqlparam = new SqlParameter[1];
				sqlparam[0] = new SqlParameter(LocalDBProperties.Param_company, company.Trim());
				var timeZoneDataList = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GETEmployee_AlltimeZone, sqlparam);
				// Unlike the employee readers, this checks Tables.Count first, so a dataset with
				// no tables gives an empty dictionary instead of an exception.
				if (timeZoneDataList != null && timeZoneDataList.Tables.Count > 0 && timeZoneDataList.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < timeZoneDataList.Tables[0].Rows.Count; i++)
					{
						// A DBNull zone becomes the empty-string key through ToString.
						TimeZoneList.Add(timeZoneDataList.Tables[0].Rows[i]["EmployeeTimeZone"].ToString(), timeZoneDataList.Tables[0].Rows[i]["EmployeeTimeZone"].ToString());
					}
				}
			}
			catch (Exception ex)
			{
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - company: " + company;
				}
				// Exceptions are logged under the literal user "employee" because this method
				// takes no employee number.
				LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				throw;
			}
			return TimeZoneList;

		}
		/// <summary>
		/// Treats the date as UTC and shifts it into selectedTimeZone, a Windows or system
		/// time-zone id. "utc" in any letter case returns the date unchanged, e.g. "UTC" skips the
		/// lookup. An unknown id makes FindSystemTimeZoneById throw, and a null id throws at
		/// ToLower; both are logged and rethrown.
		/// </summary>
		private DateTime SetTimeZoneDate(string selectedTimeZone, DateTime date)
		{
			string logInputDetails = string.Empty;
			string methodName = strClassName + ".SetTimeZoneDate";
			try
			{
				DateTime convertedTime = date;
				if(selectedTimeZone.ToLower() != "utc")
				{
				TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(selectedTimeZone);
				convertedTime = TimeZoneInfo.ConvertTimeFromUtc(date, destinationTimeZone);
				}
				return convertedTime;
			}
			catch (Exception ex)
			{
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - selectedTimeZone: " + selectedTimeZone + " ,date" + Convert.ToString(date);
				}
				LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				throw;
			}
		}
		/// <summary>
		/// Returns one page of log entries filtered by type, date range, technician, search text,
		/// column filters and transaction type, sorted by sortCol and sortOrder. The result is an
		/// empty list, not null, when no rows come back. Entries are logged under the bare name
		/// "GetNlogData" without the class prefix.
		/// </summary>
		public List<ManageViewNlog> GetNlogData(string logType, DateTime fromDate, DateTime toDate, string technician, int pageSize, int pageIndex, string searchText,string sortCol, string sortOrder, string timeZone, string colFilterTrace, string colFilterException, string tranType)
		{
			string methodName = "GetNlogData";
			string logInputDetails = string.Empty;
			List<ManageViewNlog> managelist = new List<ManageViewNlog>();

			try
			{
				bool log = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(technician);
				if (log) {
				logInputDetails = "Parameters - logType:" + logType + Environment.NewLine + "fromDate:" + fromDate.ToString() + Environment.NewLine + "toDate:" + toDate.ToString() + Environment.NewLine + "technician:" + technician + Environment.NewLine + "pageSize:" + pageSize.ToString() + Environment.NewLine + "pageIndex:" + pageIndex.ToString() + Environment.NewLine
					+ "searchText:" + searchText + Environment.NewLine + "sortCol:" + sortCol + Environment.NewLine + "sortOrder:" + sortOrder + Environment.NewLine + "timeZone:" + timeZone + Environment.NewLine + "colFilterTrace:" + colFilterTrace + Environment.NewLine + "colFilterException:" + colFilterException
					 + Environment.NewLine + "tranType:" + tranType + Environment.NewLine;
		  		LogUtility.AddLogDetails(technician, methodName, LoggingConstants.MSG_METHOD_START, logInputDetails, "", "", "");
				}
				// Widens the range to whole days: a fromDate at 14:30 becomes 00:00:00 of that day
				// and a toDate at 09:00 becomes 23:59:59 of its day. SpecifyKind does not change
				// the calendar fields, and the new DateTime values have Kind Unspecified.
				DateTime NfromDate = new DateTime(DateTime.SpecifyKind(fromDate, DateTimeKind.Utc).Year, DateTime.SpecifyKind(fromDate, DateTimeKind.Utc).Month, DateTime.SpecifyKind(fromDate, DateTimeKind.Utc).Day, 0, 0, 0);
				DateTime NToDate = new DateTime(DateTime.SpecifyKind(toDate, DateTimeKind.Utc).Year, DateTime.SpecifyKind(toDate, DateTimeKind.Utc).Month, DateTime.SpecifyKind(toDate, DateTimeKind.Utc).Day, 23, 59, 59);

				SqlParameter[] sqlparam = new SqlParameter[13];
				sqlparam[0] = new SqlParameter(LocalDBProperties.Param_NlogType, logType);
				sqlparam[1] = new SqlParameter(LocalDBProperties.Param_NlogfromDate, NfromDate);
				sqlparam[2] = new SqlParameter(LocalDBProperties.Param_NlogToDate, NToDate);
				// The quote characters are part of the value sent; technician E1 is sent as 'E1'
				// here and as '%E1%' in the next-but-one parameter.
				sqlparam[3] = new SqlParameter(LocalDBProperties.Param_NlogTech, "'" + technician + "'");
				sqlparam[4] = new SqlParameter(LocalDBProperties.Param_NlogPageSize, pageSize);
				sqlparam[5] = new SqlParameter(LocalDBProperties.Param_NlogPageIndex, pageIndex);
				sqlparam[6] = new SqlParameter(LocalDBProperties.Param_TechLike, "'%" + technician + "%'");
				sqlparam[7] = new SqlParameter(LocalDBProperties.Param_SortColumn, sortCol);                 
				sqlparam[8] = new SqlParameter(LocalDBProperties.Param_SortOrder, sortOrder);
				sqlparam[9] = new SqlParameter(LocalDBProperties.Param_SearchText, searchText);
				sqlparam[10] = new SqlParameter(LocalDBProperties.Param_ColFilterTrace, colFilterTrace);
				sqlparam[11] = new SqlParameter(LocalDBProperties.Param_ColFilterException, colFilterException);
				sqlparam[12] = new SqlParameter(LocalDBProperties.Param_TranType, tranType);
				var manageList = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.NLogConnectionString, LocalDBProperties.ManageViewNLog, sqlparam);
				if (manageList != null && manageList.Tables.Count > 0 && manageList.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < manageList.Tables[0].Rows.Count; i++)
					{
						ManageViewNlog dboardValue = new ManageViewNlog();
						dboardValue.LogID = manageList.Tables[0].Rows[i]["LogID"].ToString();
						dboardValue.Technician = manageList.Tables[0].Rows[i]["Technician"].ToString();
						// The date makes a string round trip: the column is formatted to text,
						// parsed back with the current culture, shifted by SetTimeZoneDate, and
						// formatted to text again for display.
						dboardValue.LogDate = Convert.ToString( SetTimeZoneDate(timeZone, Convert.ToDateTime(manageList.Tables[0].Rows[i]["LogDate"].ToString())) );
						dboardValue.LogOrigin = manageList.Tables[0].Rows[i]["LogOrigin"].ToString();
						dboardValue.TraceData = manageList.Tables[0].Rows[i]["TraceData"].ToString();
						dboardValue.Exception = manageList.Tables[0].Rows[i]["ExceptionDetails"].ToString();
						// TotalCount is read from each row and stored on every entry, not once for
						// the list.
						dboardValue.TotalCount = Convert.ToInt64(manageList.Tables[0].Rows[i]["TotalCount"].ToString());
						managelist.Add(dboardValue);
					}
				}
				if (log)
				{
					LogUtility.AddLogDetails(technician, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}
			}
			catch (Exception ex)
			{
				if (logInputDetails == string.Empty)
				{
				logInputDetails = "Parameters logType: " + logType + ", fromDate: " + fromDate.ToString() + ", toDate: " + toDate.ToString() + ", technician: " + technician + ", pageSize: " + pageSize.ToString() + ",pageIndex: " + pageIndex.ToString() + "searchText " + searchText +", sortCol: " + sortCol + ", sortOrder: " + sortOrder + ", timeZone: " + timeZone
					 + ", colFilterTrace: " + colFilterTrace + ", colFilterException:" + colFilterException + ", tranType: " + tranType;
				}
				LogUtility.AddLogDetails(technician, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				throw;
			}

			return managelist;
		}


		/// <summary>
		/// Looks up a log entry by id and returns a ManageViewNlog; when no row matches, the
		/// returned object is new and unfilled rather than null. If several rows come back, each
		/// overwrites the same object, so the last row wins. Unlike GetNlogData, LogDate is not
		/// time-zone converted and TotalCount is not set.
		/// </summary>
		public ManageViewNlog GetNlogDataByID(string logID)
		{
			ManageViewNlog dboardValue = new ManageViewNlog();
			string logInputDetails = string.Empty;
			string methodName = strClassName + ".GetNlogDataByID";

			try
			{
				SqlParameter[] sqlparam = new SqlParameter[1];
				sqlparam[0] = new SqlParameter(LocalDBProperties.Param_NlogID, logID);
				var manageList = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.NLogConnectionString, LocalDBProperties.ManageViewNLogByID, sqlparam);
				if (manageList != null && manageList.Tables.Count > 0 && manageList.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < manageList.Tables[0].Rows.Count; i++)
					{
						dboardValue.LogID = manageList.Tables[0].Rows[i]["LogID"].ToString();
						dboardValue.Technician = manageList.Tables[0].Rows[i]["Technician"].ToString();
						dboardValue.LogDate = manageList.Tables[0].Rows[i]["LogDate"].ToString();
						dboardValue.LogOrigin = manageList.Tables[0].Rows[i]["LogOrigin"].ToString();
						dboardValue.TraceData = manageList.Tables[0].Rows[i]["TraceData"].ToString();
						dboardValue.Exception = manageList.Tables[0].Rows[i]["ExceptionDetails"].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				if (logInputDetails == string.Empty)
				{
					logInputDetails = "Parameters - logID: " + logID;
				}
				LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logInputDetails, "", ex.Message, ex.StackTrace);
				throw;
			}

			return dboardValue;

		}

	}
}
