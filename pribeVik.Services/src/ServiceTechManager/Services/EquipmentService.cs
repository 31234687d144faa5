/*
 * Exposes the site's equipment operations as a per-call WCF service, and every public method sends
 * its work through Run. Each method builds a text of the parameters for the log and hands
 * EquipmentManager's work over as a lambda. Run writes the start entry, checks the access token,
 * invokes the lambda and writes the end entry. Because the lambda only runs after the token check
 * passes, no manager work is done for a caller whose token fails.
 */
using System;
using System.Linq;
using System.ServiceModel;
using pribeVik.Common;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceContract;

namespace pribeVik.ServiceTechManager.Services
{
    /// <summary>
    /// Equipment screens of the site (details, location, warranty, meter reading, linked and
    /// historic service orders, equipment look-ups and quick add), over EquipmentManager. Each
    /// call checks the caller's access token and writes start, end and exception log entries.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class EquipmentService : IEquipmentService
    {
        /// <summary>
        /// Forms the first part of each log method name, for example
        /// "EquipmentService.GetMeterReading".
        /// </summary>
        private static string className = "EquipmentService";

        /// <summary>
        /// Logs the start, checks the access token of employeeNo, runs the call and logs its end;
        /// an exception is logged with the parameters and thrown on.
        /// </summary>
        private static T Run<T>(string operation, string accesstoken, string employeeNo, string parameters, Func<T> call)
        {
            string methodName = className + "." + operation;
            // Built before the try so the catch block can log the same parameter text. With
            // employeeNo "E1" and parameters "company:10", it reads "Parameters - employeeNo:E1",
            // a line break, then "company:10".
            string logMessage = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + parameters;
            try
            {
                // Evaluated once, so the start and end entries are written under the same
                // decision. If this lookup throws, the catch still logs the exception.
                bool checkForTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, logMessage, "", "", "");
                }
                // A failed token check throws here, inside the try, so it is logged as an
                // exception entry and then rethrown to the caller.
                if (!Security.ValidateAccessToken(employeeNo, accesstoken))
                    throw new UnauthorizedAccessException("AUTHORIZATIONFAILED");

                T result = call();
                // The end entry is written only when the call returns; a failed call gets only the
                // exception entry.
                if (checkForTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception entry is not gated by EnableLog or the trace check, so it is
                // written for every failure.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }

        public EquipmentInfo GetEquipmentDetails(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage)
        {
            // The int sos is turned into text by the string concatenation. DataLanguage is passed
            // to the manager but is not logged.
            return Run("GetEquipmentDetails", accesstoken, employeeNo, "unitnumber:" + unitnumber + Environment.NewLine + "company:" + company + Environment.NewLine + "so:" + so + Environment.NewLine + "sos:" + sos,
                () => new EquipmentManager().GetEquipmentDetails(unitnumber, company, so, sos, employeeNo, DataLanguage));
        }

        public UnitDetails[] GetUnitDetails(string accesstoken, string company, string searchText, string NoofRecords, string DataLanguage, string EmployeeNo)
        {
            // The caller's EmployeeNo is used only for the token check and the log, not passed to
            // the manager.
            return Run("GetUnitDetails", accesstoken, EmployeeNo, "company:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "NoofRecords:" + NoofRecords,
                () => EquipmentManager.getAllUnitFromeXtend(company, searchText, NoofRecords, DataLanguage));
        }

        public EquipmentLocation GetEquipmentLocation(string accesstoken, string unitnumber, string company, string employeeNo, string DataLanguage)
        {
            return Run("GetEquipmentLocation", accesstoken, employeeNo, "unitnumber:" + unitnumber + Environment.NewLine + "company:" + company,
                () => new EquipmentManager().GetEquipmentLocation(unitnumber, company, employeeNo, DataLanguage));
        }

        public WarrantyInfo[] GetWarrantyInfo(string accesstoken, string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage)
        {
            // The null-conditional ToArray means a null list from the manager comes back as null
            // rather than throwing.
            return Run("GetWarrantyInfo", accesstoken, employeeNo, "unitnumber:" + unitnumber + Environment.NewLine + "company:" + company + Environment.NewLine + "so:" + so + Environment.NewLine + "sos:" + sos,
                () => new EquipmentManager().GetWarrantyInfo(unitnumber, company, so, sos, employeeNo, DataLanguage)?.ToArray());
        }

        public MeterReading GetMeterReading(string accesstoken, string company, string so, int sos, string employeeNo)
        {
            return Run("GetMeterReading", accesstoken, employeeNo, "company:" + company + Environment.NewLine + "so:" + so + Environment.NewLine + "sos:" + sos,
                () => new EquipmentManager().GetMeterReading(company, so, sos, employeeNo));
        }

        public string UpdateMeterReading(string accesstoken, MeterReading meterReading, string company, string applicationID, string user)
        {
            // The user parameter serves as the employee number for both the token check and the
            // log entries.
            return Run("UpdateMeterReading", accesstoken, user, "company:" + company + Environment.NewLine + "applicationID:" + applicationID,
                () => new EquipmentManager().UpdateMeterReading(meterReading, company, applicationID, user));
        }

        public ServiceOrderHeader[] GetEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, string[] companylist, string employeeNo, Employee currentEmployee)
        {
            // The sort column and direction are logged together, for example "sortby:Date desc".
            // The filter values such as customercode and status are not logged. A null companylist
            // reaches the manager as a null list.
            return Run("GetEquipmentLinkedServiceOrders", accesstoken, employeeNo, "unitnumber:" + unitnumber + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "sortby:" + sortby + " " + sortdirection,
                () => new EquipmentManager().GetEquipmentServiceOrders(unitnumber, pagestart, rowcount, sortby, sortdirection, customercode, ordernumber, orderdate, status, companylist?.ToList(), currentEmployee)?.ToArray());
        }

        public ServiceOrderHistorySegment GetServiceOrderHistoryLines(string accesstoken, string salesorderno, int segmentNumber, long pagestart, long rowcount, string[] companylist, string employeeNo, Employee currentEmployee)
        {
            // string.Empty is passed for all five string parameters that lie between rowcount and
            // companylist in the manager's signature.
            return Run("GetServiceOrderHistoryLines", accesstoken, employeeNo, "salesorderno:" + salesorderno + Environment.NewLine + "segmentNumber:" + segmentNumber,
                () => new EquipmentManager().GetServiceOrderHistoryLines(salesorderno, segmentNumber, pagestart, rowcount, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, companylist?.ToList(), employeeNo, currentEmployee));
        }

        public ServiceOrderHeader[] SearchEquipmentLinkedServiceOrders(string accesstoken, string unitnumber, long pagestart, long rowcount, string ordernumber, DateTime? FromDate, DateTime? ToDate, string company, string employeeNo, Employee currentEmployee)
        {
            // A null FromDate or ToDate adds nothing after its label, so the log shows just
            // "FromDate:".
            return Run("SearchEquipmentLinkedServiceOrders", accesstoken, employeeNo, "unitnumber:" + unitnumber + Environment.NewLine + "ordernumber:" + ordernumber + Environment.NewLine + "FromDate:" + FromDate + Environment.NewLine + "ToDate:" + ToDate,
                () => new EquipmentManager().SearchEquipmentLinkedServiceOrders(unitnumber, pagestart, rowcount, ordernumber, FromDate, ToDate, company, currentEmployee)?.ToArray());
        }

        public EquipmentInfo[] GetCustomerEquipmentDetails(string accesstoken, string company, string searchText, string customer, string user, int isLookup, int pageSize, int index, int isAddEquipment, string DataLanguage)
        {
            // Only company, searchText and customer are logged; the paging and flag arguments go
            // straight to the manager.
            return Run("GetCustomerEquipmentDetails", accesstoken, user, "company:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "customer:" + customer,
                () => EquipmentManager.getGetCustomerEquipments(company, searchText, customer, user, isLookup, pageSize, index, isAddEquipment, DataLanguage));
        }

        public EquipmentInfo QuickAddEquipment(string accesstoken, string EmployeeNo, EquipmentInfo equipmentInfo, string DataLanguage, string CultureID)
        {
            // The null-conditional keeps the log text from throwing on a null equipmentInfo, which
            // then logs "UnitNumber:" followed by nothing.
            return Run("QuickAddEquipment", accesstoken, EmployeeNo, "UnitNumber:" + equipmentInfo?.UnitNumber,
                () => EquipmentManager.QuickAddEquipment(EmployeeNo, equipmentInfo, DataLanguage, CultureID));
        }

        public Models[] GetModelsForAutoSuggest(string accesstoken, string EmployeeNo, string company, string searchText, int noOfRecords, string DataLanguage)
        {
            // noOfRecords and DataLanguage are passed on to the manager without being logged.
            return Run("GetModelsForAutoSuggest", accesstoken, EmployeeNo, "company:" + company + Environment.NewLine + "searchText:" + searchText,
                () => EquipmentManager.getModelsForAutoSuggest(EmployeeNo, company, searchText, noOfRecords, DataLanguage));
        }

        public EquipmentInfo[] GetEquipments(string accesstoken, string company, string searchText, string customer, string user, int noOfRecords, string unitNo, string serialNo, string custMachineCode, int pageIndex, int pageSize, string ConfigurationCode, string DataLanguage)
        {
            // serialNo, custMachineCode, the paging values and ConfigurationCode are passed on
            // without being logged.
            return Run("GetEquipments", accesstoken, user, "company:" + company + Environment.NewLine + "searchText:" + searchText + Environment.NewLine + "customer:" + customer + Environment.NewLine + "unitNo:" + unitNo,
                () => EquipmentManager.GetEquipments(company, searchText, customer, user, noOfRecords, unitNo, serialNo, custMachineCode, pageIndex, pageSize, ConfigurationCode, DataLanguage));
        }
    }
}
