/*
 * Wraps the parts, inventory and van-warehouse operations of the service order workflow around
 * calls to ServiceManagerDAL.PartDAL. The DataSet rows it returns become DataContracts arrays or
 * lists, while its string and key-value results are passed straight through. Most methods follow
 * one shape: decide once whether per-employee trace logging is on, write a start entry, call the
 * DAL, map the rows of its first table, then write an end entry. Exceptions caught inside a
 * method's try are logged with the parameter text and then either rethrown or replaced by a new
 * Exception with a fixed message. No state is shared between calls except the class-name prefix
 * used in log entries, and each call makes its own PartDAL instance or uses its static method, so
 * calls need no set order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using pribeVik.Logging;

namespace pribeVik.ServiceTechManager.ServiceManager
{
    /// <summary>
    /// Holds both static and instance methods, but the instance methods read no instance state. The
    /// only thing they share is the static className, which prefixes each method name passed to
    /// LogUtility, giving names such as PartManager.AddPart. Callers need an instance only to reach
    /// GetPriceOfPart, AddPart, DeletePart, UpdatePartQuantity, ReturnParts, CreatePartReceipt and
    /// the van warehouse and van technician methods.
    /// </summary>
    public class PartManager
    {
        #region Constants
        /// <summary>
        /// Holds class name
        /// </summary>
        static string className = "PartManager";
        #endregion
        /// <summary>
        /// Get parts for auto suggestion
        /// </summary>
        /// <param name="strSearchText"></param>
        /// <param name="noOfRecords"></param>
        /// <param name="companyName"></param>
        /// <param name="serviceCenter"></param>
        /// <param name="searchDesc"></param>
        /// <param name="searchSeparate"></param>
        /// <returns>DataContracts.Part[]</returns>
        public static DataContracts.Part[] GetPartsForAutoSuggest(string strSearchText, int noOfRecords, string companyName, string serviceCenter, string searchDesc, string searchSeparate, string employeeNo, string DataLanguage)
        {
            // Returns one Part per row of the DAL's first table, in DAL order. When the DataSet is
            // null, has no tables or has an empty first table it returns null rather than an empty
            // array, so callers must test for null. All eight arguments reach the DAL unchanged;
            // this method applies none of the filter arguments itself.
            string MethodName = className + ".GetPartsForAutoSuggest";
            // Stays empty unless tracing is on for this employee, so the catch blocks test it to
            // decide whether they must build the parameter text themselves before logging.
            string debugString = string.Empty;
            DataContracts.Part[] parts = null;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                // The ternary above asks LogUtility.GetEmpForTraceLog only when the global
                // LoggingConstants.EnableLog switch is on. With logging off, no per-employee
                // lookup happens and no start or end entries are written.
                if (LogEnabledforUser)
                {
                    // Joins the values with CRLF and commas; serviceCenter, employeeNo and
                    // DataLanguage go to the DAL but are not written into this text.
                    debugString = "Parameters -strSearchText:" + strSearchText.ToString() + "\r\n" + "noOfRecords:" + noOfRecords.ToString() + "\r\n" + "companyName:" + companyName + ",searchDesc:" + searchDesc + ",searchSeparate:" + searchSeparate;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                ServiceManagerDAL.PartDAL ServiceTicketPartDAL = new ServiceManagerDAL.PartDAL();
                // The DAL builds and runs the lookup; this layer only maps the DataSet it gets
                // back.
                System.Data.DataSet PartDataSet = ServiceTicketPartDAL.GetPartsForAutoSuggest(strSearchText, noOfRecords, companyName, serviceCenter, searchDesc, searchSeparate, employeeNo, DataLanguage);
                // The three checks short-circuit from left to right, so a null DataSet, a DataSet
                // with no tables or an empty first table each leave parts as null without touching
                // Tables[0].
                if (PartDataSet != null && PartDataSet.Tables.Count > 0 && PartDataSet.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count and filled through counter, so each slot
                    // gets exactly one Part; for example, 3 rows fill slots 0, 1 and 2 and leave
                    // counter at 3.
                    parts = new DataContracts.Part[PartDataSet.Tables[0].Rows.Count];
                    int counter = 0;
                    foreach (System.Data.DataRow part in PartDataSet.Tables[0].Rows)
                    {
                        parts[counter] = new DataContracts.Part();
                        // Indexing by column name needs PartCode, PartDescription, Warehouse and
                        // Unit columns in the first table. DBNull values become empty strings
                        // through ToString(), and a column name absent from the table throws an
                        // ArgumentException, which the general catch handles. PartDescription maps
                        // to Description and Warehouse maps to SCWarehouse.
                        parts[counter].PartCode = part["PartCode"].ToString();
                        parts[counter].Description = part["PartDescription"].ToString();
                        parts[counter].SCWarehouse = part["Warehouse"].ToString();
                        parts[counter].Unit = part["Unit"].ToString();
                        counter++;
                    }
                }
                // The end entry is written only when mapping finished; an exception skips it and
                // goes to one of the catches.
                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                // Exception logging does not depend on the trace switch. When tracing was off,
                // debugString is still empty, so the same parameter text is built here before the
                // entry is written with the message and stack trace.
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -strSearchText:" + strSearchText.ToString() + "\r\n" + "noOfRecords:" + noOfRecords.ToString() + "\r\n" + "companyName:" + companyName + ",searchDesc:" + searchDesc + ",searchSeparate:" + searchSeparate;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // An IndexOutOfRangeException whose stack trace passes through the
                // DataTableCollection indexer came from asking for a table index the DataSet does
                // not have. It is replaced by a plain Exception with a fixed message, and the
                // original is kept only in the log entry just written.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    // Any other IndexOutOfRangeException is rethrown with a bare throw, which
                    // keeps its original stack trace.
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                // Every other failure, including one thrown inside the DAL, is logged the same way
                // and rethrown unchanged.
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -strSearchText:" + strSearchText.ToString() + "\r\n" + "noOfRecords:" + noOfRecords.ToString() + "\r\n" + "companyName:" + companyName + ",searchDesc:" + searchDesc + ",searchSeparate:" + searchSeparate;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }
            // Reached only when no exception escaped; the value is either the filled array or
            // null.
            return parts;
        }

        /// <summary>
        /// Follows the same flow and the same four-column row mapping as GetPartsForAutoSuggest,
        /// but the DAL gets no record count or search options. Returns one Part per row of the
        /// first table, or null when the DataSet is null, has no tables or has an empty first
        /// table.
        /// </summary>
        public static DataContracts.Part[] GetReplacementParts(string strSearchText, string companyName, string serviceCenter, string employeeNo, string DataLanguage)
        {
            string MethodName = className + ".GetReplacementParts";
            string debugString = string.Empty;
            DataContracts.Part[] parts = null;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    // Only strSearchText and companyName are traced; serviceCenter, employeeNo and
                    // DataLanguage reach the DAL without being logged.
                    debugString = "Parameters - strSearchText:" + strSearchText.ToString() + "\r\n" + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                ServiceManagerDAL.PartDAL ServiceTicketPartDAL = new ServiceManagerDAL.PartDAL();
                // The first table must carry the PartCode, PartDescription, Warehouse and Unit
                // columns read below, the same columns GetPartsForAutoSuggest reads.
                System.Data.DataSet PartDataSet = ServiceTicketPartDAL.GetReplacementParts(strSearchText, companyName, serviceCenter, employeeNo, DataLanguage);
                if (PartDataSet != null && PartDataSet.Tables.Count > 0 && PartDataSet.Tables[0].Rows.Count > 0)
                {
                    // Sized to the row count, so counter ends equal to it after the loop.
                    parts = new DataContracts.Part[PartDataSet.Tables[0].Rows.Count];
                    int counter = 0;
                    foreach (System.Data.DataRow part in PartDataSet.Tables[0].Rows)
                    {
                        parts[counter] = new DataContracts.Part();
                        parts[counter].PartCode = part["PartCode"].ToString();
                        parts[counter].Description = part["PartDescription"].ToString();
                        parts[counter].SCWarehouse = part["Warehouse"].ToString();
                        parts[counter].Unit = part["Unit"].ToString();
                        counter++;
                    }
                }
                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - strSearchText:" + strSearchText.ToString() + "\r\n" + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // As in GetPartsForAutoSuggest, an absent table becomes the fixed-message
                // Exception, while other index errors are rethrown with their stack kept.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - strSearchText:" + strSearchText.ToString() + "\r\n" + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }
            // Null when the DAL gave no rows.
            return parts;
        }

        /// <summary>
        /// Get All warehouse by company
        /// </summary>
        /// <param name="companyName"></param>
        /// <returns>DataContracts.InventoryByWarehouse[]</returns>
        public static DataContracts.InventoryByWarehouse[] GetAllWarehouse(string companyName, string EmployeeNum, string dataLanguage)
        {
            // Lists the warehouses the DAL returns for a company as InventoryByWarehouse items.
            // Only WarehouseCode and WarehouseDescription are set; the part and quantity members
            // are not assigned here. Returns null when the DataSet is null, has no tables or has
            // an empty first table.
            string MethodName = className + ".GetAllWarehouse";
            string debugString = string.Empty;
            DataContracts.InventoryByWarehouse[] arrWarehouse = null;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(EmployeeNum) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters -companyName: " + companyName + "\r\n" +
                           "EmployeeNo" + EmployeeNum;
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // EmployeeNum is both the trace key and a DAL argument, so it also reaches the
                // query along with companyName and dataLanguage.
                System.Data.DataSet dsWarehouse = PartDAL.GetAllWarehouse(companyName, EmployeeNum, dataLanguage);
                if (dsWarehouse != null && dsWarehouse.Tables.Count > 0 && dsWarehouse.Tables[0].Rows.Count > 0)
                {
                    arrWarehouse = new DataContracts.InventoryByWarehouse[dsWarehouse.Tables[0].Rows.Count];
                    int counter = 0;
                    // Rows are copied in DAL order; nothing is sorted or filtered here.
                    foreach (System.Data.DataRow warehouse in dsWarehouse.Tables[0].Rows)
                    {
                        arrWarehouse[counter] = new DataContracts.InventoryByWarehouse();
                        arrWarehouse[counter].WarehouseCode = warehouse["WarehouseCode"].ToString();
                        arrWarehouse[counter].WarehouseDescription = warehouse["WarehouseDescription"].ToString();

                        counter++;
                    }
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -companyName: " + companyName + "\r\n" +
                           "EmployeeNo" + EmployeeNum;
                }
                // Logged whatever the trace switch says, with the text built in the start entry or
                // just above.
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // The same rule as the other lookups: an index error raised by the
                // DataTableCollection indexer becomes the fixed database message, and anything
                // else is rethrown as is.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -companyName: " + companyName + "\r\n" +
                           "EmployeeNo" + EmployeeNum;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }

            // Null unless the first table had at least one row.
            return arrWarehouse;
        }
        /// <summary>
        /// Get inventory by warehouse
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="partCode"></param>
        /// <param name="serviceCenter"></param>
        /// <returns>DataContracts.InventoryByWarehouse[]</returns>
        public static DataContracts.InventoryByWarehouse[] GetInventoryByWarehouse(string companyName, string partCode, string serviceCenter, string employeeNo, string DataLanguage)
        {
            // Returns, for one part, a row per warehouse from the DAL's first table. Each row
            // carries on-hand, total-allocated, on-order, rental-allocated, on-hold and available
            // quantities, plus the unit and the part and warehouse descriptions. Returns null when
            // the DataSet is null, has no tables or has an empty first table.
            string MethodName = className + ".GetInventoryByWarehouse";
            string debugString = string.Empty;
            DataContracts.InventoryByWarehouse[] arrInventoryByWarehouse = null;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    // Built from partCode as the caller gave it, before its quotes are doubled
                    // further down.
                    debugString = "Parameters- partCode: " + partCode.ToString() + "\r\n" +
                                                    "companyName:" + companyName + "\r\n" +
                                                    "serviceCener:" + serviceCenter + "\r\n";
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                partCode = partCode.Replace("'", "''");
                // Just before this, each single quote in partCode was doubled, the SQL
                // string-literal escape, so the DAL receives AB''C for AB'C. Because the parameter
                // itself was reassigned, a catch that builds debugString after this point logs the
                // escaped form.
                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // serviceCenter and DataLanguage are passed through; this method applies neither.
                System.Data.DataSet dsInventoryByWarehouse = PartDAL.GetInventoryByWarehouse(companyName, partCode, serviceCenter, employeeNo, DataLanguage);
                if (dsInventoryByWarehouse != null && dsInventoryByWarehouse.Tables.Count > 0 && dsInventoryByWarehouse.Tables[0].Rows.Count > 0)
                {
                    arrInventoryByWarehouse = new DataContracts.InventoryByWarehouse[dsInventoryByWarehouse.Tables[0].Rows.Count];
                    int counter = 0;
                    foreach (System.Data.DataRow InventoryByWarehouse in dsInventoryByWarehouse.Tables[0].Rows)
                    {
                        arrInventoryByWarehouse[counter] = new DataContracts.InventoryByWarehouse();
                        // PartCode is taken from the escaped argument rather than from the row, so
                        // every item in the array carries the same code, with quotes doubled.
                        arrInventoryByWarehouse[counter].PartCode = partCode;
                        arrInventoryByWarehouse[counter].Description = InventoryByWarehouse["PartDescription"].ToString();
                        // This query's rows use short column names: WHouse and WDesc for the
                        // warehouse, and IOnHand, TAlloc, IOnOrd, RAlloc, OnHold and InvAvl for
                        // the quantities.
                        arrInventoryByWarehouse[counter].WarehouseCode = InventoryByWarehouse["WHouse"].ToString();
                        arrInventoryByWarehouse[counter].WarehouseDescription = InventoryByWarehouse["WDesc"].ToString();
                        arrInventoryByWarehouse[counter].InventoryOnHand = Convert.ToDouble(InventoryByWarehouse["IOnHand"]);
                        arrInventoryByWarehouse[counter].TotalAllocation = Convert.ToDouble(InventoryByWarehouse["TAlloc"]);
                        arrInventoryByWarehouse[counter].InventoryOnOrder = Convert.ToDouble(InventoryByWarehouse["IOnOrd"]);
                        arrInventoryByWarehouse[counter].RentalAllocation = Convert.ToDouble(InventoryByWarehouse["RAlloc"]);
                        arrInventoryByWarehouse[counter].InventoryOnHold = Convert.ToDouble(InventoryByWarehouse["OnHold"]);
                        arrInventoryByWarehouse[counter].InventoryUnit = InventoryByWarehouse["Unit"].ToString();
                        arrInventoryByWarehouse[counter].InvAvl = Convert.ToDouble(InventoryByWarehouse["InvAvl"]);
                        counter++;

                    }
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters- partCode: " + partCode.ToString() + "\r\n" +
                                                    "companyName:" + companyName + "\r\n" +
                                                    "serviceCener:" + serviceCenter + "\r\n";
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // An index error raised by the DataTableCollection indexer becomes the fixed
                // database message; any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters- partCode: " + partCode.ToString() + "\r\n" +
                                                    "companyName:" + companyName + "\r\n" +
                                                    "serviceCener:" + serviceCenter + "\r\n";
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }
            // Null when no rows came back; otherwise one item per warehouse row.
            return arrInventoryByWarehouse;
        }

        /// <summary>
        /// Get Inventory By Warehouse Location
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="partCode"></param>
        /// <param name="warehouseCode"></param>
        /// <returns>DataContracts.InventoryByWarehouse[]</returns>
        public static DataContracts.InventoryByWarehouse[] GetInventoryByWarehouseLocation(string companyName, string partCode, string warehouseCode, string employeeNo, string DataLanguage)
        {
            // Returns, for one part within one warehouse, a row per bin location with on-hand,
            // allocated, on-order and on-hold quantities, or null when the DAL gives no rows.
            // Unlike GetInventoryByWarehouse, it reads the WarehouseCode, WarehouseDesc and
            // Allocated columns. It sets no part description, rental allocation or available
            // quantity.
            string MethodName = className + ".GetInventoryByWarehouseLocation";
            string debugString = string.Empty;
            DataContracts.InventoryByWarehouse[] arrInventoryByWarehouse = null;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters - partCode:" + partCode.ToString() + "\r\n" + "warehouseCode:" + warehouseCode.ToString() + "\r\n" + "companyName:" + companyName;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                partCode = partCode.Replace("'", "''");
                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // Only partCode had its quotes doubled; companyName, warehouseCode, employeeNo and
                // DataLanguage are passed as given.
                System.Data.DataSet dsInventoryByWarehouse = PartDAL.GetInventoryByWarehouseLocation(companyName, partCode, warehouseCode, employeeNo, DataLanguage);
                if (dsInventoryByWarehouse != null && dsInventoryByWarehouse.Tables.Count > 0 && dsInventoryByWarehouse.Tables[0].Rows.Count > 0)
                {
                    arrInventoryByWarehouse = new DataContracts.InventoryByWarehouse[dsInventoryByWarehouse.Tables[0].Rows.Count];
                    int counter = 0;
                    foreach (System.Data.DataRow InventoryByWarehouse in dsInventoryByWarehouse.Tables[0].Rows)
                    {
                        arrInventoryByWarehouse[counter] = new DataContracts.InventoryByWarehouse();
                        arrInventoryByWarehouse[counter].WarehouseCode = InventoryByWarehouse["WarehouseCode"].ToString();
                        arrInventoryByWarehouse[counter].WarehouseDescription = InventoryByWarehouse["WarehouseDesc"].ToString();
                        // Of all the mappings in this class, only this one fills BinLocation,
                        // which is what tells the rows for one warehouse apart.
                        arrInventoryByWarehouse[counter].BinLocation = InventoryByWarehouse["BinLocation"].ToString();
                        arrInventoryByWarehouse[counter].InventoryOnHand = Convert.ToDouble(InventoryByWarehouse["IOnHand"]);
                        // The Allocated column fills TotalAllocation, the member that
                        // GetInventoryByWarehouse fills from TAlloc.
                        arrInventoryByWarehouse[counter].TotalAllocation = Convert.ToDouble(InventoryByWarehouse["Allocated"]);
                        arrInventoryByWarehouse[counter].InventoryOnOrder = Convert.ToDouble(InventoryByWarehouse["IOnOrd"]);
                        arrInventoryByWarehouse[counter].InventoryOnHold = Convert.ToDouble(InventoryByWarehouse["OnHold"]);
                        arrInventoryByWarehouse[counter].InventoryUnit = InventoryByWarehouse["Unit"].ToString();
                        // Like GetInventoryByWarehouse, this stores the escaped argument rather
                        // than a row value, so every item has the same code.
                        arrInventoryByWarehouse[counter].PartCode = partCode;
                        counter++;

                    }
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - partCode:" + partCode.ToString() + "\r\n" + "warehouseCode:" + warehouseCode.ToString() + "\r\n" + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // An index error raised by the DataTableCollection indexer becomes the fixed
                // database message; any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - partCode:" + partCode.ToString() + "\r\n" + "warehouseCode:" + warehouseCode.ToString() + "\r\n" + "companyName:" + companyName;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }
            // Null unless the first table had rows.
            return arrInventoryByWarehouse;
        }

        /// <summary>
        /// Get Part List price of the part
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="businessPartnerId"></param>
        /// <param name="partCode"></param>
        /// <param name="partQuantity"></param>
        /// <param name="unit"></param>
        /// <returns>Part structure</returns>
        public DataContracts.Part GetPriceOfPart(string companyName, string businessPartnerId, string businessPartnerCurrency, string partCode, decimal partQuantity, string unit, string so, string sos, string employeeNo)
        {
            // Asks the DAL for the price of a quantity of one part for a business partner, and
            // returns a Part holding only the PartCode and YourPrice from the first row. When the
            // DAL returns null or an empty first table, the new Part comes back with neither
            // member assigned, so callers get an object, never null.
            string MethodName = className + ".GetPriceOfPart";
            string debugString = string.Empty;
            // Created before the try, so it can be returned even when the DAL gives no rows.
            DataContracts.Part partResult = new DataContracts.Part();
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters -Company: " + companyName + "\r\n" + ", partCode: " + partCode + "\r\n" + ", businessPartnerId: " + businessPartnerId + "\r\n" +
                    "unit:" + unit + "\r\n" + "so" + so + "\r\n" + "Sos" + sos;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                System.Data.DataSet dsPart = new System.Data.DataSet();
                // The empty DataSet made just above is replaced by the DAL result, and only that
                // result is read.
                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();

                // partQuantity, unit, the currency and the so and sos values go to the DAL
                // unchanged; this method only reads the YourPrice it returns. No table count is
                // tested before Tables[0], so a DataSet with no tables throws
                // IndexOutOfRangeException from the DataTableCollection indexer, and the first
                // catch turns it into the fixed database message.
                dsPart = PartDAL.GetPriceOfPart(companyName, businessPartnerId, businessPartnerCurrency, partCode, partQuantity, unit, so, sos, employeeNo);

                // Check for the empty result
                if (dsPart != null && dsPart.Tables[0].Rows.Count > 0)
                {
                    // Only row 0 is read, even if more rows come back. Convert.ToDecimal throws on
                    // a DBNull YourPrice, which sends control to the general catch.
                    partResult.PartCode = dsPart.Tables[0].Rows[0]["PartCode"].ToString();
                    partResult.YourPrice = Convert.ToDecimal(dsPart.Tables[0].Rows[0]["YourPrice"]);
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -Company: " + companyName + "\r\n" + ", partCode: " + partCode + "\r\n" + ", businessPartnerId: " + businessPartnerId + "\r\n" +
                    "unit:" + unit + "\r\n" + "so" + so + "\r\n" + "Sos" + sos;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // A table-index error becomes the fixed database message; any other index error is
                // rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -Company: " + companyName + "\r\n" + ", partCode: " + partCode + "\r\n" + ", businessPartnerId: " + businessPartnerId + "\r\n" +
                    "unit:" + unit + "\r\n" + "so" + so + "\r\n" + "Sos" + sos;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Unlike the static lookups, this catch replaces every non-index exception with a
                // new Exception whose message is the fixed token GenericBDEError. Callers see only
                // that token; the details survive only in the log entry above.
                throw new System.Exception("GenericBDEError");
            }
            // Either the first row's code and price, or a Part with neither set.
            return partResult;
        }
        /// <summary>
        /// Add Part
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="partCode"></param>
        /// <param name="partQuantity"></param>
        /// <returns>string</returns>
        public string AddPart(string companyName, string serviceOrder, string segment, string partCode, decimal partQuantity, string serviceWarehouse, string employeeno)
        {
            // Adds a quantity of a part to a service order segment through the DAL. When the DAL
            // reports success, it records a PartUpdated notification for that order and segment.
            // The DAL's string is returned unchanged: an empty string is the success case, and any
            // other text goes back to the caller without a notification.
            string MethodName = className + ".AddPart";
            string debugString = string.Empty;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeno) : false;

                if (LogEnabledforUser)
                {
                    // The values are concatenated with no separators between them;
                    // serviceWarehouse is passed to the DAL but not logged.
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "partCode" + partCode + "partQuantity:" + partQuantity.ToString();
                    LogUtility.AddLogDetails(employeeno, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables

                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // Created before the DAL call, so it exists even on paths that save no
                // notification.
                NotificationManager.SaveNotificationManager saveNotificationManager = new NotificationManager.SaveNotificationManager();
                string result = PartDAL.AddPart(companyName, serviceOrder, segment, partCode, partQuantity, serviceWarehouse, employeeno);
                // An empty result is the only case that saves a notification. A null result makes
                // Equals throw NullReferenceException, which the catch logs and rethrows.
                if (result.Equals(string.Empty))
                {
                    // Passes the company, service order and segment, with empty strings, nulls and
                    // 0 for the other arguments and the PartUpdated enum name as text. If saving
                    // throws, the DAL call has already run, and the exception still reaches the
                    // caller after logging.
                    saveNotificationManager.SaveNotification(companyName, "", serviceOrder, segment, null, null, 0,
                        employeeno, "", DataContracts.NotificationType.PartUpdated.ToString());
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeno, MethodName, LoggingConstants.MSG_METHOD_END);
                }

                // The return sits inside the try, so every path either returns the DAL string here
                // or throws from the catch.
                return result;
            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "partCode" + partCode + "partQuantity:" + partQuantity.ToString();
                }
                // This method has only one catch, so index errors are logged and rethrown as they
                // are, not turned into the fixed database message.
                LogUtility.AddLogDetails(employeeno, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Get service order parts
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="employeeNo"></param>
        /// <returns>Data Contracts - Servic Order Parts</returns>
        public static DataContracts.ServiceOrderParts[] GetServiceOrderParts(string companyName, string serviceOrder, string segment, string employeeNo, string DataLanguage)
        {
            // Lists the parts on one service order segment with quantities, delivery state, price,
            // editability, line number, manufacturer, address and warehouse type. Returns null
            // when the DAL gives no rows. serviceOrder and segment are copied into every item from
            // the arguments rather than read from the rows.
            string MethodName = className + ".GetServiceOrderParts";
            string debugString = string.Empty;
            DataContracts.ServiceOrderParts[] serviceOrderParts = null;
            // Computed outside the try, so an exception from GetEmpForTraceLog reaches the caller
            // without being logged here. Keeping the flag in scope after the try also lets the end
            // entry be written at the bottom.
            bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;
            try
            {
                if (LogEnabledforUser)
                {
                    debugString = "Parameters - Company: " + companyName + ", serviceOrder: " + serviceOrder + "segment:" + segment;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }
                ServiceManagerDAL.PartDAL ServiceOrderPartDAL = new ServiceManagerDAL.PartDAL();
                System.Data.DataSet serviceOrderPartsDataSet = ServiceOrderPartDAL.GetServiceOrderParts(companyName, serviceOrder, segment, employeeNo, DataLanguage);

                // Same three-step guard as the other lookups, so null, tableless or empty results
                // all leave serviceOrderParts null.
                if (serviceOrderPartsDataSet != null && serviceOrderPartsDataSet.Tables.Count > 0 && serviceOrderPartsDataSet.Tables[0].Rows.Count > 0)
                {
                    serviceOrderParts = new DataContracts.ServiceOrderParts[serviceOrderPartsDataSet.Tables[0].Rows.Count];
                    int counter = 0;
                    foreach (System.Data.DataRow servicePart in serviceOrderPartsDataSet.Tables[0].Rows)
                    {
                        serviceOrderParts[counter] = new DataContracts.ServiceOrderParts();
                        serviceOrderParts[counter].PartCode = servicePart["PartCode"].ToString();
                        serviceOrderParts[counter].PartDescription = servicePart["PartDescription"].ToString();
                        serviceOrderParts[counter].Warehouse = servicePart["Warehouse"].ToString();
                        // The quantities and SalesPrice are converted to decimal; a DBNull in any
                        // of them throws InvalidCastException, which the general catch handles.
                        serviceOrderParts[counter].Quantity = Convert.ToDecimal(servicePart["Quantity"]);
                        serviceOrderParts[counter].ToBeDelivered = Convert.ToDecimal(servicePart["ToBeDelivered"]);
                        serviceOrderParts[counter].BackOrder = Convert.ToDecimal(servicePart["BackOrder"]);
                        serviceOrderParts[counter].Delivered = Convert.ToDecimal(servicePart["Delivered"]);
                        serviceOrderParts[counter].SalesPrice = Convert.ToDecimal(servicePart["SalesPrice"]);
                        // Convert.ToBoolean accepts a bool, a number (non-zero gives true) or the
                        // text True or False; other text such as 1 throws FormatException.
                        serviceOrderParts[counter].IsEditable = Convert.ToBoolean(servicePart["IsEditable"]);
                        // LineNumber must convert to an int; it is the value DeletePart and
                        // UpdatePartQuantity later take as lineNo.
                        serviceOrderParts[counter].LineNumber = Convert.ToInt32(servicePart["LineNumber"]);
                        serviceOrderParts[counter].ManufacturerName = servicePart["ManufacturerName"].ToString();
                        serviceOrderParts[counter].SONumber = serviceOrder;
                        serviceOrderParts[counter].SOSNumber = segment;
                        // An empty ShipToAddress, including DBNull, which ToString turns into an
                        // empty string, falls back to WorkSiteAddress. For example, an empty
                        // ship-to with work site Site A gives Site A, while a non-empty ship-to is
                        // always kept.
                        serviceOrderParts[counter].ShipToAddress = servicePart["ShipToAddress"].ToString() == "" ? servicePart["WorkSiteAddress"].ToString() : servicePart["ShipToAddress"].ToString();
                        serviceOrderParts[counter].WarehouseType = servicePart["WarehouseType"].ToString();
                        serviceOrderParts[counter].MaxReturnQty = Convert.ToDecimal(servicePart["MaxReturnQty"]);
                        counter++;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // A table-index error becomes the fixed database message; any other index error is
                // rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }

            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }
            // Sits after the try and catches, so it is reached only when no exception escaped; a
            // failed call never gets an end entry.
            if (LogEnabledforUser)
            {
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
            }
            // Null when no rows came back.
            return serviceOrderParts;
        }

        /// <summary>
        /// Passes one service order segment to the DAL's PickNConfirm and returns its string result
        /// unchanged; nothing in the result is interpreted here. Any exception is logged and
        /// rethrown.
        /// </summary>
        public static string PickNConfirm(string companyName, string serviceOrder, string segment, string EmployeeNum)
        {
            string MethodName = className + ".PickNConfirm";
            string debugString = string.Empty;
            string result = string.Empty;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(EmployeeNum) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters -serviceOrder:" + Convert.ToString(serviceOrder) + "companyName:" + companyName + "\r\n" + "Segment:" + segment + "\r\n";
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables

                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // All four arguments are forwarded as given; the pick-and-confirm work itself
                // happens in the DAL.
                result = PartDAL.PickNConfirm(companyName, serviceOrder, segment, EmployeeNum);

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    // The text built here has a different layout from the start entry but holds
                    // the same three values.
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // string.Empty only if the DAL itself returned it; otherwise it is the DAL's text.
            return result;

        }
        /// <summary>
        /// Delete Part
        /// </summary>
        /// <param name="company"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="part"></param>
        /// <param name="quantity"></param>
        /// <returns>string</returns>
        public string DeletePart(string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo)
        {
            // Deletes a part line from a service order segment through the DAL and returns the
            // DAL's string unchanged. The segment is an int here, and lineNo picks the line. part
            // and quantity are passed to the DAL, but only the order, company and segment are
            // traced.
            string MethodName = className + ".DeletePart";
            string debugString = string.Empty;
            string result = string.Empty;

            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters -serviceOrder:" + Convert.ToString(serviceOrder) + "companyName:" + company + "\r\n" + "segment:" + segment.ToString() + "\r\n";
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables

                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // All seven arguments are forwarded in the same order; checking the result is left
                // to the caller.
                result = PartDAL.DeletePart(company, serviceOrder, segment, part, quantity, lineNo, employeeNo);

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -serviceOrder:" + Convert.ToString(serviceOrder) + "companyName:" + company + "\r\n" + "segment:" + segment.ToString() + "\r\n";
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Logged and rethrown unchanged, with no special handling for index errors.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Update Part Quantity
        /// </summary>
        /// <param name="company"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="part"></param>
        /// <param name="quantity"></param>
        /// <returns>string</returns>
        public string UpdatePartQuantity(string company, string serviceOrder, int segment, string part, double quantity, int lineNo, string employeeNo)
        {
            // Sets a new quantity for a part line on a service order segment through the DAL and
            // returns its string unchanged. Unlike DeletePart, every argument except employeeNo is
            // written into the trace text.
            string MethodName = className + ".UpdatePartQuantity";
            string debugString = string.Empty;
            string result = string.Empty;

            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters -Company: " + company + ", serviceOrder: " + serviceOrder + ", segment: " + segment.ToString() +
                    ", partCode: " + part + ", partQuantity: " + quantity.ToString() + ", lineNo: " + lineNo.ToString();
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables

                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // The quantity is passed as given; no range or sign check is made here, so zero or
                // a negative value reaches the DAL.
                result = PartDAL.UpdatePartQuantity(company, serviceOrder, segment, part, quantity, lineNo, employeeNo);

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -Company: " + company + ", serviceOrder: " + serviceOrder + ", segment: " + segment.ToString() +
                    ", partCode: " + part + ", partQuantity: " + quantity.ToString() + ", lineNo: " + lineNo.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Logged and rethrown unchanged.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Get Van Warehouse Details
        /// </summary>
        /// <param name="company"></param>
        /// <param name="EmployeeNum"></param>
        /// <returns></returns>
        public List<DataContracts.VanWareHouseDetails> GetVanWareHouseDetails(string company, string EmployeeNum, string DataLanguage)
        {
            // Lists the van warehouses the DAL returns for a company and employee, with the
            // warehouses that allow part issue first. An empty first table gives an empty list
            // rather than null, unlike the array-returning lookups.
            string MethodName = className + ".GetVanWareHouseDetails";
            string debugString = string.Empty;
            DataSet vanWareHouserDetailsDataSet = null;
            try
            {
                // BEGIN: Log Required variables                   
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(EmployeeNum) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters - Company:" + company + "\r\n" + "Employee :" + EmployeeNum;
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }
                // END: Log Required variables 
                DataContracts.VanWareHouseDetails[] GetVanWareHouseDetails = null;
                ServiceManagerDAL.PartDAL ObjPartDAL = new ServiceManagerDAL.PartDAL();
                // No null or table-count check follows. A null DataSet makes the next lines throw
                // NullReferenceException, which the general catch handles. A DataSet with no
                // tables makes Tables[0] throw IndexOutOfRangeException from the
                // DataTableCollection indexer, which the first catch turns into the fixed database
                // message.
                vanWareHouserDetailsDataSet = ObjPartDAL.GetVanWareHouseDetails(company, EmployeeNum, DataLanguage);
                List<DataContracts.VanWareHouseDetails> VanWareHouseDetailsList = new List<DataContracts.VanWareHouseDetails>();
                // Each row is stored both in this array and in the list; only the list is
                // returned.
                GetVanWareHouseDetails = new DataContracts.VanWareHouseDetails[vanWareHouserDetailsDataSet.Tables[0].Rows.Count];
                if (vanWareHouserDetailsDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int count = 0; count < vanWareHouserDetailsDataSet.Tables[0].Rows.Count; count++)
                    {
                        GetVanWareHouseDetails[count] = new DataContracts.VanWareHouseDetails();
                        GetVanWareHouseDetails[count].WareHouseCode = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["WareHouseCode"].ToString();
                        GetVanWareHouseDetails[count].WarehouseDescription = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["WarehouseDescription"].ToString();
                        GetVanWareHouseDetails[count].EmployeeNum = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["EmployeeNum"].ToString();
                        // Only the exact text 1 means part issue is allowed; 0, an empty value
                        // from DBNull, or True all give false. This matches the 1 and 0 that
                        // SetVanWareHouseDetails sends.
                        if (vanWareHouserDetailsDataSet.Tables[0].Rows[count]["PartIssueAllowed"].ToString() == "1")
                        {
                            GetVanWareHouseDetails[count].PartIssueAllowed = true;
                        }
                        else
                        {
                            GetVanWareHouseDetails[count].PartIssueAllowed = false;
                        }
                        VanWareHouseDetailsList.Add(GetVanWareHouseDetails[count]);
                    }
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_END);
                }

                // OrderByDescending puts true before false, and LINQ ordering is stable, so DAL
                // order is kept within each group. For example, rows A false, B true and C false
                // come back as B, A, C.
                return VanWareHouseDetailsList.OrderByDescending(x => x.PartIssueAllowed).ToList();
            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + company + "\r\n" + "Employee :" + EmployeeNum;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // A table-index error, such as a DataSet with no tables, becomes the fixed
                // database message; any other index error is rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + company + "\r\n" + "Employee :" + EmployeeNum;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Logged and rethrown unchanged.
                throw;
            }
        }


        /// <summary>
        /// Sends one DAL update per list item, in list order, setting whether the item's employee
        /// may issue parts from the item's warehouse under the given company. The returned string
        /// is always empty. An exception stops the loop with the calls for earlier items already
        /// made, and is logged and rethrown.
        /// </summary>
        public string SetVanWareHouseDetails(List<DataContracts.VanWareHouseDetails> VanWareHouseDetailslst, string Company, string employeeNo)
        {
            string MethodName = className + ".SetVanWareHouseDetails";
            string debugString = string.Empty;
            string result = string.Empty;
            try
            {
                // BEGIN: Log Required variables   


                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    // Only the caller's company and employee are traced, not the list contents.
                    debugString = "Parameters - Company:" + Company + "\r\n" + "Employee :" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }
                // END: Log Required variables
                ServiceManagerDAL.PartDAL ObjPartDAL = new ServiceManagerDAL.PartDAL();
                // Declared outside the loop and overwritten on every pass before the DAL call. A
                // null list makes the loop's Count check throw NullReferenceException, which is
                // logged and rethrown; an empty list makes no DAL calls and returns the empty
                // string.
                string EmployeeNum = string.Empty;
                string WareHouseCode = string.Empty;
                //For each van technician selected  to be updated with value
                for (int count = 0; count < VanWareHouseDetailslst.Count; count++)
                {
                    EmployeeNum = VanWareHouseDetailslst[count].EmployeeNum;
                    WareHouseCode = VanWareHouseDetailslst[count].WareHouseCode;
                    string PartAllowed;
                    // The bool is sent as the text 1 or 0, the same values GetVanWareHouseDetails
                    // reads back as true or false.
                    if (VanWareHouseDetailslst[count].PartIssueAllowed)
                    {
                        PartAllowed = "1";
                    }
                    else
                    {
                        PartAllowed = "0";
                    }

                    // The caller's employeeNo is not passed here; each update uses the EmployeeNum
                    // taken from the list item.
                    ObjPartDAL.SetVanWareHouseDetails(Company, EmployeeNum, WareHouseCode, PartAllowed);
                }
                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + Company + "\r\n" + "Employee :" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Always string.Empty, since nothing in the loop assigns it.
            return result;
        }

        /// <summary>
        /// Method to Return Parts
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <param name="partQuantity"></param>
        /// <param name="serviceWarehouse"></param>
        /// <param name="employeeno"></param>
        /// <returns></returns>
        public CommonComponents.DataContracts.KeyValuePair[] ReturnParts(string companyName, string serviceOrder, string segment, decimal partQuantity, string serviceWarehouse, string employeeno, string lineNo, bool IsCreateReturnReceipt)
        {
            // This array is replaced by whatever the DAL's ReturnParts returns, so callers receive
            // the DAL's array.
            CommonComponents.DataContracts.KeyValuePair[] Result = new CommonComponents.DataContracts.KeyValuePair[4];

            // Returns a quantity of a part line from a service order segment to a warehouse
            // through the DAL, optionally asking it to create a return receipt, and hands back the
            // DAL's key-value pairs. Any failure is logged and replaced by an Exception whose
            // message is GenericBDEError.
            string MethodName = className + ".ReturnParts";
            string debugString = string.Empty;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeno) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "partQuantity:" + partQuantity.ToString() + ", serviceWarehouse: " + serviceWarehouse + "lineNo : " + lineNo;
                    LogUtility.AddLogDetails(employeeno, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables

                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // IsCreateReturnReceipt is forwarded as is; this method does not create a receipt
                // itself.
                Result = PartDAL.ReturnParts(companyName, serviceOrder, segment, partQuantity, serviceWarehouse, employeeno, lineNo, IsCreateReturnReceipt);

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeno, MethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "partQuantity:" + partQuantity.ToString() + ", serviceWarehouse: " + serviceWarehouse + "lineNo : " + lineNo;
                }
                LogUtility.AddLogDetails(employeeno, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // The original exception is not attached; its message and stack trace survive only
                // in the log entry above.
                throw new System.Exception("GenericBDEError");
            }
            return Result;
        }

        /// <summary>
        /// Create Part Receipt
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="employeeNo"></param>
        /// <param name="serviceOrder"></param>
        /// <param name="segment"></param>
        /// <returns></returns>
        public CommonComponents.DataContracts.KeyValuePair[] CreatePartReceipt(string companyName, string employeeNo, string serviceOrder, string segment)
        {
            // As in ReturnParts, this array is replaced by the DAL's result.
            CommonComponents.DataContracts.KeyValuePair[] Result = new CommonComponents.DataContracts.KeyValuePair[4];

            // Creates a parts receipt for a whole service order segment by calling the DAL's
            // CreatePartsReceipt with the line number fixed at 0. Log entries use the name
            // PartManager.CreateReceipt rather than the method's own name, so search for that name
            // when reading logs.
            string MethodName = className + ".CreateReceipt";
            string debugString = string.Empty;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    // Uses Environment.NewLine rather than CRLF literals; the fixed lineNo: 0 text
                    // mirrors the constant passed to the DAL.
                    debugString = "companyName:" + companyName + System.Environment.NewLine + "serviceOrder:" + serviceOrder + System.Environment.NewLine + "segment" + segment + System.Environment.NewLine + "lineNo: 0";
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables

                ServiceManagerDAL.PartDAL PartDAL = new ServiceManagerDAL.PartDAL();
                // The literal 0 is the line-number argument, so the caller never picks a line.
                Result = PartDAL.CreatePartsReceipt(companyName, employeeNo, serviceOrder, segment, "0");

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - companyName:" + companyName + "serviceOrder:" + serviceOrder + "segment:" + segment + "lineNo : 0";
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Every failure is logged and replaced by the GenericBDEError exception, as in
                // ReturnParts.
                throw new System.Exception("GenericBDEError");
            }
            return Result;
        }
        /// <summary>
        /// Get Van WareHouse Details for filter
        /// </summary>
        /// <param name="company"></param>
        /// <param name="EmployeeNum"></param>
        /// <param name="WarehouseCode"></param>
        /// <returns></returns>
        public List<DataContracts.VanWareHouseDetails> GetVanWareHouseDetailsFilter(string company, string EmployeeNum, string WarehouseCode, string DataLanguage)
        {
            // Works like GetVanWareHouseDetails but also passes WarehouseCode to the DAL, with the
            // same row mapping, the same rule that only 1 means true and the same part-issue-first
            // ordering. An empty first table gives an empty list.
            string MethodName = className + ".GetVanWareHouseDetailsFilter";
            string debugString = string.Empty;
            DataSet vanWareHouserDetailsDataSet = null;
            try
            {
                // BEGIN: Log Required variables 
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(EmployeeNum) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters - Company:" + company + System.Environment.NewLine + "Employee :" + EmployeeNum;
                    // The warehouse line is added to the trace only when a code was given, so a
                    // null or empty WarehouseCode leaves it out.
                    if (!string.IsNullOrEmpty(WarehouseCode))
                    {
                        debugString += System.Environment.NewLine + "WareHouse :" + WarehouseCode;
                    }
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                DataContracts.VanWareHouseDetails[] GetVanWareHouseDetails = null;
                ServiceManagerDAL.PartDAL ObjPartDAL = new ServiceManagerDAL.PartDAL();
                // The result is used without a null or table check, so the same exceptions as in
                // GetVanWareHouseDetails can arise.
                vanWareHouserDetailsDataSet = ObjPartDAL.GetVanWareHouseDetailsFilter(company, EmployeeNum, WarehouseCode, DataLanguage);
                List<DataContracts.VanWareHouseDetails> VanWareHouseDetailsList = new List<DataContracts.VanWareHouseDetails>();
                GetVanWareHouseDetails = new DataContracts.VanWareHouseDetails[vanWareHouserDetailsDataSet.Tables[0].Rows.Count];
                if (vanWareHouserDetailsDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int count = 0; count < vanWareHouserDetailsDataSet.Tables[0].Rows.Count; count++)
                    {
                        GetVanWareHouseDetails[count] = new DataContracts.VanWareHouseDetails();
                        GetVanWareHouseDetails[count].WareHouseCode = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["WareHouseCode"].ToString();
                        GetVanWareHouseDetails[count].WarehouseDescription = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["WarehouseDescription"].ToString();
                        GetVanWareHouseDetails[count].EmployeeNum = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["EmployeeNum"].ToString();
                        // Same rule as the unfiltered method: only the text 1 gives true.
                        if (vanWareHouserDetailsDataSet.Tables[0].Rows[count]["PartIssueAllowed"].ToString() == "1")
                        {
                            GetVanWareHouseDetails[count].PartIssueAllowed = true;
                        }
                        else
                        {
                            GetVanWareHouseDetails[count].PartIssueAllowed = false;
                        }
                        VanWareHouseDetailsList.Add(GetVanWareHouseDetails[count]);
                    }
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_END);
                }

                // Warehouses that allow part issue come first, with DAL order kept within each
                // group.
                return VanWareHouseDetailsList.OrderByDescending(x => x.PartIssueAllowed).ToList();
            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + company + System.Environment.NewLine + "Employee :" + EmployeeNum;
                }
                if (!string.IsNullOrEmpty(WarehouseCode))
                {
                    debugString += System.Environment.NewLine + "WareHouse :" + WarehouseCode;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // A table-index error becomes the fixed database message; any other index error is
                // rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + company + System.Environment.NewLine + "Employee :" + EmployeeNum;
                }
                if (!string.IsNullOrEmpty(WarehouseCode))
                {
                    debugString += System.Environment.NewLine + "WareHouse :" + WarehouseCode;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Logged and rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// Passes searchText and noOfRecords to the static PartDAL.GetWarehouseForAutoSuggest,
        /// which builds the InventoryByWarehouse array itself. This method adds only logging and
        /// exception handling, and returns whatever the DAL returns, null included.
        /// </summary>
        public static DataContracts.InventoryByWarehouse[] GetWarehouseForAutoSuggest(string company, string employeeNo, string searchText, int noOfRecords, string DataLanguage)
        {
            string MethodName = className + ".GetWarehouseForAutoSuggest";
            string debugString = string.Empty;
            DataContracts.InventoryByWarehouse[] arrWarehouse = null;
            try
            {
                // BEGIN: Log Required variables  
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(employeeNo) : false;

                if (LogEnabledforUser)
                {
                    // searchText, noOfRecords and DataLanguage are not written into the trace
                    // text.
                    debugString = "Parameters -companyName: " + company + "\r\n" +
                           "EmployeeNo" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                arrWarehouse = ServiceManagerDAL.PartDAL.GetWarehouseForAutoSuggest(company, employeeNo, searchText, noOfRecords, DataLanguage);

                // The end entry is written only when the DAL call returned normally.
                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -companyName: " + company + "\r\n" +
                           "EmployeeNo" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Because the DAL builds the array, an index error from its table lookup surfaces
                // here. When its stack trace passes through the DataTableCollection indexer, it
                // becomes the fixed database message.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters -companyName: " + company + "\r\n" +
                           "EmployeeNo" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);

                throw;
            }

            // The DAL's array as returned, with no extra null handling.
            return arrWarehouse;
        }

        /// <summary>
        /// Get Van Technician Details for filter
        /// </summary>
        /// <param name="company"></param>
        /// <param name="EmployeeNum"></param>
        /// <param name="WarehouseCode"></param>
        /// <returns></returns>
        public List<DataContracts.VanTechnicianDetails> GetVanTechnicianDetailsFilter(string company, string EmployeeNum, string WarehouseCode, string DataLanguage)
        {
            // Lists van technicians with their warehouse, name and part-issue flag for a company,
            // with WarehouseCode passed to the DAL to narrow the rows. The result puts those
            // allowed to issue parts first. Same flow as GetVanWareHouseDetailsFilter, but with an
            // extra EmployeeName column and VanTechnicianDetails items.
            string MethodName = className + ".GetVanTechnicianDetailsFilter";
            string debugString = string.Empty;
            DataSet vanWareHouserDetailsDataSet = null;
            try
            {
                // BEGIN: Log Required variables 
                bool LogEnabledforUser = LoggingConstants.EnableLog ? LogUtility.GetEmpForTraceLog(EmployeeNum) : false;

                if (LogEnabledforUser)
                {
                    debugString = "Parameters - Company:" + company + System.Environment.NewLine + "Employee :" + EmployeeNum;
                    if (!string.IsNullOrEmpty(WarehouseCode))
                    {
                        debugString += System.Environment.NewLine + "WareHouse :" + WarehouseCode;
                    }
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_START, debugString);
                }

                // END: Log Required variables
                DataContracts.VanTechnicianDetails[] getVanTechnicianDetails = null;
                ServiceManagerDAL.PartDAL ObjPartDAL = new ServiceManagerDAL.PartDAL();
                // The caller's EmployeeNum is used for logging and passed to the DAL; the
                // EmployeeNum on each item comes from its row.
                vanWareHouserDetailsDataSet = ObjPartDAL.GetVanTechnicianDetailsFilter(company, EmployeeNum, WarehouseCode, DataLanguage);
                List<DataContracts.VanTechnicianDetails> vanTechnicianDetailsList = new List<DataContracts.VanTechnicianDetails>();
                // Used without a null or table check: a null DataSet throws
                // NullReferenceException, and a DataSet with no tables throws the index error that
                // becomes the fixed database message.
                getVanTechnicianDetails = new DataContracts.VanTechnicianDetails[vanWareHouserDetailsDataSet.Tables[0].Rows.Count];
                if (vanWareHouserDetailsDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int count = 0; count < vanWareHouserDetailsDataSet.Tables[0].Rows.Count; count++)
                    {
                        getVanTechnicianDetails[count] = new DataContracts.VanTechnicianDetails();
                        getVanTechnicianDetails[count].WareHouseCode = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["WareHouseCode"].ToString();
                        getVanTechnicianDetails[count].WarehouseDescription = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["WarehouseDescription"].ToString();
                        getVanTechnicianDetails[count].EmployeeNum = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["EmployeeNum"].ToString();
                        // EmployeeName is the one column read here that the warehouse variants do
                        // not read.
                        getVanTechnicianDetails[count].EmployeeName = vanWareHouserDetailsDataSet.Tables[0].Rows[count]["EmployeeName"].ToString();
                        // Only the exact text 1 gives true, as in the warehouse methods.
                        if (vanWareHouserDetailsDataSet.Tables[0].Rows[count]["PartIssueAllowed"].ToString() == "1")
                        {
                            getVanTechnicianDetails[count].PartIssueAllowed = true;
                        }
                        else
                        {
                            getVanTechnicianDetails[count].PartIssueAllowed = false;
                        }
                        vanTechnicianDetailsList.Add(getVanTechnicianDetails[count]);
                    }
                }

                if (LogEnabledforUser)
                {
                    LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_END);
                }

                // Technicians allowed to issue parts come first; ties keep DAL order, because LINQ
                // ordering is stable.
                return vanTechnicianDetailsList.OrderByDescending(x => x.PartIssueAllowed).ToList();
            }
            catch (IndexOutOfRangeException ex)
            {
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + company + System.Environment.NewLine + "Employee :" + EmployeeNum;
                }
                if (!string.IsNullOrEmpty(WarehouseCode))
                {
                    debugString += System.Environment.NewLine + "WareHouse :" + WarehouseCode;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // A table-index error becomes the fixed database message; any other index error is
                // rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                if (debugString == string.Empty)
                {
                    debugString = "Parameters - Company:" + company + System.Environment.NewLine + "Employee :" + EmployeeNum;
                }
                if (!string.IsNullOrEmpty(WarehouseCode))
                {
                    debugString += System.Environment.NewLine + "WareHouse :" + WarehouseCode;
                }
                LogUtility.AddLogDetails(EmployeeNum, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, debugString, string.Empty, ex.Message, ex.StackTrace);
                // Logged and rethrown unchanged.
                throw;
            }
        }
    }
}
