/*
 * Exposes the IServiceOrder operations for grid column layouts, labor lookups, work-order segment
 * status, employee actions, clock-in checks, work-order search, service quote requests, quote
 * settings and worksite SMS. Every method follows one shape: decide whether trace logging applies
 * to the employee, log a start entry with the parameters, validate the access token, delegate to
 * ServiceOrderManager or ServiceQuoteManager, log an end entry and return the result. Any
 * exception, including the authorization failure, is logged with the parameter text, message and
 * stack trace and then rethrown unchanged. SaveServiceQuoteRequest also validates the email
 * addresses, saves the quote before sending SMS and email, and records each recipient's status
 * against the saved quote.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using pribeVik.ServiceTechManager.ServiceContract;
using pribeVik.ServiceTechManager.DataContracts;
using DataContracts.ServiceManager;
using System.Text.RegularExpressions;
using System.Linq;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.Common;
using System.ServiceModel.Web;
using pribeVik.Logging;
using System.Runtime.Remoting.Messaging;
using pribeVik.Settings;

namespace pribeVik.ServiceTechManager.Services
{ 
	/// <summary>
	/// Service for handling service orders
	/// </summary>
	public partial class ServiceOrderService : IServiceOrder
	{
        /// <summary>Service contract. This method is declared in the IServiceOrder interface. Get the Worksegment for the given Company with the given Custom properties.</summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="employeeNo">The employee number.</param>
        /// <param name="company">The company name.</param>
        /// <returns>The customized Worksegment.</returns>
        public List<CustomizeGridColumn> GetSegmentGridColumnOrder(string accesstoken, string employeeNo, string company)
        {
            // The method name tags every log entry written for this call, both the trace entries
            // and the exception entry.
            string methodName = $"{className}.GetSegmentGridColumnOrder";
            // Left empty until tracing builds it, so the catch block can tell whether the
            // parameter text still has to be built before the failure is logged.
            string logmsg = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-employee check; with &&, the
                // per-employee lookup is skipped when the switch is off. The flag is kept so that
                // the end entry follows the same decision as the start entry.
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (traceEnabled)
                {
                    logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
                }
                // The token is checked after the start entry, so a rejected call still leaves a
                // start entry. The UnauthorizedAccessException then passes through the catch below
                // and is logged as an exception before it reaches the caller.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                // The columns are returned exactly as the manager gives them for this employee and
                // company, with no filtering or reordering here.
                List<CustomizeGridColumn> lstCustomizedata = ServiceOrderManager.GetSegmentGridColumnOrder(employeeNo, company);
                if (traceEnabled) LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                return lstCustomizedata;
            }
            catch (Exception ex)
            {
                if (logmsg == string.Empty)
                {
                    logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
                }
                // Written without checking the trace flag, so failures are logged even for
                // employees who are not traced.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the manager's failure rather than a new exception.
                throw;
            }
        }


        /// <summary>Service contract. This method is declared in the IServiceOrder interface. Savethe WorkSegment for the given Company with the given Custom properties.</summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="employeeNo">The employee number.</param>
        /// <param name="company">The company name.</param>
        /// <param name="gridColumns">The customized columns to save.</param>
        public void SaveSegmentGridColumnOrder(string accesstoken, string employeeNo, string company, CustomizeGridColumn[] gridColumns)
        {
            string methodName = $"{className}.SaveSegmentGridColumnOrder";
            // Built before the try, so the catch below already has the parameter text even when
            // tracing is off.
            string logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (traceEnabled)
                {
                    logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
                }
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
                  // The column array is handed on as received, and nothing here checks it for null
                  // or empty.
                  ServiceOrderManager.SaveSegmentGridColumnOrder(employeeNo, company,gridColumns);
                // Nothing is returned, so success is signalled only by the absence of an
                // exception.
                if (traceEnabled) LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
            }
            catch (Exception ex)
            {
                if (logmsg == string.Empty)
                {
                    logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

		/// <summary>Service contract. This method is declared in the IServiceOrder interface. Get the labor assigned for the given period.</summary>
		/// <param name="accesstoken">The acceesstoken.</param>
		/// <param name="employeeNo">The employee number.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="company">The company.</param>
		/// <returns>The collection of labor specific details</returns>
		public List<LaborSpecificDetails> GetLaborSpecificDetailForSpecificDates(string accesstoken, string employeeNo, DateTime startDate, DateTime endDate, string company, string DataLanguage)
		{
				string methodName = $"{className}.GetLaborSpecificDetailForSpecificDates";
				string logmsg = string.Empty;
				try
				{
					bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
					if(traceEnabled)
					{
					// Dates are written with DateTime.ToString(), so their format in the log
					// follows the current culture of the service thread. DataLanguage is not part
					// of the logged parameters.
					logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}startDate:{startDate.ToString()}{Environment.NewLine}endDate:{endDate.ToString()}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
					if(!Security.ValidateAccessToken(employeeNo,accesstoken))
						throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
					// Both dates and DataLanguage go straight to the manager with no checks here,
					// so a start date later than the end date is passed on as it is.
					List<LaborSpecificDetails> wsLaborSpecificDetails = ServiceOrderManager.GetLaborSpecificDetailForSpecificDates(employeeNo, startDate, endDate, company, DataLanguage);

					if(traceEnabled) LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
					return wsLaborSpecificDetails;
				}
				catch(Exception ex)
				{
					if(logmsg == string.Empty)
					{
						logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}startDate:{startDate.ToString()}{Environment.NewLine}endDate:{endDate.ToString()}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
					}
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
					throw;
				}

			}

		/// <summary>
		/// Update WO with the given status
		/// </summary>
		/// <param name="EmployeeNo"></param>
		/// <param name="ForemanCode"></param>
		/// <param name="EmployeeName"></param>
		/// <param name="isComplete"></param>
		/// <param name="objSelectedOrder"></param>
		/// <returns></returns>
		public string UpdateSOSStatus(string accesstoken, string company, bool isComplete, string EmployeeNo, string ForemanCode, string EmployeeName, int CultureID, ServiceOrder objSelectedOrder, string DataLanguage, bool IsContinue)
		{
			string methodName = $"{className}.UpdateSOSStatus";
			// Built before the try and reads objSelectedOrder, so a null order throws a
			// NullReferenceException here, outside the try, and the catch below does not write
			// that failure.
			string logmsg = $"Parameters - employeeNo:{EmployeeNo}{Environment.NewLine}EmployeeName:{EmployeeName}{Environment.NewLine}ForemanCode:{ForemanCode}{Environment.NewLine}companyName:{company}{Environment.NewLine}CultureID:{CultureID.ToString()}{Environment.NewLine}ServiceOrder:{objSelectedOrder.ServiceOrderNo}{Environment.NewLine}SegmentNo:{objSelectedOrder.ServiceOrderSegmentNo}{Environment.NewLine}";
			string sosStatus = string.Empty;
			try
			{
				// EmployeeNo is trimmed for the trace lookup but used untrimmed for token
				// validation and in the log entries.
				bool tracenableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo.Trim());
				if(tracenableLog) { LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg); }
				if(!Security.ValidateAccessToken(EmployeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				// The order's UnitNo and the caller's IsContinue flag go along with the segment
				// identifiers, and the returned status text is also this method's result.
				sosStatus = ServiceOrderManager.UpdateSOSStatus(company, objSelectedOrder.ServiceOrderNo, objSelectedOrder.ServiceOrderSegmentNo, isComplete, EmployeeNo, ForemanCode, EmployeeName, CultureID, DataLanguage, objSelectedOrder.UnitNo, IsContinue);
				ServiceOrderManager manager = new ServiceOrderManager();
				// Completion notifications go out only when the manager returned an empty string
				// and the call was a completion. For example, isComplete true with a non-empty
				// status sends nothing and returns that status. The single & evaluates both bool
				// operands and gives the same result that && would give here.
				if(sosStatus == string.Empty & isComplete)
				{
					// This runs inside the try, so a notification failure is logged and rethrown
					// even though the status update has already happened.
					manager.SendWOCompletedNotifications(objSelectedOrder.ServiceOrderNo, EmployeeNo, EmployeeName, company, CultureID, objSelectedOrder);
				}
			}
			catch(Exception ex)
			{
				LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
			// The end entry is written after the try, and the trace condition is evaluated again
			// instead of reusing the start decision.
			if(LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo.Trim()))
			{
				LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
			}
			return sosStatus;
		}


		/// <summary>
		/// Save the Employee's details whether continuing the Work Order or WO completed or onhold
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="serviceOrder"></param>
		public void SaveEmployeeAction(string accesstoken, Employee employee, ServiceOrder serviceOrder)
		{
			string methodName = $"{className}.SaveEmployeeAction";
			string logmsg = string.Empty;
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
				if(traceEnabled)
				{
					logmsg = $"Parameters - employeeNo:{employee.EmployeeNo}{Environment.NewLine}SO_SOSNumbers:{serviceOrder.ServiceOrderNo}-{serviceOrder.ServiceOrderSegmentNo}EmployeeTimezone{employee.EmployeeTimeZone}{Environment.NewLine}EmployeeSC:{employee.ServiceCenter}";
					LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
				if(!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				// The employee's time zone is registered under the order's company and service
				// center, not the employee's own, and this happens before the action is saved.
				CurrentContext.SetEmployeeTimeZone(employee.EmployeeNo, serviceOrder.Company, serviceOrder.ServiceCenter, employee.EmployeeTimeZone);
				// The manager receives the whole employee and order objects, and this method adds
				// nothing to them.
				ServiceOrderManager.SaveEmployeeAction(employee, serviceOrder);
				if(traceEnabled) LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{
					logmsg = $"Parameters - employeeNo:{employee.EmployeeNo}{Environment.NewLine}SO_SOSNumbers:{serviceOrder.ServiceOrderNo}-{serviceOrder.ServiceOrderSegmentNo}EmployeeTimezone{employee.EmployeeTimeZone}{Environment.NewLine}EmployeeSC:{employee.ServiceCenter}";
				}
				LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
		}


		/// <summary>
		/// Get All WO unactioned
		/// </summary>
		/// <param name="Company"></param>
		/// <param name="ServiceCenter"></param>
		/// <param name="EmployeeNum"></param>
		/// <returns></returns>
		public string GetAllUnactionedData(string accesstoken, string Company, string ServiceCenter, string EmployeeNum)
		{
			string methodName = $"{className}.GetAllUnactionedData";
			string logmsg = string.Empty;
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
				if(traceEnabled) { logmsg = $"Parameters - employeeNo:{EmployeeNum}{Environment.NewLine}ServiceCenter:{ServiceCenter}{Environment.NewLine}companyName:{Company}{Environment.NewLine}"; LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_START, logmsg); }
				if(!Security.ValidateAccessToken(EmployeeNum, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				// A new manager instance is created for this call, and the unactioned data comes
				// back as a single string that is passed on unchanged.
				var res = new ServiceOrderManager().GetAllUnactionedData(Company, ServiceCenter, EmployeeNum);
				if(traceEnabled) LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_END);
				return res;
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{ logmsg = $"Parameters - employeeNo:{EmployeeNum}{Environment.NewLine}ServiceCenter:{ServiceCenter}{Environment.NewLine}companyName:{Company}{Environment.NewLine}"; }
				LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}

		}


		/// <summary>
		/// Check for the clock in entry team
		/// </summary>
		/// <param name="employee"></param>
		/// <param name="Starttime"></param>
		/// <param name="ClockedinServiceCenter"></param>
		/// <param name="ClockedinCompany"></param>
		/// <returns></returns>
		public int CheckClockInEntry(string accesstoken, Employee employee, DateTime Starttime, string ClockedinServiceCenter, string ClockedinCompany)
		{
			string methodName = $"{className}.CheckClockInEntry";
			string logmsg = string.Empty;
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
				if(traceEnabled)
				{
					logmsg = $"Parameters - employeeNo:{employee.EmployeeNo}{Environment.NewLine}ClockedinServiceCenter:{ClockedinServiceCenter}{Environment.NewLine}TimeZone:{employee.EmployeeTimeZone}{Environment.NewLine}ClockedinCompany:{ClockedinCompany}{Environment.NewLine}Starttime:{Starttime.ToString()}{Environment.NewLine}";
					LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
				if(!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				// The returned count is passed to the caller as it is, and this method gives no
				// meaning to zero or to a non-zero value.
				int iCount = new ServiceOrderManager().CheckClockInEntry(employee, Starttime, ClockedinServiceCenter, ClockedinCompany);

				if(traceEnabled) LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
				return iCount;
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{ logmsg = $"Parameters - employeeNo:{employee.EmployeeNo}{Environment.NewLine}ClockedinServiceCenter:{ClockedinServiceCenter}{Environment.NewLine}TimeZone:{employee.EmployeeTimeZone}{Environment.NewLine}ClockedinCompany:{ClockedinCompany}{Environment.NewLine}Starttime:{Starttime.ToString()}{Environment.NewLine}"; }
				LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Gets the current SOS status for the given WO/SOS.
		/// </summary>
		/// <param name="companyName"></param>
		/// <param name="SONumber"></param>
		/// <param name="SOSNumber"></param>
		/// <returns></returns>
		public string GetSOSStatus(string accesstoken,string companyName, string SONumber, string SOSNumber, string employeeNo)
		{
			string methodName = $"{className}.GetSOSStatus";
			// Built before the trace check and built again with the same text when tracing is on,
			// so the catch always has the parameter text.
			string logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}SOSNumber:{SOSNumber}{Environment.NewLine}SONumber:{SONumber}{Environment.NewLine}companyName:{companyName}{Environment.NewLine}";
			string sosStatus = string.Empty;
			try
			{
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo))
                {
                    logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}SOSNumber:{SOSNumber}{Environment.NewLine}SONumber:{SONumber}{Environment.NewLine}companyName:{companyName}{Environment.NewLine}";
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
                }
				if(!Security.ValidateAccessToken(employeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
					// employeeNo reaches the manager untrimmed, as given by the caller.
					sosStatus = ServiceOrderManager.GetSOSStatus(companyName, SONumber, SOSNumber, employeeNo);
                // The end check trims the employee number, while the start check above used it
                // untrimmed.
                if (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo.Trim()))
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{
					logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}SOSNumber:{SOSNumber}{Environment.NewLine}SONumber:{SONumber}{Environment.NewLine}companyName:{companyName}{Environment.NewLine}";
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
			// Reached only when the try completes, because any failure leaves through the rethrow.
			return sosStatus;
		}

		/// <summary>
		/// Search the work orders matching the given text in the given service center
		/// </summary>
		/// <param name="SearchText"></param>
		/// <param name="Servicecenter"></param>
		/// <returns></returns>
		public DataSet GetWorkOrder(string accesstoken, string company, string SearchText, string Servicecenter, string employeeNo)
		{
			string methodName = $"{className}.GetWorkOrder";
			string logmsg = string.Empty;
			// Starts as an empty DataSet and is replaced by the manager's result. A failed search
			// is rethrown, so it never returns this empty set.
			DataSet dsInfo = new DataSet();
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
				if(traceEnabled)
				{
					logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}Servicecenter:{Servicecenter}{Environment.NewLine}SearchText:{SearchText}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
				if(!Security.ValidateAccessToken(employeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				// The search text is passed without trimming or escaping.
				dsInfo = ServiceOrderManager.Getworkorder(company, SearchText, Servicecenter, employeeNo);

				if(traceEnabled) LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{
					logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}Servicecenter:{Servicecenter}{Environment.NewLine}SearchText:{SearchText}{Environment.NewLine}companyName:{company}{Environment.NewLine}";
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
			return dsInfo;
		}



		/// <summary>
		/// Save the Quote request along with customer , Unit and item details along with Notifications for Service Quote Request
		/// </summary>
		/// <param name="Unitdetails"></param>
		/// <param name="Cusdetails"></param>
		/// <param name="Mobileno"></param>
		/// <param name="Email"></param>
		/// <param name="Notes"></param>
		/// <param name="employee"></param>
		/// <param name="Exists"></param>
		/// <param name="itemdetails"></param>
		/// <param name="ServiceOrder"></param>
		/// <returns></returns>
		public ServiceQuoteRequestNotification[] SaveServiceQuoteRequest(string accesstoken, UnitDetails Unitdetails, CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, Employee employee, bool Exists, ItemDetails[] itemdetails, ServiceOrder ServiceOrder)
		{
			string methodName = $"{className}.SaveServiceQuoteRequest";
			string logmsg = string.Empty;
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
				if(traceEnabled)
				{
					// The start entry includes the mobile numbers, which the exception entry below
					// leaves out.
					logmsg = $"Parameters - employeeno:{employee.EmployeeNo.ToString()}{Environment.NewLine}Email:{Email.ToString()}{Environment.NewLine}Notes:{Notes.ToString()}{Environment.NewLine}Mobileno:{Mobileno.ToString()}{Environment.NewLine}CustomerID:{Cusdetails.CustomerID}{Environment.NewLine}EmpTimezone:{employee.EmployeeTimeZone}{Environment.NewLine}EmpSC:{employee.ServiceCenter}{Environment.NewLine}";
					LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
				if(!Security.ValidateAccessToken(employee.EmployeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				string[] splitphoneno = Mobileno.Split(new[] { ';', ',', ':', ' ', '|' });
				string[] splitEmailno = Email.Split(new[] { ';', ',', ':', ' ', '|' });
				// Split returns at least one piece, even for an empty string, so the loop below
				// always runs.
				if(splitEmailno != null && splitEmailno.Count() > 0)
				{
					foreach(string value in splitEmailno)
					{
						Regex emailRegex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
						// Every non-empty piece must match. Empty pieces between adjacent
						// separators are skipped. The first mismatch aborts the whole request
						// before anything is saved.
						if(value.Length > 0 && !(emailRegex.Match(value).Success))
						{
							// Thrown as a plain Exception, then caught below, logged with the
							// parameters and rethrown, and no quote has been saved at this point.
							throw new Exception("Email Id " + value + " is not valid ");

						}
					}
				}
				ServiceQuoteRequestNotification[] notification = new ServiceQuoteRequestNotification[Convert.ToInt32(splitphoneno.Count()) + Convert.ToInt32(splitEmailno.Count())];
				ServiceQuoteRequestNotification[] _notifyarray = null;
				int quoterequestID = 0;
				ServiceQuoteRequestNotification _notification = new ServiceQuoteRequestNotification();
				ServiceQuoteManager manager = new ServiceQuoteManager();
				// The quote is saved before any message is sent, and its ID links each recipient
				// status recorded below. A sending failure after this point is rethrown with the
				// quote already stored.
				quoterequestID = manager.SaveQuoteDetails(Unitdetails, Cusdetails, Mobileno, Email, Notes, employee, itemdetails);
				 // SMS is sent with the raw Mobileno text rather than the split pieces.
				 _notifyarray = manager.SendSMS(Mobileno, Exists, Unitdetails, Cusdetails, employee, itemdetails, ServiceOrder);
				// The SMS result counts as present only when its first entry is non-null.
				// Otherwise the whole array is set to null and only the email result decides the
				// return value.
				if(_notifyarray[0] != null)
				{
					foreach(ServiceQuoteRequestNotification value in _notifyarray)
					{
						if(value != null)
						{
							// Each non-null SMS entry records its receiver and status against the
							// saved quote ID, and null entries are skipped.
							manager.UpdateQuoteDetails(quoterequestID, value.ReceiverID, value.Status, value.Status, employee);
						}
					}
				} else { _notifyarray = null; }
				// Email is sent whatever the SMS outcome was, and it carries the notes, which the
				// SMS call does not receive.
				ServiceQuoteRequestNotification[] _notifyarray1 = manager.SendEmail(Email, Exists, Unitdetails, Cusdetails, employee, Notes, itemdetails, ServiceOrder);

				// The email result is checked for null as a whole, unlike the SMS result, so an
				// array with some null entries is kept and those entries are skipped.
				if(_notifyarray1 != null)
				{
					foreach(ServiceQuoteRequestNotification value in _notifyarray1)
					{
						if(value != null)
						{
							manager.UpdateQuoteDetails(quoterequestID, value.ReceiverID, value.Status, value.Status, employee);
						}
					}
				} else { _notifyarray1 = null; }
				// With no SMS result, the email result is returned as it is, possibly null. With
				// no email result, the SMS result is returned. With both, Union yields the SMS
				// entries and then the email entries, dropping any that are equal under the type's
				// default equality. For example, two SMS entries and one email entry, all
				// distinct, give three entries.
				if(_notifyarray == null)
				{
					notification = _notifyarray1;
				}
				else if(_notifyarray1 == null) { notification = _notifyarray; }
				else { notification = _notifyarray.Union(_notifyarray1).ToArray(); }
                if (traceEnabled) LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                return notification;
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{
					// Lists the same fields as the start entry except the mobile numbers.
					logmsg = $"Parameters - employeeno:{employee.EmployeeNo.ToString()}{Environment.NewLine}Email:{Email.ToString()}{Environment.NewLine}Notes:{Notes.ToString()}{Environment.NewLine}CustomerID:{Cusdetails.CustomerID}{Environment.NewLine}EmpTimezone:{employee.EmployeeTimeZone}{Environment.NewLine}EmpSC:{employee.ServiceCenter}{Environment.NewLine}";
				}
				LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Sending WorkSite SMS notification to HS ,Customer  and Contact person on WO start
		/// </summary>
		/// <param name="objEmployee"></param>
		/// <param name="SO"></param>
		/// <param name="SOS"></param>
		/// <param name="sendCustomerMsg"></param>
		public void WorkSiteSMS(string accesstoken, Employee objEmployee, string SO, string SOS, bool sendCustomerMsg)
		{
			string methodName = $"{className}.WorkSiteSMS";
			string logmsg = string.Empty;
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo);
				if(traceEnabled)
				{
					logmsg = $"Parameters - employeeNo:{objEmployee.EmployeeNo}{Environment.NewLine}ServiceCenter:{objEmployee.ServiceCenter}{Environment.NewLine}TimeZone:{objEmployee.EmployeeTimeZone}{Environment.NewLine}companyName:{objEmployee.Company}{Environment.NewLine}ServiceOrder:{SO}{Environment.NewLine}SegmentNo:{SOS}{Environment.NewLine}";
					LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
				if(!Security.ValidateAccessToken(objEmployee.EmployeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				 var manager = new ServiceOrderManager();
				 // The message language comes from the employee's ERPDataLang, company and service
				 // center travel inside the employee object, and SO and SOS are passed on as
				 // strings without checks.
				 manager.sendSMSWorksite(objEmployee, SO, SOS, sendCustomerMsg,objEmployee.ERPDataLang);
               
                if (traceEnabled) LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{
					logmsg = $"Parameters - employeeNo:{objEmployee.EmployeeNo}{Environment.NewLine}ServiceCenter:{objEmployee.ServiceCenter}{Environment.NewLine}TimeZone:{objEmployee.EmployeeTimeZone}{Environment.NewLine}companyName:{objEmployee.Company}{Environment.NewLine}ServiceOrder:{SO}{Environment.NewLine}SegmentNo:{SOS}{Environment.NewLine}";
				}
				LogUtility.AddLogDetails(objEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Get all the Service quote settings
		/// </summary>
		/// <returns></returns>
		public ServiceQuoteRequestNotification[] ServiceQuoteSettings(string accesstoken, string employeeNo, string Company, string ServiceCenter)
		{
			string methodName = $"{className}.ServiceQuoteSettings";
			string logmsg = string.Empty;
			try
			{
				bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
				if(traceEnabled)
				{
					// Only the employee number is logged, and the company and service center are
					// not part of the trace.
					logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}";
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logmsg);
				}
				if(!Security.ValidateAccessToken(employeeNo, accesstoken))
					throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");
				// Convert.ToString on a string returns it unchanged, null included, so both values
				// reach the manager exactly as received.
				var settings = new ServiceQuoteManager().ServiceQuoteSetting(Convert.ToString(Company), Convert.ToString(ServiceCenter));

                if (traceEnabled) LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
				return settings;
			}
			catch(Exception ex)
			{
				if(logmsg == string.Empty)
				{
					logmsg = $"Parameters - employeeNo:{employeeNo}{Environment.NewLine}";
				}
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logmsg, string.Empty, ex.Message, ex.StackTrace);
				throw;
			}
		}

    }

}
