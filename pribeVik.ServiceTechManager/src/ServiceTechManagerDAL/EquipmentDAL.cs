#region Namespace Declarations
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Settings;
using SF = pribeVik.Logging;
using System.Linq;
using STDataContracts = pribeVik.ServiceTechManager.DataContracts;
using ServiceOrderHeaderService = pribeVik.ServiceTechManager.ServiceOrderHeaderService;
using ServiceOrderHistorySegmentService = pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService;
using QuickAddEquipmentService = pribeVik.ServiceTechManager.QuickAddEquipmentService;
using ServiceHistory = pribeVik.ServiceTechManager.ServiceHistory;
#endregion

namespace pribeVik.ServiceTechManagerDAL
{
    #region MachineAndEquipment
   public class EquipmentDAL
   {
       private static string className = "EquipmentDAL";

       /// <summary>
       /// Get Equipment Details
       /// </summary>
       /// <param name="unitnumber"></param>
       /// <param name="company"></param>
       /// <param name="so"></param>
       /// <param name="sos"></param>
       /// <param name="employeeNo"></param>
       /// <returns></returns>
       public DataSet GetEquipmentDetails(string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage)
       {
           string methodName = className + ".GetEquipmentDetails";
           string arguments = string.Empty;
           DataSet dsEquipmentInfo = null; ;


           try
           {
               // Start and end entries are logged only when logging is enabled and this employee
               // is set up for tracing. Exceptions are always logged.
               bool tracelog = SF.LoggingConstants.EnableLog && SF.LogUtility.GetEmpForTraceLog(employeeNo);
               if (tracelog)
               {
                   arguments = "Parameters -unitnumber:" + Convert.ToString(unitnumber) + ",Company:" + Convert.ToString(company) + ",SO:" + Convert.ToString(so) + ",SOS:" + Convert.ToString(sos) + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
                   SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_START, arguments, "", "", "");
               }

               // An empty or null data language counts as "en_US". Any other code switches to the
               // multi-language query, and the chosen code is passed as the DL parameter in both
               // cases.
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_EQUIPMENT_DETAILS_ML : LocalDBProperties.GET_EQUIPMENT_DETAILS); 

               SqlParameter[] sqlParams ={
                                       new SqlParameter(LocalDBProperties.Param_CompanyName ,company),
                                       new SqlParameter(LocalDBProperties.Param_UnitNo ,unitnumber),
                                       new SqlParameter(LocalDBProperties.Param_ServiceOrder ,so),
                                       new SqlParameter(LocalDBProperties.Param_ServiceSegment ,sos),
                                       new SqlParameter(LocalDBProperties.Param_DLCode ,DataLang)
                                      };
               dsEquipmentInfo = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);

               if (tracelog)
               {
                   SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_END, "", "", "", "");
               }
           }
           catch (Exception ex)
           {
               // The arguments text is built on the error path only when tracing did not already
               // build it, so the log entry always lists the inputs.
               if (arguments == string.Empty)
               {
                   arguments = "Parameters -unitnumber:" + Convert.ToString(unitnumber) + ",Company:" + Convert.ToString(company) + ",SO:" + Convert.ToString(so) + ",SOS:" + Convert.ToString(sos) + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
               }
               SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", ex.Message, ex.StackTrace);
               // A bare throw keeps the original stack trace for the caller, after the exception
               // has been logged.
               throw;
           }
           return dsEquipmentInfo;
       }

       /// <summary>
       /// Get Legacy Data
       /// </summary>
       /// <param name="unitnumber"></param>
       /// <param name="company"></param>
       /// <param name="ordernumber"></param>
       /// <param name="OrderDate"></param>
       /// <param name="OrderEnddate"></param>
       /// <returns></returns>
       public DataSet GetLegacyData(string unitnumber, string company, string ordernumber, string OrderDate, string OrderEnddate)
       {
           string arguments = string.Empty;
           string methodName = className + ".GetLegacyData";
           DataSet dsalllegacyinfo = null;

           try
           {
               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_Company,company),
                                       new SqlParameter( LocalDBProperties.Param_UnitNo,unitnumber),
                                       new SqlParameter( LocalDBProperties.Param_ServiceOrder, ordernumber),
                                       new SqlParameter( LocalDBProperties.Param_OrderDate, OrderDate),
                                       new SqlParameter( LocalDBProperties.Param_OrderEndDate, OrderEnddate)
                                   };

               dsalllegacyinfo = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_LEGACY_DATA, sqlParams);

           }
           catch (Exception sqlex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters - unitnumber:" + unitnumber + " ,company:" + company + " ,ordernumber:" + ordernumber + " ,OrderDate:" + OrderDate + " ,OrderEnddate:" + OrderEnddate;
               }
               // No employee number is passed in here, so the log entry uses the fixed text
               // "employee".
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", sqlex.Message, sqlex.StackTrace);
               throw;
           }
           return dsalllegacyinfo;
       }

       /// <summary>
       /// Get Equipment Location
       /// </summary>
       /// <param name="unitnumber"></param>
       /// <param name="company"></param>
       /// <returns></returns>
       public DataSet GetEquipmentLocation(string unitnumber, string company, string DataLanguage)
       {
           string arguments = string.Empty;
           string methodName = className + ".GetEquipmentLocation";
           DataSet dsEquipmentLocation = null;

           try
           {
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_EQUIPMENT_LOCATION_ML : LocalDBProperties.GET_EQUIPMENT_LOCATION);

               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_CompanyName,company),
                                       new SqlParameter( LocalDBProperties.Param_UnitNo,unitnumber),
                                      new SqlParameter(LocalDBProperties.Param_DLCode ,DataLang)
                                   };

               dsEquipmentLocation = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);
           }
           catch (Exception sqlex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters - Parameters - unitnumber:" + unitnumber + " ,company:" + company + " ,DataLanguage:" + DataLanguage;
               }
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", sqlex.Message, sqlex.StackTrace);
               throw;
           }
           return dsEquipmentLocation;
       }

       /// <summary>
       /// Get Equipment Configuration Details
       /// </summary>
       /// <param name="configurationcode"></param>
       /// <param name="company"></param>
       /// <returns></returns>
       public DataSet GetEquipmentConfigurationDetails(string configurationcode, string company, string DataLanguage)
       {
           string arguments = string.Empty;
           string methodName = className + ".GetEquipmentConfigurationDetails";
           DataSet dsEquipmentConfiguration = null;

           try
           {
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_EQUIPMENT_CONFIGURATION_ML : LocalDBProperties.GET_EQUIPMENT_CONFIGURATION);

               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_CompanyName,company),
                                       new SqlParameter( LocalDBProperties.Param_ConfigurationCode,configurationcode),
                                        new SqlParameter(LocalDBProperties.Param_DLCode ,DataLang)
                                   };

               dsEquipmentConfiguration = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);
           }
           catch (Exception sqlex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters - configurationcode:" + configurationcode + " ,company:" + company + " ,DataLanguage:" + DataLanguage;
               }
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", sqlex.Message, sqlex.StackTrace);
               throw;
           }
           return dsEquipmentConfiguration;
       }

       /// <summary>
       /// Get Warranty Info
       /// </summary>
       /// <param name="unitnumber"></param>
       /// <param name="company"></param>
       /// <returns></returns>
       public DataSet GetWarrantyInfo(string unitnumber, string company, string so, int sos, string DataLanguage)
       {
           string arguments = string.Empty;
           string methodName = className + ".GetWarrantyInfo";
           DataSet dsWarrantyInfo = null;

           try
           {
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_WARRANTY_INFORMATION_ML : LocalDBProperties.GET_WARRANTY_INFORMATION);

               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_CompanyName,company),
                                       new SqlParameter( LocalDBProperties.Param_UnitNo,unitnumber), 
                                       new SqlParameter( LocalDBProperties.Param_ServiceOrder,so),
                                       new SqlParameter( LocalDBProperties.Param_ServiceOrderNo,sos), 
                                        new SqlParameter(LocalDBProperties.Param_DLCode ,DataLang)                                     
                                   };

               dsWarrantyInfo = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);
           }
           catch (Exception sqlex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters - unitnumber:" + unitnumber + System.Environment.NewLine + "companylist:" + company;
               }
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", sqlex.Message, sqlex.StackTrace);
               throw;
           }
           return dsWarrantyInfo;
       }

       /// <summary>
       /// Get Meter Reading Record
       /// </summary>
       /// <param name="so">Service order no</param>
       /// <param name="sos">Sos No</param>
       /// <param name="company">Company</param>
       /// <returns></returns>
       public DataSet GetMeterReading(string company, string so, int sos)
       {
           string arguments = string.Empty;
           string methodName = className + ".GetMeterReading";
           DataSet dsMeterReading = null;

           try
           {
               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_CompanyName,company),
                                       new SqlParameter( LocalDBProperties.Param_ServiceOrder,so),
                                       new SqlParameter( LocalDBProperties.Param_ServiceSegment,sos)                                       
                                   };

               dsMeterReading = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, LocalDBProperties.GET_METER_READINGD_ETAILS, sqlParams);
           }
           catch (Exception sqlex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters - Service Order- Segment:" + so + "- " + sos.ToString() + System.Environment.NewLine + "companylist:" + company;                  
               }
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", sqlex.Message, sqlex.StackTrace);
               throw;
           }
           return dsMeterReading;
       }

       /// <summary>
       /// Update Meter Reading For Services Order
       /// </summary>
       /// <param name="objMR">Meter Reading Object</param>
       /// <param name="employee">Logged in Employee</param>
       /// <param name="applicationID">Appication ID</param>
       /// <param name="company">Company</param>
       /// <returns>Success if done else Error Message</returns>
       public string UpdateMeterReading(STDataContracts.MeterReading objMR, string company, string applicationID, string user)
       {
           string exceptionMessage = "";
           ServiceTechManager.UpdateMeterReading.ESTUpdateMeterDataService obj = new ServiceTechManager.UpdateMeterReading.ESTUpdateMeterDataService();
           ServiceTechManager.UpdateMeterReading.UpdateMeterDataRequestType objMeterDataRequestType = new ServiceTechManager.UpdateMeterReading.UpdateMeterDataRequestType();
           ServiceTechManager.UpdateMeterReading.UpdateMeterDataResponseType objUpdateMeterDataResponseType = new ServiceTechManager.UpdateMeterReading.UpdateMeterDataResponseType();
           ServiceTechManager.UpdateMeterReading.UpdateMeterDataRequestTypeESTUpdateMeterData objESTUpdateMeterData = new ServiceTechManager.UpdateMeterReading.UpdateMeterDataRequestTypeESTUpdateMeterData();
           // The service takes an array of data areas, but exactly one meter update is sent per
           // call.
           ServiceTechManager.UpdateMeterReading.UpdateMeterDataRequestTypeESTUpdateMeterData[] objMRDataArea = new ServiceTechManager.UpdateMeterReading.UpdateMeterDataRequestTypeESTUpdateMeterData[1];

           string logMessage = string.Empty;
           string methodName = className + ".UpdateMeterReading";
           
           try
           {
               ServiceTechManager.UpdateMeterReading.ActivationType activationType = new ServiceTechManager.UpdateMeterReading.ActivationType();
               
               // The company string must parse as an integer. If it does not, the FormatException
               // is caught below and becomes "GenericBDEError".
               activationType.company = Convert.ToInt32(company);
               activationType.companySpecified = true;
               obj.Activation = activationType;
               
               obj.Url = ApplicationParameters.Instance.AppConfigs.UpdateMeterReadingWS;
               obj.Timeout = Constants.BDETimeout;


               objESTUpdateMeterData.serviceOrder = objMR.ServiceOrderNo;
               objESTUpdateMeterData.segmentNumber = objMR.SegNo.ToString();
               // The application code falls back to "20" when the setting is absent.
               // Convert.ToInt32 throws on any value that is not numeric.
               objESTUpdateMeterData.applicationCode = Convert.ToInt32(ApplicationParameters.Instance.AppConfigs.ApplicationIdMeterReadingBDE != null ? ApplicationParameters.Instance.AppConfigs.ApplicationIdMeterReadingBDE : "20");     //Code for IxroTra
               objESTUpdateMeterData.applicationCodeSpecified = true;
               objESTUpdateMeterData.loginCode = user;
               // A meter sequence of 0 means that meter is not present. Meter 1 then leaves all
               // its reading fields unset, while meter 2 is sent with isMeter2Present = no.
               if (objMR.MeterSeq1 != 0)
               {
                   objESTUpdateMeterData.meter1RecentReading = Convert.ToDecimal(objMR.CurrentMeterReading1);
                   objESTUpdateMeterData.meter1Sequence = objMR.MeterSeq1.ToString();
                   if (objMR.IsReplace1)
                   {
                       objESTUpdateMeterData.isReplaceMeter1 = ServiceTechManager.UpdateMeterReading.tcyesno.yes;
                       objESTUpdateMeterData.isReplaceMeter1Specified = true;
                       // The last reading is sent only when the meter is being replaced; otherwise
                       // it is zero.
                       objESTUpdateMeterData.meter1LastReading = Convert.ToDecimal(objMR.MLastReading1);
                   }
                   else
                   {
                       objESTUpdateMeterData.isReplaceMeter1 = ServiceTechManager.UpdateMeterReading.tcyesno.no;
                       // With the Specified flag false, the XML serializer leaves out
                       // isReplaceMeter1, so the "no" value is never sent. Only a "yes" reaches
                       // the service.
                       objESTUpdateMeterData.isReplaceMeter1Specified = false;
                       objESTUpdateMeterData.meter1LastReading = 0.00M;
                   }
               }
               if (objMR.MeterSeq2 != 0)
               { 
                   objESTUpdateMeterData.meter2RecentReading = Convert.ToDecimal(objMR.CurrentMeterReading2);
                   objESTUpdateMeterData.meter2Sequence = objMR.MeterSeq2.ToString();
                   objESTUpdateMeterData.isMeter2Present = ServiceTechManager.UpdateMeterReading.tcyesno.yes;
                   objESTUpdateMeterData.isMeter2PresentSpecified = true;

                   if (objMR.IsReplace2)
                   {
                       objESTUpdateMeterData.isReplaceMeter2 = ServiceTechManager.UpdateMeterReading.tcyesno.yes;
                       objESTUpdateMeterData.isReplaceMeter2Specified = true;
                       objESTUpdateMeterData.meter2LastReading =Convert.ToDecimal(objMR.MLastReading2);
                   }
                   else
                   {
                       objESTUpdateMeterData.isReplaceMeter2 = ServiceTechManager.UpdateMeterReading.tcyesno.no;
                       objESTUpdateMeterData.isReplaceMeter2Specified = false;
                       objESTUpdateMeterData.meter2LastReading = 0.00M;
                   }
               }
               else{
                   objESTUpdateMeterData.isMeter2Present = ServiceTechManager.UpdateMeterReading.tcyesno.no;
                   objESTUpdateMeterData.isMeter2PresentSpecified = false;
               }       

               objMRDataArea[0] = objESTUpdateMeterData;
               objMeterDataRequestType.DataArea = objMRDataArea;

               objUpdateMeterDataResponseType = obj.UpdateMeterData(objMeterDataRequestType);

               if (objUpdateMeterDataResponseType.InformationArea != null)
               {
                   if (objUpdateMeterDataResponseType.InformationArea.Length > 0)
                   {
                       foreach (ServiceTechManager.UpdateMeterReading.InformationMessage informationMessage in objUpdateMeterDataResponseType.InformationArea)
                       {
                           if (informationMessage.messageType == ServiceTechManager.UpdateMeterReading.statusIndicator.ERROR)
                           {
                               exceptionMessage += informationMessage.messageText + System.Environment.NewLine;
                           }
                           if (informationMessage.MessageDetails != null && informationMessage.MessageDetails.Count() > 0)
                           {
                               foreach (ServiceTechManager.UpdateMeterReading.DetailMessage detailMessage in informationMessage.MessageDetails)
                               {
                                   if (detailMessage.messageType == ServiceTechManager.UpdateMeterReading.statusIndicator.ERROR)
                                   {
                                       exceptionMessage += detailMessage.messageText + System.Environment.NewLine;
                                   }
                               }
                           }
                       }

                       if (!exceptionMessage.Equals(String.Empty))
                       {
                           // Source "eXtend" tags business errors returned by the service. The
                           // catch block lets them pass as a message return value, while any other
                           // failure becomes "GenericBDEError".
                           throw (new Exception(exceptionMessage) { Source = "eXtend" });
                       }
                   }
               }

           }
           catch (Exception ex)
           {
               exceptionMessage = ex.Message;
               if (logMessage == string.Empty)
               {
                   logMessage = "Parameters - user:" + user + " ,application ID:" + applicationID + " ,Company:" + company;
               }
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, logMessage, "", ex.Message, ex.StackTrace);
               // Only errors tagged "eXtend" are returned as text. Every other failure is logged
               // and then rethrown as the generic key, and the original exception is not kept.
               if (ex.Source != "eXtend")
               {
                   throw new Exception("GenericBDEError");
               }
           }
           finally
           {
               // The proxy is disposed on every path, including the paths that throw.
               obj.Dispose();
           }
           // Returns "Success" when no error text was gathered. Otherwise it returns the gathered
           // error lines, each ending in a newline.
           return exceptionMessage = exceptionMessage == "" ? "Success" : exceptionMessage;
       }

        public STDataContracts.UnitDetails[] Searchdunit(string company, string SearchText, string NoofRecords, string DataLanguage)
       {
           STDataContracts.UnitDetails[] objUnitDetails = null;
           try
           {
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GETALL_UNIT_ML : LocalDBProperties.GETALL_UNIT);

               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_companyname,company),
                                       new SqlParameter( LocalDBProperties.Param_SearchText,SearchText),
                                       new SqlParameter( LocalDBProperties.Param_NoOfRecords,NoofRecords),
                                       new SqlParameter(LocalDBProperties.Param_DLCode ,DataLang)
                                      
                                   };

               DataSet dsUnitdetails = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);



               if (dsUnitdetails != null)
               {
                   if (dsUnitdetails.Tables.Count > 0)
                   {
                       if (dsUnitdetails.Tables[0].Rows.Count > 0)
                       {
                           // Returns null, not an empty array, when no table or no row comes back.
                           // The array is sized to exactly the row count.
                           objUnitDetails = new STDataContracts.UnitDetails[dsUnitdetails.Tables[0].Rows.Count];
                           int count = 0;
                           foreach (DataRow dr in dsUnitdetails.Tables[0].Rows)
                           {
                               objUnitDetails[count] = new STDataContracts.UnitDetails();
                               // Every column read by name must exist in the result. A missing
                               // column makes the indexer throw an ArgumentException, not an
                               // IndexOutOfRangeException, so it is rethrown by the general catch.
                               objUnitDetails[count].ModelCode = dr["ModelCode"].ToString();
                               objUnitDetails[count].Description = dr["Description"].ToString();
                               objUnitDetails[count].SerialNo = dr["SerialNo"].ToString();
                               objUnitDetails[count].UnitNo = dr["UnitNo"].ToString();
                               objUnitDetails[count].CustomerID = dr["CustomerID"].ToString();
                               objUnitDetails[count].CustomerName = dr["CustomerName"].ToString();
                               objUnitDetails[count].Manufacturer = dr["Manufacturer"].ToString();
                               objUnitDetails[count].ManufacturerCode = dr["ManufacturerCode"].ToString();
                               count++;
                           }
                       }
                   }
               }
           }
           catch (IndexOutOfRangeException IndexOutOfRangeExceptionEx)
           {
               string arguments = "Parameters - Company:" + company + System.Environment.NewLine +
                                               "searchText:" + SearchText + System.Environment.NewLine;
               // An index error that comes from the DataTableCollection indexer is turned into a
               // friendly database message. Index errors from anywhere else are rethrown
               // unchanged.
               if (IndexOutOfRangeExceptionEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
               {
                   throw new Exception("Error: Failed to fetch the data from the database");
               }
               else
                   throw;
           }
           catch (Exception ex)
           {
               string arguments = "Parameters - Company:" + company + System.Environment.NewLine +
                                                   "searchText:" + SearchText + System.Environment.NewLine;
               throw;
           }
           return objUnitDetails;
       }

       /// <summary>
       /// Returns Service Orders for the given equipment
       /// </summary>
       /// <param name="unitnumber"></param>
       /// <param name="pagestart"></param>
       /// <param name="rowcount"></param>
       /// <param name="sortby"></param>
       /// <param name="sortdirection"></param>
       /// <param name="customercode"></param>
       /// <param name="ordernumber"></param>
       /// <param name="orderdate"></param>
       /// <param name="status"></param>
       /// <param name="companylist"></param>
       /// <returns></returns>
       public pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersResponseType GetEquipmentServiceOrders(string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, List<string> companylist, string sysLang, string DataLang, string employeeNo)
       {
           string errorMessage = string.Empty;
           string methodName = className + ".GetEquipmentServiceOrders";
           pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersResponseType response = null;

           try
           {
               bool tracelog = SF.LoggingConstants.EnableLog && SF.LogUtility.GetEmpForTraceLog(employeeNo);
               if (tracelog)
               {
                   errorMessage = "Parameters -" + "Company: " + string.Join(",", companylist) + System.Environment.NewLine +
                       ", unitnumber: " + unitnumber + System.Environment.NewLine +
                                  ", pagestart: " + pagestart.ToString() + System.Environment.NewLine +
                                  ",rowcount:" + rowcount.ToString() + System.Environment.NewLine +
                                  ", sortby: " + sortby + System.Environment.NewLine +
                                  ", sortdirection: " + sortdirection + System.Environment.NewLine +
                                  ", customercode: " + customercode + System.Environment.NewLine +
                                  ", ordernumber: " + ordernumber + System.Environment.NewLine +
                                  ", orderdate: " + orderdate + System.Environment.NewLine +
                                  ", status: " + status + System.Environment.NewLine +
                                   ", sysLang: " + sysLang + System.Environment.NewLine +
                                 ", DataLang: " + DataLang;
                   SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_START, errorMessage, "", "", "");
               }
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.ESTOpenServiceOrdersService serviceOrder = new ServiceOrderHeaderService.ESTOpenServiceOrdersService();

               pribeVik.ServiceTechManager.ServiceOrderHeaderService.ActivationType ActivationType = new ServiceOrderHeaderService.ActivationType();
               // Convert.ToInt32 needs a numeric company code. An empty list throws
               // ArgumentOutOfRangeException, which is logged and rethrown as "GenericBDEError".
               ActivationType.company = Convert.ToInt32(companylist[0]);
               ActivationType.companySpecified = true;
               serviceOrder.Activation = ActivationType;


               serviceOrder.Url = ApplicationParameters.Instance.AppConfigs.ServiceOrderHistoryHeader;
               serviceOrder.Timeout = Constants.BDETimeout;
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestType request = new ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestType();
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestTypeControlArea controlArea = new ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestTypeControlArea();
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestTypeESTOpenServiceOrders[] dataArea = new ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestTypeESTOpenServiceOrders[1];
               controlArea.processingScope = ServiceOrderHeaderService.processingScope.request;
               // Each pass asks the next company (the activation company) and adds its orders and
               // total to those of the companies before it. An empty list throws before the first
               // call.
               for (int count = 0; count < companylist.Count; count++)
               {
                   ActivationType.company = Convert.ToInt32(companylist[count]);
                   dataArea[0] = new ServiceOrderHeaderService.GetAllOpenServiceOrdersRequestTypeESTOpenServiceOrders();
                   dataArea[0].UnitNumber = unitnumber;
                   dataArea[0].pageStart = pagestart;
                   dataArea[0].rowCount = rowcount;
                   dataArea[0].sortBy = sortby;
                   dataArea[0].sortDirection = sortdirection;
                   dataArea[0].businessPartner = customercode;
                   dataArea[0].orderNo = ordernumber;
                   dataArea[0].orderDate = orderdate;
                   dataArea[0].status = status;
                   dataArea[0].sysLanguage = sysLang;
                   dataArea[0].dataLanguage = DataLang;

                   request.ControlArea = controlArea;
                   request.DataArea = dataArea;

                   pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersResponseType answer = serviceOrder.GetAllOpenServiceOrders(request);
                   if (response == null || response.DataArea == null || response.DataArea.Length == 0)
                   {
                       response = answer;
                   }
                   else if (answer != null && answer.DataArea != null && answer.DataArea.Length > 0)
                   {
                       response.DataArea[0].ServiceOrder = Append(response.DataArea[0].ServiceOrder, answer.DataArea[0].ServiceOrder);
                       response.DataArea[0].totalRecords += answer.DataArea[0].totalRecords;
                   }
               }

           }
           catch (Exception ex)
           {
               if (errorMessage == string.Empty)
               {
                   errorMessage = "Parameters -" + "Company: " + string.Join(",", companylist) + System.Environment.NewLine +
                       ", unitnumber: " + unitnumber + System.Environment.NewLine +
                                  ", pagestart: " + pagestart.ToString() + System.Environment.NewLine +
                                  ",rowcount:" + rowcount.ToString() + System.Environment.NewLine +
                                  ", sortby: " + sortby + System.Environment.NewLine +
                                  ", sortdirection: " + sortdirection + System.Environment.NewLine +
                                  ", customercode: " + customercode + System.Environment.NewLine +
                                  ", ordernumber: " + ordernumber + System.Environment.NewLine +
                                  ", orderdate: " + orderdate + System.Environment.NewLine +
                                  ", status: " + status + System.Environment.NewLine +
                                    ", sysLang: " + sysLang + System.Environment.NewLine +
                                  ", DataLang: " + DataLang;
               }
               SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, errorMessage, "", ex.Message, ex.StackTrace);
               throw new Exception("GenericBDEError");
           }
           return response;
       }
       public ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseType GetServiceOrderLines(string ordernumber, double segmentNumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist, string sysLang, string dataLang)
       {
           ServiceOrderHistorySegmentService.ESTOrderLinesService serviceOrder = new pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService.ESTOrderLinesService();
           ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseType response = null;
           try
           {
               pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService.ActivationType ActivationType = new ServiceOrderHistorySegmentService.ActivationType();
               ActivationType.company = Convert.ToInt32(companylist[0]);
               ActivationType.companySpecified = true;
               serviceOrder.Activation = ActivationType;


               serviceOrder.Url = serviceOrder.Url = ApplicationParameters.Instance.AppConfigs.ServiceOrderHistoryOrderLines;
               serviceOrder.Timeout = Constants.BDETimeout;
               pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestType request = new ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestType();
               pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestTypeControlArea controlArea = new ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestTypeControlArea();
               pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestTypeESTOrderLines[] dataArea = new ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestTypeESTOrderLines[1];
               controlArea.processingScope = ServiceOrderHistorySegmentService.processingScope.request;
               // Each company in the list gets its own request, and its part, labor and other lines
               // are added to those of the companies before it.
               for (int count = 0; count < companylist.Count; count++)
               {
                   dataArea[0] = new ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesRequestTypeESTOrderLines();
                   dataArea[0].companyNumber = companylist[count];
                   dataArea[0].orderNumber = ordernumber;
                   // Convert.ToInt32 rounds to the nearest even number, so a segment value of 2.5
                   // becomes 2 and 3.5 becomes 4.
                   dataArea[0].segmentNumber = Convert.ToInt32(segmentNumber);
                   dataArea[0].pageStart = pagestart;
                   dataArea[0].pageStartSpecified = true;
                   dataArea[0].rowCount = rowcount;
                   dataArea[0].rowCountSpecified = true;
                   dataArea[0].sortBy = sortby;
                   dataArea[0].sortDirection = sortdirection;
                   dataArea[0].lineStatus = linestatus;
                   dataArea[0].model = model;
                   dataArea[0].serialNumber = serialnumber;
                   dataArea[0].sysLanguage = sysLang;
                   dataArea[0].dataLanguage = dataLang;

                   request.ControlArea = controlArea;
                   request.DataArea = dataArea;

                   ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseType answer = serviceOrder.FetchAllServiceOrderLines(request);
                   if (response == null || response.DataArea == null || response.DataArea.Length == 0 || response.DataArea[0].serviceOrderLine == null || response.DataArea[0].serviceOrderLine.Length == 0)
                   {
                       response = answer;
                   }
                   else if (answer != null && answer.DataArea != null && answer.DataArea.Length > 0 && answer.DataArea[0].serviceOrderLine != null && answer.DataArea[0].serviceOrderLine.Length > 0)
                   {
                       ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseTypeESTOrderLinesServiceOrderLine lines = response.DataArea[0].serviceOrderLine[0], more = answer.DataArea[0].serviceOrderLine[0];
                       lines.partsLine = Append(lines.partsLine, more.partsLine);
                       lines.laborLine = Append(lines.laborLine, more.laborLine);
                       lines.otherLine = Append(lines.otherLine, more.otherLine);
                   }
               }
           }
           catch (Exception ex)
           {
               string errorMessage = "Parameters - orderno:" + ordernumber + System.Environment.NewLine + "companylist:" + string.Join(",", companylist);
               throw;
           }
           return response;
       }

       /// <summary>
       /// The items of both arrays, those of first before those of more; null when both are null.
       /// </summary>
       private static T[] Append<T>(T[] first, T[] more)
       {
           return first == null ? more : more == null ? first : first.Concat(more).ToArray();
       }

       /// <summary>
       /// Flattens the service history response into four related tables: ServiceHstry, PartsHstry,
       /// LaborHstry and OthersHstry. They are linked only by the SONum and SegNum columns, with no
       /// DataRelation. Null or empty input gives four empty tables.
       /// </summary>
       private DataSet GenerateDSUsingSHRT(ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistory[] objRt)
       {          

           DataSet _objDSServiceHistory = new DataSet();

           int segNum;
           string soNum;

           //creating staging tables

           DataTable _objDTServiceHistorySummary = new DataTable("ServiceHstry");
           _objDTServiceHistorySummary.Columns.Add("SONum");
           _objDTServiceHistorySummary.Columns.Add("SegNum");
           _objDTServiceHistorySummary.Columns.Add("SerialNumber");
           _objDTServiceHistorySummary.Columns.Add("JobDescription");
           _objDTServiceHistorySummary.Columns.Add("UnitNum");
           _objDTServiceHistorySummary.Columns.Add("ModelNum");
           _objDTServiceHistorySummary.Columns.Add("ServCtr");
           _objDTServiceHistorySummary.Columns.Add("SegStat");
           _objDTServiceHistorySummary.Columns.Add("SegType");
           _objDTServiceHistorySummary.Columns.Add("SegStrtDt");
           _objDTServiceHistorySummary.Columns.Add("SegEndDt");
           _objDTServiceHistorySummary.Columns.Add("SegJobCode");
           _objDTServiceHistorySummary.Columns.Add("SegCompCls");
           _objDTServiceHistorySummary.Columns.Add("FltPartsFlg");
           _objDTServiceHistorySummary.Columns.Add("FltLaborFlg");
           _objDTServiceHistorySummary.Columns.Add("FltOthersFlg");
           _objDTServiceHistorySummary.Columns.Add("FltPartsAmnt");
           _objDTServiceHistorySummary.Columns.Add("PartSalAmnt");
           _objDTServiceHistorySummary.Columns.Add("FltLaborAmnt");
           _objDTServiceHistorySummary.Columns.Add("LabSalAmnt");
           _objDTServiceHistorySummary.Columns.Add("FltOthersAmnt");
           _objDTServiceHistorySummary.Columns.Add("OthSalAmnt");
           _objDTServiceHistorySummary.Columns.Add("InvStat");

           DataTable _objDTServiceHistoryParts = new DataTable("PartsHstry");
           _objDTServiceHistoryParts.Columns.Add("SONum");
           _objDTServiceHistoryParts.Columns.Add("SegNum");
           _objDTServiceHistoryParts.Columns.Add("Part");
           _objDTServiceHistoryParts.Columns.Add("PartDesc");
           _objDTServiceHistoryParts.Columns.Add("PartIssueReturn");
           _objDTServiceHistoryParts.Columns.Add("ActQty");
           _objDTServiceHistoryParts.Columns.Add("Whouse");
           _objDTServiceHistoryParts.Columns.Add("SPrice");
           _objDTServiceHistoryParts.Columns.Add("ActCPrice");


           DataTable _objDTServiceHistoryLabour = new DataTable("LaborHstry");
           _objDTServiceHistoryLabour.Columns.Add("SONum");
           _objDTServiceHistoryLabour.Columns.Add("SegNum");
           _objDTServiceHistoryLabour.Columns.Add("Task");
           _objDTServiceHistoryLabour.Columns.Add("ActTime");
           _objDTServiceHistoryLabour.Columns.Add("Emp");
           _objDTServiceHistoryLabour.Columns.Add("HLT");
           _objDTServiceHistoryLabour.Columns.Add("SRate");                

           DataTable _objDTServiceHistoryOthers = new DataTable("OthersHstry");
           _objDTServiceHistoryOthers.Columns.Add("SONum");
           _objDTServiceHistoryOthers.Columns.Add("SegNum");
           _objDTServiceHistoryOthers.Columns.Add("CostComp");
           _objDTServiceHistoryOthers.Columns.Add("Desc");
           _objDTServiceHistoryOthers.Columns.Add("ActQty");
           _objDTServiceHistoryOthers.Columns.Add("SPrice");
           _objDTServiceHistoryOthers.Columns.Add("SAmt");

           ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers objServiceRecord = null;
           if (objRt != null && objRt.Length > 0)
           {
               for (int i = 0; i < objRt.Length; i++)
                   {
                       // The null check in the loop condition lets history entries without unit
                       // numbers be skipped. Without it the Length access would throw.
                       for (int j = 0; objRt[i].serviceUnitNumbers != null && j < objRt[i].serviceUnitNumbers.Length; j++)
                       {
                           if (objRt[i].serviceUnitNumbers != null && objRt[i].serviceUnitNumbers.Length > 0)
                           {

                               objServiceRecord = objRt[i].serviceUnitNumbers[j];

                               // The segment number is converted to an int so that the parts,
                               // labour and other-cost rows carry the same key as their summary
                               // row.
                               segNum = Convert.ToInt32(objServiceRecord.serviceSegmentNumber);
                               soNum = objServiceRecord.serviceOrderNumber;

                               DataRow _objDRServiceSummary = _objDTServiceHistorySummary.NewRow();

                               _objDRServiceSummary["SONum"] = soNum;
                               _objDRServiceSummary["SegNum"] = segNum;
                               _objDRServiceSummary["SerialNumber"] = objServiceRecord.serviceModelSerialNumber;
                               _objDRServiceSummary["JobDescription"] = objServiceRecord.serviceJobDescription;
                               _objDRServiceSummary["UnitNum"] = objServiceRecord.serviceSingleUnitNo;
                               _objDRServiceSummary["ModelNum"] = objServiceRecord.serviceModelNumber;
                               _objDRServiceSummary["ServCtr"] = objServiceRecord.serviceCenter;
                               _objDRServiceSummary["SegStat"] = objServiceRecord.serviceOrderActivityStatus;
                               _objDRServiceSummary["SegType"] = objServiceRecord.serviceOrderSegementType;
                               // This keeps the first 10 characters and swaps "-" for "/", so
                               // "2020-05-01T08:00:00" becomes "2020/05/01". A value shorter than
                               // 10 characters or a null value throws.
                               _objDRServiceSummary["SegStrtDt"] = objServiceRecord.serviceOrderStartDate.Substring(0, 10).Replace("-", "/");
                               _objDRServiceSummary["SegEndDt"] = objServiceRecord.serviceOrderEndDate.Substring(0, 10).Replace("-", "/");
                               _objDRServiceSummary["SegJobCode"] = objServiceRecord.serviceJobGroup;
                               _objDRServiceSummary["SegCompCls"] = objServiceRecord.serviceOrderCompClass;
                               _objDRServiceSummary["FltPartsFlg"] = objServiceRecord.serviceFlatParts;
                               _objDRServiceSummary["FltLaborFlg"] = objServiceRecord.serviceFlatLabor;
                               _objDRServiceSummary["FltOthersFlg"] = objServiceRecord.serviceFlatOthers;
                               _objDRServiceSummary["FltPartsAmnt"] = objServiceRecord.servicePartFlatAmount;
                               _objDRServiceSummary["PartSalAmnt"] = objServiceRecord.servicePartFlatSalesAmount;
                               _objDRServiceSummary["FltLaborAmnt"] = objServiceRecord.serviceLaborFlatAmount;
                               _objDRServiceSummary["LabSalAmnt"] = objServiceRecord.serviceLaborFlatSalesAmount;
                               _objDRServiceSummary["FltOthersAmnt"] = objServiceRecord.serviceOtherFlatAmount;
                               _objDRServiceSummary["OthSalAmnt"] = objServiceRecord.serviceOtherFlatSalesAmount;
                               _objDRServiceSummary["InvStat"] = objServiceRecord.serviceInvoiceStatus;
                              
                               _objDTServiceHistorySummary.Rows.Add(_objDRServiceSummary);

                               ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts[] currentParts = objServiceRecord.serviceParts;
                               ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts partRecord = null;

                               // Each child table repeats the parent's SONum and SegNum so that
                               // its rows can be joined back to the summary row.
                               if (currentParts != null && currentParts.Length > 0)
                               {
                                   for (int x = 0; x < currentParts.Length; x++)
                                   {
                                       partRecord = currentParts[x];

                                       DataRow _objDRParts = _objDTServiceHistoryParts.NewRow();
                                       _objDRParts["SONum"] = soNum;
                                       _objDRParts["SegNum"] = segNum;
                                       _objDRParts["Part"] = partRecord.serviceItem;
                                       _objDRParts["PartDesc"] = partRecord.serviceItemDescription;
                                       _objDRParts["PartIssueReturn"] = partRecord.serviceItemReturnType;
                                       _objDRParts["ActQty"] = partRecord.serviceItemActualQty;                                      
                                       _objDRParts["Whouse"] = partRecord.serviceItemActualWarehouse;
                                       _objDRParts["SPrice"] = partRecord.serviceItemSalesPrice;
                                       _objDRParts["ActCPrice"] = partRecord.serviceItemActualCostPrice;                                         

                                       _objDTServiceHistoryParts.Rows.Add(_objDRParts);
                                   }
                               }

                               ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor[] currentLabor = objServiceRecord.serviceLabor;
                               ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor laborRecord = null;
                               if (currentLabor != null && currentLabor.Length > 0)
                               {
                                   for (int x = 0; x < currentLabor.Length; x++)
                                   {
                                       laborRecord = currentLabor[x];
                                       DataRow _objDRLabour = _objDTServiceHistoryLabour.NewRow();

                                       _objDRLabour["SONum"] = soNum;
                                       _objDRLabour["SegNum"] = segNum;
                                       _objDRLabour["Task"] = laborRecord.serviceLaborDescription;                                       
                                       _objDRLabour["ActTime"] = laborRecord.serviceLaborActualTime;
                                       _objDRLabour["Emp"] = laborRecord.serviceLaborActualEmp;
                                       _objDRLabour["HLT"] = laborRecord.serviceLaborType;
                                       _objDRLabour["SRate"] = laborRecord.serviceLaborSalesRate;                                     

                                       _objDTServiceHistoryLabour.Rows.Add(_objDRLabour);
                                   }
                               }

                               ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers[] currentOthers = objServiceRecord.serviceOthers;
                               ServiceHistory.GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers othersRecord = null;
                               if (currentOthers != null && currentOthers.Length > 0)
                               {
                                   for (int x = 0; x < currentOthers.Length; x++)
                                   {
                                       othersRecord = currentOthers[x];
                                       DataRow _objDROthers = _objDTServiceHistoryOthers.NewRow();

                                       _objDROthers["SONum"] = soNum;
                                       _objDROthers["SegNum"] = segNum;
                                       _objDROthers["CostComp"] = othersRecord.serviceComponent;
                                       _objDROthers["Desc"] = othersRecord.serviceOtherDescription;   
                                       _objDROthers["ActQty"] = othersRecord.serviceOtherActQty;                                   
                                       _objDROthers["SPrice"] = othersRecord.serviceOtherSalesPrice;
                                       _objDROthers["SAmt"] = othersRecord.serviceOtherSalesAmnt;
                                      
                                       _objDTServiceHistoryOthers.Rows.Add(_objDROthers);
                                   }
                               }
                           }                           

                       }
                   }




               }

           // The tables are added in this fixed order, so consumers that use indexes expect
           // summary, parts, labour and others at positions 0 to 3.
           _objDSServiceHistory.Tables.Add(_objDTServiceHistorySummary);
           _objDSServiceHistory.Tables.Add(_objDTServiceHistoryParts);
           _objDSServiceHistory.Tables.Add(_objDTServiceHistoryLabour);
           _objDSServiceHistory.Tables.Add(_objDTServiceHistoryOthers);
           return _objDSServiceHistory;
       }

       /// <summary>
       /// Get Equipment Service Order.
       /// </summary>
       /// <param name="unitnumber">UnitNumber</param>
       /// <param name="pagestart">Page Start</param>
       /// <param name="rowcount">Number of records per loading</param>
       /// <param name="ordernumber">Order Number</param>
       /// <param name="FromDate">Order From Date</param>
       /// <param name="ToDate">Order To Date</param>
       /// <returns>GetOpenServiceOrdersResponseType</returns>
       public pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersResponseType SearchEquipmentServiceOrders(string unitnumber, long pagestart, long rowcount, string ordernumber, string FromDate, string ToDate, string company, string sysLang, string DataLang, string employeeNo)
       {
           string errorMessage = string.Empty;
           string methodName = className + ".SearchEquipmentServiceOrders";
           pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersResponseType response = null;

           try
           {
               bool tracelog = SF.LoggingConstants.EnableLog && SF.LogUtility.GetEmpForTraceLog(employeeNo);
               if (tracelog)
               {
                   errorMessage = "Parameters -" + "Company: " + company + System.Environment.NewLine +
                       ", unitnumber: " + unitnumber + System.Environment.NewLine +
                                  ", pagestart: " + pagestart.ToString() + System.Environment.NewLine +
                                  ",rowcount:" + rowcount.ToString() + System.Environment.NewLine +
                                  ", ordernumber: " + ordernumber + System.Environment.NewLine +
                                  ", FromDate: " + FromDate + System.Environment.NewLine +
                                  ", ToDate: " + ToDate + System.Environment.NewLine +
                                   ", sysLang: " + sysLang + System.Environment.NewLine +
                                 ", DataLang: " + DataLang;
                   SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_START, errorMessage, "", "", "");
               }
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.ESTOpenServiceOrdersService serviceOrder = new ServiceOrderHeaderService.ESTOpenServiceOrdersService();

               pribeVik.ServiceTechManager.ServiceOrderHeaderService.ActivationType ActivationType = new ServiceOrderHeaderService.ActivationType();
               ActivationType.company = Convert.ToInt32(company);
               ActivationType.companySpecified = true;
               serviceOrder.Activation = ActivationType;

               serviceOrder.Url = ApplicationParameters.Instance.AppConfigs.ServiceOrderHistoryHeader;

               pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersRequestType request = new ServiceOrderHeaderService.GetOpenServiceOrdersRequestType();
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersRequestTypeControlArea controlArea = new ServiceOrderHeaderService.GetOpenServiceOrdersRequestTypeControlArea();
               pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersRequestTypeESTOpenServiceOrders[] dataArea = new ServiceOrderHeaderService.GetOpenServiceOrdersRequestTypeESTOpenServiceOrders[1];
               controlArea.processingScope = ServiceOrderHeaderService.processingScope.request;

               // This braced block is just a scope; unlike GetEquipmentServiceOrders there is a
               // single request for the one company.
               serviceOrder.Timeout = Constants.BDETimeout;
               {
                   dataArea[0] = new ServiceOrderHeaderService.GetOpenServiceOrdersRequestTypeESTOpenServiceOrders();
                   dataArea[0].UnitNumber = unitnumber;
                   dataArea[0].pageStart = pagestart;
                   dataArea[0].rowCount = rowcount;
                   dataArea[0].orderNo = ordernumber;
                   // Trim throws on a null date, and the catch turns that into "GenericBDEError".
                   // Callers must pass empty strings rather than null.
                   dataArea[0].fromDate = FromDate.Trim();
                   dataArea[0].toDate = ToDate.Trim();
                   // RetOpenServOrder itself is not set here, so its default value is what gets
                   // sent, now marked as specified.
                   dataArea[0].RetOpenServOrderSpecified=true;
                   dataArea[0].sysLanguage = sysLang;
                   dataArea[0].dataLanguage = DataLang;

                   request.ControlArea = controlArea;
                   request.DataArea = dataArea;

                   response = serviceOrder.GetOpenServiceOrders(request);
               }

           }
           catch (Exception ex)
           {
               if (errorMessage == string.Empty)
               {
                   errorMessage = "Parameters -" + "Company: " + company + System.Environment.NewLine +
                       ", unitnumber: " + unitnumber + System.Environment.NewLine +
                                  ", pagestart: " + pagestart.ToString() + System.Environment.NewLine +
                                  ",rowcount:" + rowcount.ToString() + System.Environment.NewLine +
                                  ", ordernumber: " + ordernumber + System.Environment.NewLine +
                                  ", FromDate: " + FromDate + System.Environment.NewLine +
                                   ", ToDate: " + ToDate + System.Environment.NewLine +
                                    ", sysLang: " + sysLang + System.Environment.NewLine +
                                  ", DataLang: " + DataLang;
               }
               SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, errorMessage, "", ex.Message, ex.StackTrace);
               throw new Exception("GenericBDEError");
           }
           return response;
       }

       /// <summary>
       /// Search Equipment
       /// </summary>
       /// <param name="searchText"></param>
       /// <returns></returns>
       public STDataContracts.EquipmentInfo[] SearchEquipments(string company, string searchText, string customer, string user, int isLookup, int pageSize, int index, int isAddEquipment, string DataLanguage)
       {
           STDataContracts.EquipmentInfo[] equipmentInfos = null;
           const string methodName = "EquipmentDAL.SearchEquipments";
           int totalCount = 0;
           string arguments = string.Empty;

           try
           {
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_CUSTOMER_EQUIPMENTS_ML : LocalDBProperties.GET_CUSTOMER_EQUIPMENTS); 

               SqlParameter[] sqlParams ={               
                                       new SqlParameter(LocalDBProperties.Param_Company, company),                                       
                                       new SqlParameter(LocalDBProperties.Param_CustomerCode, customer),
                                       new SqlParameter(LocalDBProperties.Param_SearchText, searchText),
                                       new SqlParameter(LocalDBProperties.Param_IsLookup,isLookup),
                                       new SqlParameter(LocalDBProperties.Param_IsAddEquipment,isAddEquipment),
                                       new SqlParameter(LocalDBProperties.Param_DLCode, DataLang)
                                   };

               DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);
               DataTable dtPaginatedItems = null;
               if (ds != null && ds.Tables.Count > 0)
               {
                   // TotalCount on each item is the full row count before paging, so a client can
                   // work out the number of pages from any single item.
                   totalCount = ds.Tables[0].Rows.Count;
                   int rowStart = 0;
                   if (totalCount > 0 && index > 0)
                       rowStart = pageSize * index;

                   // When the start row lies past the end, the whole unpaged table is returned
                   // rather than an empty page, so a caller asking beyond the last page gets every
                   // row again.
                   if (rowStart < totalCount)
                       dtPaginatedItems = ds.Tables[0].AsEnumerable().Select(x => x).Skip(rowStart).Take(pageSize).CopyToDataTable();
                   else dtPaginatedItems = ds.Tables[0];

                   equipmentInfos = (from row in dtPaginatedItems.AsEnumerable()
                                     select new STDataContracts.EquipmentInfo
                                     {
                                         Description = row["Description"].ToString(),
                                         EquipmentType = row["EquipmentType"].ToString(),
                                         Manufacturer = row["Manufacturer"].ToString(),
                                         ModelCode = row["ModelCode"].ToString(),
                                         ModelDescription = row["ModelDescription"].ToString(),
                                         ProductCategory = row["ProductCategory"].ToString(),
                                         SerialNo = row["SerialNo"].ToString(),
                                         UnitNumber = row["UnitNo"].ToString(),
                                         PhysicalStatus = row["PhysicalStatus"].ToString(),
                                         OwnershipStatus = row["OwnershipStatus"].ToString(),
                                         Customer = row["Customer"].ToString(),
                                         CustomerName = row["CustomerName"].ToString(),
                                         LineOfBusiness = row["LineOfBusinessDesc"].ToString(),
                                         LineOfBusinessCode = row["LineOfBusinessCode"].ToString(),
                                         CustomerUnitNo = row["CustomerUnit"].ToString(),
                                         RentalCustomerCode = Convert.ToString(row["RentalCustomerCode"]),
                                         RentalCustomerName = Convert.ToString(row["RentalCustomerName"]),
                                         TotalCount = totalCount
                                     }).ToArray();
               }
           }
           catch (Exception ex)
           {
               arguments = "Parameters - Company:" + company + " ,searchText:" + searchText + " ,customer:" + customer + " ,user:" + user + " ,isLookup:" + isLookup + " ,pageSize:" + pageSize + " ,index:" + index + " ,isAddEquipment:" + isAddEquipment + " ,DataLanguage:" + DataLanguage;
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", ex.Message, ex.StackTrace);
               throw;
           }
           return equipmentInfos;
       }


       /// <summary>
       /// Equipment Add
       /// </summary>
       /// <param name="EmployeeNo"></param>
       /// <param name="equipmentInfo"></param>
       /// <returns></returns>
       public STDataContracts.EquipmentInfo AddEquipment(string EmployeeNo, pribeVik.ServiceTechManager.DataContracts.EquipmentInfo equipmentInfo, string DataLanguage, string CultureID)
       {
           string exceptionMessage = "";
           // This string is built before the try block, so a null equipmentInfo throws here,
           // outside the exception mapping below.
           string arguments = "Parameters - " + Environment.NewLine + "Customer:" + equipmentInfo.Customer + Environment.NewLine +
               "UnitNumber:" + equipmentInfo.UnitNumber + Environment.NewLine + "ModelCode:" + equipmentInfo.ModelCode + Environment.NewLine +
               "Manufacturer:" + equipmentInfo.Manufacturer + Environment.NewLine + "SerialNo:" + equipmentInfo.SerialNo + Environment.NewLine +
               "LineOfBusiness:" + equipmentInfo.LineOfBusinessCode;
           QuickAddEquipmentService.QuickAddEquipmentService quickAddEquipmentService = new QuickAddEquipmentService.QuickAddEquipmentService();
           quickAddEquipmentService.Url = ApplicationParameters.Instance.AppConfigs.QuickAddEquipment;
           STDataContracts.EquipmentInfo equipmentInfoReturn = null;
           try
           {
               QuickAddEquipmentService.ActivationType ActivationType = new QuickAddEquipmentService.ActivationType();
               ActivationType.company = Convert.ToInt32(equipmentInfo.Company);
               ActivationType.companySpecified = true;
               quickAddEquipmentService.Activation = ActivationType;

               QuickAddEquipmentService.quickAddEquipmentResponseType quickAddEquipmentResponseType = new QuickAddEquipmentService.quickAddEquipmentResponseType();
               QuickAddEquipmentService.quickAddEquipmentResponseTypeQuickAddEquipment[] responseDataArea = new QuickAddEquipmentService.quickAddEquipmentResponseTypeQuickAddEquipment[1];
               QuickAddEquipmentService.quickAddEquipmentRequestType quickAddEquipmentRequestType = new QuickAddEquipmentService.quickAddEquipmentRequestType();
               QuickAddEquipmentService.quickAddEquipmentRequestTypeQuickAddEquipment[] requestDataArea = new QuickAddEquipmentService.quickAddEquipmentRequestTypeQuickAddEquipment[1];


               var languageCode = SettingsClass.GetERPCultureID();
               // Maps the caller's CultureID to the ERP language code through the culture table.
               // If no row matches, FirstOrDefault yields null and the ToString call further down
               // throws.
               var sysLang = languageCode.Tables[0].AsEnumerable().Where(a => a.Field<int>(("CultureID")).ToString() == CultureID).Select(a => a.Field<object>("ERPCultureID").ToString());
               string ERPDataLang = "";
               if (!String.IsNullOrEmpty(DataLanguage))
               {
                   ERPDataLang = DataLanguage;
               }
               else
               {
                   ERPDataLang = "en_US";
               }
               // The data language is found by matching the ERPDataLang column, and "en_US" is
               // used when none is given. It takes the same ERPCultureID column as the system
               // language.
               var dataLang = languageCode.Tables[0].AsEnumerable().Where(a => a.Field<String>(("ERPDataLang")).ToString() == ERPDataLang).Select(a => a.Field<object>("ERPCultureID").ToString());



               requestDataArea[0] = new QuickAddEquipmentService.quickAddEquipmentRequestTypeQuickAddEquipment();
               requestDataArea[0].customer = equipmentInfo.Customer;
               requestDataArea[0].model = equipmentInfo.ModelCode;
               requestDataArea[0].serialNo = equipmentInfo.SerialNo;
               requestDataArea[0].custMachine = equipmentInfo.CustomerMachine;
               requestDataArea[0].lineOfBusiness = equipmentInfo.LineOfBusinessCode;
               // The request source is fixed at "20", the same value UpdateMeterReading uses when
               // the application code setting is missing.
               requestDataArea[0].source = "20";
               requestDataArea[0].user = EmployeeNo;
               requestDataArea[0].sysLanguage = sysLang.FirstOrDefault().ToString();
               requestDataArea[0].dataLanguage = dataLang.FirstOrDefault().ToString();
               quickAddEquipmentRequestType.DataArea = requestDataArea;
               quickAddEquipmentResponseType = quickAddEquipmentService.quickAddEquipment(quickAddEquipmentRequestType);
               // Error messages in InformationArea throw; other messages are passed over and the
               // DataArea is read next.
               if (quickAddEquipmentResponseType.InformationArea != null && quickAddEquipmentResponseType.InformationArea.Length > 0)
               {
                   foreach (QuickAddEquipmentService.InformationMessage informationMessage in quickAddEquipmentResponseType.InformationArea)
                   {
                       if (informationMessage.messageType == QuickAddEquipmentService.statusIndicator.ERROR)
                       {
                           exceptionMessage += informationMessage.messageText + Environment.NewLine;
                       }
                       // This check runs inside the loop, so the throw happens at the first error
                       // message found. Error texts that come later in InformationArea are not
                       // gathered.
                       if (!exceptionMessage.Equals(String.Empty))
                       {
                           throw (new Exception(exceptionMessage) { Source = "eXtend" });
                       }
                   }
               }
               if (quickAddEquipmentResponseType != null && quickAddEquipmentResponseType.DataArea.Length > 0)
               {
                   equipmentInfoReturn = new STDataContracts.EquipmentInfo();
                   responseDataArea[0] = new QuickAddEquipmentService.quickAddEquipmentResponseTypeQuickAddEquipment();
                   responseDataArea = quickAddEquipmentResponseType.DataArea;
                   // The search text is four fields joined by "|", each "%%" except the unit
                   // field, giving "%%|U123|%%|%%" for unit U123.
                   string searchText = "%%" + "|" + responseDataArea[0].equipDetails[0].unit + "|" + "%%" + "|" + "%%";
                   // The new unit is read back through SearchEquipments with the returned unit
                   // number as the second pipe-separated field and "%%" in the others. It asks for
                   // page 0 of size 10 and takes element 0, so an empty search result makes this
                   // line throw.
                   equipmentInfoReturn = (SearchEquipments(equipmentInfo.Company, searchText, equipmentInfo.Customer, EmployeeNo, 1, 10, 0, 0, DataLanguage))[0];

               }
               else
               {

                   throw new Exception("AddEquipmentFailed^Add Equipment Failed");
               }
           }
           catch (Exception ex)
           {
               // Exceptions are turned into message keys the caller recognises.
               // "AddEquipmentFailed^..." carries a key before the "^" and display text after it.
               // An exception whose Source is "eXtend" is logged and its text is passed on after
               // a "|".
               if (ex.Message.ToLower().Contains("createmanagedconnection"))
               {
                   throw new Exception("GenericBDEError");
               }
               // SOAP faults from the ASMX proxy report Source "System.Web.Services"; their text
               // is kept after a "|" so it can be shown to the user.
               if (ex.Source == "System.Web.Services")
               {
                   throw new Exception("AddEquipmentFailed^Add Equipment Failed|" + ex.Message);
               }
               if (ex.Source != "eXtend")
               {
                   throw new Exception("GenericBDEError");
               }
               SF.LogUtility.AddLogDetails(EmployeeNo, className + ".AddEquipment", SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", ex.Message, ex.StackTrace);
               throw new Exception("AddEquipmentFailed^Add Equipment Failed|" + ex.Message);
           }
           finally
           {
               // The proxy is disposed even after an early throw. It is created before the try, so
               // a failure there would skip this cleanup.
               quickAddEquipmentService.Dispose();
           }

           return equipmentInfoReturn;
       }

       /// <summary>
       /// GetModelsForAutoSuggest
       /// </summary>
       /// <param name="employeeNo">Logged in employee</param>
       /// <param name="companyName">Company</param>
       /// <param name="strSearchText">Search Text</param>
       /// <param name="noOfRecords">no of records</param>
       /// <returns></returns>
       public DataSet GetModelsForAutoSuggest(string employeeNo, string companyName, string strSearchText, int noOfRecords, string DataLanguage)
       {            
           string methodName = className + ".GetModelsForAutoSuggest";
           string arguments = string.Empty;
           DataSet dsModelAutoSuggest = null;
           try
           {
               bool tracelog = SF.LoggingConstants.EnableLog && SF.LogUtility.GetEmpForTraceLog(employeeNo);
               if (tracelog)
               {
                   // strSearchText.ToString throws on null. On the error path, that exception
                   // inside the catch block would replace the original exception.
                   arguments = "Parameters -" + "strSearchText:" + strSearchText.ToString() + System.Environment.NewLine + "noOfRecords:" + noOfRecords.ToString() + System.Environment.NewLine + "companyName:" + companyName + ",employeeNo:" + employeeNo;
                   SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_START, arguments, "", "", "");
               }

               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               // The multi-language query is used for any data language other than "en_US", the
               // default.
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_MODELS_FOR_AUTOSUGGEST_ML : LocalDBProperties.GET_MODELS_FOR_AUTOSUGGEST); 


               SqlParameter[] sqlParams ={               
                                       new SqlParameter( LocalDBProperties.Param_CompanyName,companyName),
                                       new SqlParameter( LocalDBProperties.Param_SearchText,strSearchText),
                                        new SqlParameter( LocalDBProperties.Param_NoOfRecords,noOfRecords),
                                       new SqlParameter(LocalDBProperties.Param_DLCode ,DataLang)
                                   };
               dsModelAutoSuggest = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,sql, sqlParams);

               if (tracelog)
               {
                   SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_END, "", "", "", "");
               }
           }
           catch (Exception ex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters -" + "strSearchText:" + strSearchText.ToString() + System.Environment.NewLine + "noOfRecords:" + noOfRecords.ToString() + System.Environment.NewLine + "companyName:" + companyName + ",employeeNo:" + employeeNo;
               }
               SF.LogUtility.AddLogDetails(employeeNo, methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", ex.Message, ex.StackTrace);
               throw;
           }
           return dsModelAutoSuggest;
       }

       /// <summary>
       /// Search Equipment
       /// </summary>
       /// <param name="searchText"></param>
       /// <returns></returns>
       public STDataContracts.EquipmentInfo[] GetEquipments(string company, string searchText, string customer, int NoOfRecords, string unitNo, string serialNo, string custMachineCode, int pageIndex, int pageSize, string ConfigurationCode, string DataLanguage)
       {
           STDataContracts.EquipmentInfo[] equipmentInfos = null;
           int totalCount = 0;
           string arguments = string.Empty;
           string methodName = className + ".GetEquipments";

           try
           {
               string DataLang = (string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage);
               string sql = (DataLang != "en_US" ? LocalDBProperties.GET_EQUIPMENTS_ML : LocalDBProperties.GET_EQUIPMENTS); 

               SqlParameter[] sqlParams ={               
                                       new SqlParameter(LocalDBProperties.Param_Company, company),
                                       new SqlParameter(LocalDBProperties.Param_CustomerCode, customer),
                                       new SqlParameter(LocalDBProperties.Param_SearchText, searchText),
                                       new SqlParameter(LocalDBProperties.Param_NoOfRecords, NoOfRecords),
                                       new SqlParameter(LocalDBProperties.Param_UnitNo, unitNo),
                                       new SqlParameter(LocalDBProperties.Param_SerialNo, serialNo),
                                       new SqlParameter(LocalDBProperties.Param_CustomerMachineCode, custMachineCode),
                                       new SqlParameter(LocalDBProperties.Param_PageIndex, pageIndex),
                                       new SqlParameter(LocalDBProperties.Param_PageSize, pageSize),
                                       new SqlParameter(LocalDBProperties.Param_ConfigurationCode, ConfigurationCode),
                                        new SqlParameter(LocalDBProperties.Param_DLCode, DataLang)
                                   };

               DataSet ds = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString, sql, sqlParams);

               if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
               {
                   // The rows are copied into a new DataTable before being projected.
                   // CopyToDataTable throws on an empty sequence, which the row-count check above
                   // prevents.
                   equipmentInfos = (from row in ds.Tables[0].AsEnumerable().CopyToDataTable().AsEnumerable()
                                     select new STDataContracts.EquipmentInfo
                                     {
                                         UnitNumber = row["UnitNo"].ToString(),
                                         ModelCode = row["ModelCode"].ToString(),
                                         ModelDescription = row["ModelDescription"].ToString(),
                                         Model = row["ModelDescription"].ToString() + "(" +
                                                 row["ModelCode"].ToString() + ")",
                                         SerialNo = row["SerialNo"].ToString(),
                                         EquipmentType = row["EquipmentType"].ToString(),
                                         Manufacturer = row["Manufacturer"].ToString(),
                                         PhysicalStatus = row["PhysicalStatus"].ToString(),
                                         CustomerMachine = row["CustMachNo"].ToString()
                                     }).ToArray();

                   // Table 1 holds the total record count for server-side paging. Indexing
                   // Tables[1] throws IndexOutOfRangeException when the query returns only one
                   // table.
                   if (ds.Tables[1] != null && ds.Tables[1].Rows != null && ds.Tables[1].Rows.Count > 0)
                   {
                       totalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["RecordCount"].ToString());

                       // The ForEach runs on a list copy, but the items are reference objects, so
                       // setting TotalCount changes the elements of the returned array.
                       equipmentInfos.ToList().ForEach(x =>
                       {
                           x.TotalCount = totalCount;
                       });
                   }
               }
           }
           catch (Exception ex)
           {
               if (arguments == string.Empty)
               {
                   arguments = "Parameters - Company:" + company + " ,searchText:" + searchText + " ,customer:" + customer + " ,NoOfRecords:" + NoOfRecords + " ,unitNo:" + unitNo + " ,serialNo:" + serialNo + " ,custMachineCode:" + custMachineCode + " ,pageIndex:" + pageIndex + " ,pageSize:" + pageSize + " ,ConfigurationCode:" + ConfigurationCode + " ,DataLanguage:" + DataLanguage;
               }
               SF.LogUtility.AddLogDetails("employee", methodName, SF.LoggingConstants.MSG_METHOD_EXCEPTION, arguments, "", ex.Message, ex.StackTrace);
               throw;
           }
           return equipmentInfos;
       }
   }
    #endregion

}
