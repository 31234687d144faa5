/*
 * Loads equipment, location, configuration, warranty, meter reading, service order and model data
 * through EquipmentDAL, and maps the returned DataSets, service response types or arrays into the
 * data contract objects that callers receive. Most methods follow one shape: decide per employee
 * whether trace logging is on, write a start entry with the parameters, call one DAL method, copy
 * the fields, then write an end entry. On failure, most methods build the parameter text if
 * tracing did not already, log an exception entry and rethrow; getAllUnitFromeXtend,
 * getGetCustomerEquipments and GetEquipments return null instead, and GetLegacyData rethrows
 * without logging. GetEquipmentDetails fills its Configuration list by calling
 * GetEquipmentConfiguration once the header row is mapped, and the three service order methods
 * resolve ERP culture codes from SettingsClass before calling the DAL. No state is kept between
 * calls, and each call creates its own EquipmentDAL.
 */
using pribeVik.Common.Core;
using pribeVik.Settings;
using pribeVik.Logging;
using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManagerDAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Callers create an instance for the instance methods, while the static methods are called on
    /// the class; both kinds share only the static className.
    /// </summary>
    public class EquipmentManager
    {
        /// <summary>
        /// Prefix joined with ".MethodName" to form the method name written into each log entry,
        /// e.g. "EquipmentManager.GetEquipmentDetails".
        /// </summary>
        static string className = "EquipmentManager";

        /// <summary>
        /// Get equipment information.
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="company"></param>
        /// <param name="so"></param>
        /// <param name="sos"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns>equipment information</returns>
        public EquipmentInfo GetEquipmentDetails(string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage)
        {
            // Returns a new EquipmentInfo even when the DAL finds nothing, so for an unknown unit
            // callers get an object with default fields rather than null. Only the first row of
            // the first table is mapped, and the configuration children are loaded afterwards by
            // GetEquipmentConfiguration.
            string methodName = className + ".GetEquipmentDetails";

            // Stays empty unless tracing is on. The catch blocks test for empty to decide whether
            // the parameter text still has to be built, so an exception entry always carries the
            // parameters.
            string strParameterValues = string.Empty;
            EquipmentInfo equipment = new EquipmentInfo();
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();

            try
            {
                // Tracing needs both the global LoggingConstants.EnableLog switch and a
                // per-employee check by LogUtility.GetEmpForTraceLog. When either is false, no
                // start or end entries are written, but exception entries still are.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    strParameterValues = "Parameters -unitnumber:" + Convert.ToString(unitnumber) + ",Company:" + Convert.ToString(company) +
                                     ",SO:" + Convert.ToString(so) + ",SOS:" + Convert.ToString(sos) + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
                    // The start entry carries the parameter text and the end entry carries none,
                    // so in the log a start entry followed by an exception entry instead of an end
                    // entry marks a failed call.
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }

                // so and sos are forwarded to the DAL together with unit, company, employee and
                // language; any filtering they cause happens there.
                System.Data.DataSet dsEquipment = objEquipmentDAL.GetEquipmentDetails(unitnumber, company, so, sos, employeeNo, DataLanguage);

                // Tables[0] is read without first checking Tables.Count, so a DataSet with no
                // tables throws IndexOutOfRangeException from DataTableCollection.get_Item, which
                // the first catch below turns into the database fetch message. A table with zero
                // rows skips the mapping, and the empty object is returned.
                if (dsEquipment != null && dsEquipment.Tables[0].Rows.Count > 0)
                {
                    if (equipment == null)
                    {
                        equipment = new EquipmentInfo();
                    }
                    // Each column is read by name. A missing column throws from the DataRow
                    // indexer and is handled by the general catch, while ToString on a DBNull
                    // value gives an empty string.
                    equipment.ConfigurationCode = dsEquipment.Tables[0].Rows[0]["ConfigurationCode"].ToString();
                    equipment.UnitNumber = dsEquipment.Tables[0].Rows[0]["UnitNo"].ToString();
                    equipment.SerialNo = dsEquipment.Tables[0].Rows[0]["SerialNo"].ToString();
                    // Allocated is parsed from text, so the column must render as "True" or
                    // "False" in any letter case; an empty string from DBNull, or any other text,
                    // throws FormatException.
                    equipment.Allocated = Convert.ToBoolean(dsEquipment.Tables[0].Rows[0]["Allocated"].ToString());
                    equipment.FleetStatus = dsEquipment.Tables[0].Rows[0]["FleetStatus"].ToString();
                    equipment.ModelCode = dsEquipment.Tables[0].Rows[0]["ModelCode"].ToString();
                    // ModelYear must be integer text: e.g. "15" parses to 15, while an empty value
                    // from DBNull throws FormatException and ends the call through the general
                    // catch.
                    equipment.ModelYear = Convert.ToInt32(dsEquipment.Tables[0].Rows[0]["ModelYear"].ToString());
                    equipment.OwnerEquipmentOffice = dsEquipment.Tables[0].Rows[0]["OwnerEquipmentOffice"].ToString();
                    equipment.ProductCategory = dsEquipment.Tables[0].Rows[0]["ProductCategoryDescription"].ToString();
                    equipment.EquipmentType = dsEquipment.Tables[0].Rows[0]["EquipmentType"].ToString();
                    equipment.RentalAvailabilityStatus = dsEquipment.Tables[0].Rows[0]["RentalAvailabilityStatus"].ToString();
                    equipment.Address = dsEquipment.Tables[0].Rows[0]["Address"].ToString();
                    equipment.ProductCategoryCode = dsEquipment.Tables[0].Rows[0]["ProductCategoryCode"].ToString();
                    equipment.PhysicalStatus = dsEquipment.Tables[0].Rows[0]["PhysicalStatus"].ToString();
                    equipment.OwnershipStatus = dsEquipment.Tables[0].Rows[0]["OwnershipStatus"].ToString();
                    equipment.EquipmentStatus = dsEquipment.Tables[0].Rows[0]["EquipmentStatus"].ToString();
                    equipment.Manufacturer = dsEquipment.Tables[0].Rows[0]["Manufacturer"].ToString();
                    equipment.Customer = dsEquipment.Tables[0].Rows[0]["Customer"].ToString();
                    equipment.CustomerName = dsEquipment.Tables[0].Rows[0]["CustomerName"].ToString();
                    // These three columns go through Convert.ToString, which turns DBNull into an
                    // empty string, so they end up as text even when the database holds no value.
                    equipment.CustomerMachine = Convert.ToString(dsEquipment.Tables[0].Rows[0]["CustMachNo"]) ?? string.Empty;
                    equipment.RentalCustomerCode = Convert.ToString(dsEquipment.Tables[0].Rows[0]["RentalCustomerCode"]) ?? string.Empty;
                    equipment.RentalCustomerName = Convert.ToString(dsEquipment.Tables[0].Rows[0]["RentalCustomerName"]) ?? string.Empty;

                    // The list must exist before GetEquipmentConfiguration runs, because that
                    // method appends to equipment.Configuration rather than creating it.
                    equipment.Configuration = new List<EquipmentInfo>();
                    // Runs only when a header row exists, since its lookup key is the
                    // ConfigurationCode just read. A failure inside is logged there under its own
                    // method name and then logged again by the catch blocks here, giving two
                    // exception entries for one failure.
                    GetEquipmentConfiguration(equipment, company, employeeNo, DataLanguage);

                }
                // Written only after the configuration children are loaded, so the end entry marks
                // completion of both queries.
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // Handles index errors before the general catch below. An exception thrown from
                // this block is not caught by the sibling catch, so the replacement exception
                // leaves the method without a second log entry.
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters -unitnumber:" + Convert.ToString(unitnumber) + ",Company:" + Convert.ToString(company) +
                                    ",SO:" + Convert.ToString(so) + ",SOS:" + Convert.ToString(sos) + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
                }
                // The exception entry gets the parameter text, an empty fifth argument, the
                // exception message and its stack trace.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                // The stack trace check separates a missing table, raised inside
                // DataTableCollection.get_Item, from other index errors. For a missing table, a
                // new Exception with a fixed message is thrown, and the original message and trace
                // survive only in the entry logged just above. Any other IndexOutOfRangeException
                // is rethrown with throw, which keeps its stack trace.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception ex)
            {
                // Every other exception, including FormatException from the conversions above, is
                // logged with the parameters and rethrown as it is.
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters -unitnumber:" + Convert.ToString(unitnumber) + ",Company:" + Convert.ToString(company) +
                                    ",SO:" + Convert.ToString(so) + ",SOS:" + Convert.ToString(sos) + ",employeeNo:" + Convert.ToString(employeeNo) + ",DataLanguage:" + Convert.ToString(DataLanguage);
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            // Reached only when no exception escaped; the object may still be the empty one
            // created at the start.
            return equipment;
        }

        /// <summary>
        /// Get equipment location
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="company"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public EquipmentLocation GetEquipmentLocation(string unitnumber, string company, string employeeNo, string DataLanguage)
        {
            // Follows the same flow as GetEquipmentDetails for a single location row. An unknown
            // unit gives an empty EquipmentLocation rather than null, and a DataSet without tables
            // ends in the fixed fetch failure message.
            string methodName = className + ".GetEquipmentLocation";

            string strParameterValues = string.Empty;
            EquipmentLocation equipment = new EquipmentLocation();
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    // The parameter text for this method holds only unit and company; DataLanguage
                    // is not part of it.
                    strParameterValues = "Parameter:unitnumber " + unitnumber + Environment.NewLine + "company" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }

                // employeeNo is used here only for logging; the DAL call takes unit, company and
                // language.
                System.Data.DataSet dsEquipment = objEquipmentDAL.GetEquipmentLocation(unitnumber, company, DataLanguage);

                if (dsEquipment != null && dsEquipment.Tables[0].Rows.Count > 0)
                {
                    if (equipment == null)
                    {
                        equipment = new EquipmentLocation();
                    }
                    // Latitude and Longitude are kept as the text the column renders, so no
                    // numeric range is checked here.
                    equipment.Latitude = dsEquipment.Tables[0].Rows[0]["Latitude"].ToString();
                    equipment.Longitude = dsEquipment.Tables[0].Rows[0]["Longitude"].ToString();
                    equipment.Address = dsEquipment.Tables[0].Rows[0]["EquipmentAddress"].ToString();
                    // Convert.ToDateTime on the raw column value throws for DBNull, so a row
                    // without a last update time fails the whole call through the general catch.
                    equipment.Lastupdatedon = Convert.ToDateTime(dsEquipment.Tables[0].Rows[0]["Lastupdatedon"]);
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameter:unitnumber " + unitnumber + Environment.NewLine + "company" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameter:unitnumber " + unitnumber + Environment.NewLine + "company" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return equipment;
        }

        /// <summary>
        /// Get equipment configiration details
        /// </summary>
        /// <param name="equipment"></param>
        /// <param name="company"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        private void GetEquipmentConfiguration(EquipmentInfo equipment, string company, string employeeNo
            , string DataLanguage)
        {
            // Appends one child EquipmentInfo to equipment.Configuration for each row that the DAL
            // returns for the equipment's ConfigurationCode. The caller must have created the list
            // first, and GetEquipmentDetails does so just before calling. Nothing is returned: the
            // results reach the caller through the shared object.
            string methodName = className + ".GetEquipmentConfiguration";
            string strParameterValues = string.Empty;
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    // Built from the equipment object instead of from arguments, so it shows the
                    // header values already mapped by GetEquipmentDetails.
                    strParameterValues = "Parameters: UnitNumber" + equipment.UnitNumber + Environment.NewLine
                        + "configurationcode" + equipment.ConfigurationCode + Environment.NewLine + "company" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }

                System.Data.DataSet dsEquipment = objEquipmentDAL
                    .GetEquipmentConfigurationDetails(equipment.ConfigurationCode, company, DataLanguage);

                // Unlike the header lookup, this checks Tables.Count first, so a DataSet with no
                // tables adds no children. Zero rows also add none and leave the list empty.
                if (dsEquipment != null && dsEquipment.Tables.Count > 0)
                {
                    // Each row becomes a separate child, in row order: e.g. three rows append
                    // three children, and Configuration.Count grows by three. A child carries
                    // fewer fields than the header but adds meter reading and meter type, which
                    // the header does not set.
                    for (int i = 0; i < dsEquipment.Tables[0].Rows.Count; i++)
                    {
                        EquipmentInfo childEquipment = new EquipmentInfo();
                        childEquipment.UnitNumber = dsEquipment.Tables[0].Rows[i]["UnitNo"].ToString();
                        childEquipment.EquipmentType = dsEquipment.Tables[0].Rows[i]["EquipmentType"].ToString();
                        childEquipment.ModelCode = dsEquipment.Tables[0].Rows[i]["ModelCode"].ToString();
                        // ModelYear must parse as an integer; a single row with an empty or
                        // non-numeric value throws and stops the loop.
                        childEquipment.ModelYear = Convert.ToInt32(dsEquipment.Tables[0].Rows[i]["ModelYear"].ToString());
                        childEquipment.OwnerEquipmentOffice = dsEquipment.Tables[0].Rows[i]["OwnerEquipmentOffice"].ToString();
                        childEquipment.SerialNo = dsEquipment.Tables[0].Rows[i]["SerialNo"].ToString();
                        childEquipment.ProductCategory = dsEquipment.Tables[0].Rows[i]["ProductCategoryDescription"].ToString();
                        childEquipment.FleetStatus = dsEquipment.Tables[0].Rows[i]["FleetStatus"].ToString();
                        childEquipment.MeterReading = dsEquipment.Tables[0].Rows[i]["MeterReading"].ToString();
                        childEquipment.MeterType = dsEquipment.Tables[0].Rows[i]["MeterType"].ToString();
                        childEquipment.Manufacturer = dsEquipment.Tables[0].Rows[i]["Manufacturer"].ToString();
                        childEquipment.PhysicalStatus = dsEquipment.Tables[0].Rows[i]["PhysicalStatus"].ToString();
                        // CustMachNo is read with ToString here, while the header uses
                        // Convert.ToString; for DBNull both give an empty string.
                        childEquipment.CustomerMachine = dsEquipment.Tables[0].Rows[i]["CustMachNo"].ToString();
                        equipment.Configuration.Add(childEquipment);
                    }
                }

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters: UnitNumber" + equipment.UnitNumber + Environment.NewLine
                       + "configurationcode" + equipment.ConfigurationCode + Environment.NewLine + "company" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                // Same missing-table mapping as in GetEquipmentDetails. The replacement exception
                // then reaches the general catch of GetEquipmentDetails, which logs it again.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters: UnitNumber" + equipment.UnitNumber + Environment.NewLine
                           + "configurationcode" + equipment.ConfigurationCode + Environment.NewLine + "company" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Get the warranty details for specific unit number
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="company"></param>
        /// <param name="so"></param>
        /// <param name="sos"></param>
        /// <param name="employeeNo"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public List<WarrantyInfo> GetWarrantyInfo(string unitnumber, string company, string so, int sos, string employeeNo, string DataLanguage)
        {
            // Returns one WarrantyInfo per row of the first table, or an empty list when the
            // DataSet is null, has no tables or has no rows; the returned list is never null.
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();
            // Declared outside the loop but replaced by a new instance on every row, so each list
            // entry is a distinct object.
            WarrantyInfo objWarrantyInfo = null;
            string methodName = className + ".GetWarrantyInfo";
            string strParameterValues = string.Empty;

            List<WarrantyInfo> warrantyInfoList = new List<WarrantyInfo>();
            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    strParameterValues = "Parameters -unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }
                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }

                // employeeNo only drives logging; the DAL receives unit, company, service order,
                // segment and language.
                System.Data.DataSet dsWarrantyInfo = objEquipmentDAL.GetWarrantyInfo(unitnumber, company, so, sos, DataLanguage);

                // All three checks run before any row is read, so an empty result never reaches
                // the IndexOutOfRangeException catch through Tables[0].
                if (dsWarrantyInfo != null && dsWarrantyInfo.Tables.Count > 0 && dsWarrantyInfo.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsWarrantyInfo.Tables[0].Rows.Count; i++)
                    {
                        objWarrantyInfo = new WarrantyInfo();
                        objWarrantyInfo.WarrantyCode = dsWarrantyInfo.Tables[0].Rows[i]["WarrantyCode"].ToString();
                        objWarrantyInfo.Description = dsWarrantyInfo.Tables[0].Rows[i]["Description"].ToString();
                        objWarrantyInfo.WarrantyCertNo = dsWarrantyInfo.Tables[0].Rows[i]["WarrantyCertNo"].ToString();
                        // Dates are rendered to text and parsed back with Convert.ToDateTime under
                        // the current culture. A DBNull value becomes an empty string and throws
                        // FormatException.
                        objWarrantyInfo.StartDate = Convert.ToDateTime(dsWarrantyInfo.Tables[0].Rows[i]["StartDate"].ToString());
                        objWarrantyInfo.EndDate = Convert.ToDateTime(dsWarrantyInfo.Tables[0].Rows[i]["EndDate"].ToString());
                        objWarrantyInfo.Status = dsWarrantyInfo.Tables[0].Rows[i]["Status"].ToString();
                        // Readings convert the raw value straight to decimal, so a DBNull value
                        // throws InvalidCastException instead of giving zero.
                        objWarrantyInfo.StartReading = Convert.ToDecimal(dsWarrantyInfo.Tables[0].Rows[i]["StartReading"]);
                        objWarrantyInfo.EndReading = Convert.ToDecimal(dsWarrantyInfo.Tables[0].Rows[i]["EndReading"]);

                        // Service order, segment and unit come from the arguments, not the row, so
                        // every entry in the list carries the same three values. sos is stored as
                        // text: e.g. 3 becomes "3".
                        objWarrantyInfo.SONumber = so;
                        objWarrantyInfo.SOSNumber = sos.ToString();
                        objWarrantyInfo.UnitNo = unitnumber;

                        warrantyInfoList.Add(objWarrantyInfo);
                    }

                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return warrantyInfoList;
        }


        /// <summary>
        /// Get meter reading
        /// </summary>
        /// <param name="company"></param>
        /// <param name="so"></param>
        /// <param name="sos"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public MeterReading GetMeterReading(string company, string so, int sos, string employeeNo)
        {
            // Returns one MeterReading. With no rows, it is the fresh object created here with
            // default values. With several rows, each pass replaces it, so the values returned are
            // those of the last row.
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();
            MeterReading objMeterReading = new MeterReading();
            string strParameterValues = string.Empty;
            string methodName = className + ".GetMeterReading";

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    strParameterValues = " Parameters - Service Order: " + so + " - " + sos.ToString() + Environment.NewLine + "companylist:" + company;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }
                // No language or employee is passed; the lookup uses only company, service order
                // and segment.
                System.Data.DataSet dsMeterReading = objEquipmentDAL.GetMeterReading(company, so, sos);

                if (dsMeterReading != null && dsMeterReading.Tables.Count > 0 && dsMeterReading.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsMeterReading.Tables[0].Rows.Count; i++)
                    {
                        objMeterReading = new MeterReading();
                        objMeterReading.MeterType1 = dsMeterReading.Tables[0].Rows[i]["MeterType1"].ToString();
                        objMeterReading.MeterType2 = dsMeterReading.Tables[0].Rows[i]["MeterType2"].ToString();
                        // Meter sequences and readings must be numeric. Sequence 1 is converted
                        // from the raw value, so DBNull throws InvalidCastException; the others go
                        // through ToString first, so DBNull there throws FormatException.
                        objMeterReading.MeterSeq1 = Convert.ToInt32(dsMeterReading.Tables[0].Rows[i]["Equip_MeterSequence1"]);
                        objMeterReading.MeterSeq2 = Convert.ToInt32(dsMeterReading.Tables[0].Rows[i]["Equip_MeterSequence2"].ToString());
                        objMeterReading.CurrentMeterReading1 = Convert.ToDouble(dsMeterReading.Tables[0].Rows[i]["Equip_MeterReading1"].ToString());
                        objMeterReading.CurrentMeterReading2 = Convert.ToDouble(dsMeterReading.Tables[0].Rows[i]["Equip_MeterReading2"].ToString());
                        objMeterReading.TotalMeterReading1 = Convert.ToDouble(dsMeterReading.Tables[0].Rows[i]["TotalMeterReading1"].ToString());
                        objMeterReading.TotalMeterReading2 = Convert.ToDouble(dsMeterReading.Tables[0].Rows[i]["TotalMeterReading2"].ToString());
                        // The segment readings stay as the column's text, unlike the equipment and
                        // total readings, which become doubles.
                        objMeterReading.MeterReading1 = dsMeterReading.Tables[0].Rows[i]["Seg_MeterReading1"].ToString();
                        objMeterReading.MeterReading2 = dsMeterReading.Tables[0].Rows[i]["Seg_MeterReading2"].ToString();

                        // SegNo and ServiceOrderNo echo the arguments and are set only when at
                        // least one row exists.
                        objMeterReading.SegNo = sos;
                        objMeterReading.ServiceOrderNo = so;
                    }
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = " Parameters - Service Order: " + so + " - " + sos.ToString() + Environment.NewLine + "companylist:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                string strTemp = "Service Order: " + so + " - " + sos.ToString() + "companylist: " + company;
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                    throw new Exception("Error: Failed to fetch the data from the database");
                else
                    throw;
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = " Parameters - Service Order: " + so + " - " + sos.ToString() + Environment.NewLine + "companylist:" + company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return objMeterReading;
        }

        /// <summary>
        /// Update meter reading
        /// </summary>
        /// <param name="objMeterReading"></param>
        /// <param name="compnay"></param>
        /// <param name="applicationID"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public string UpdateMeterReading(MeterReading objMeterReading, string compnay, string applicationID,
            string user)
        {
            // Passes the reading straight to the DAL and returns the DAL's response text
            // unchanged; no field of objMeterReading is examined here.
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();
            MeterReading objNewMeterReading = new MeterReading();
            string response = string.Empty;
            string strParameterValues = string.Empty;
            string methodName = className + ".UpdateMeterReading";

            try
            {
                // Tracing and every log entry are keyed by user, which is passed where the other
                // methods pass an employee number.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user);
                if (isTraceLogEnabled)
                {
                    strParameterValues = "compnay:" + compnay + "applicationID: " + applicationID;
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }
                // The update itself, and any rule it applies to the reading, lives in
                // EquipmentDAL.UpdateMeterReading; an exception raised there is logged below and
                // rethrown.
                response = objEquipmentDAL.UpdateMeterReading(objMeterReading, compnay, applicationID, user);
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Only a general catch exists in this method, since no DataSet is indexed here.
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "compnay:" + compnay + "applicationID: " + applicationID;
                }
                LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return response;
        }

        /// <summary>
        /// Get open service orders for a unit number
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
        /// <param name="currentEmployee"></param>
        /// <returns></returns>
        public List<ServiceOrderHeader> GetEquipmentServiceOrders(string unitnumber, long pagestart, long rowcount,
            string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status
            , List<string> companylist, Employee currentEmployee)
        {
            // Returns one ServiceOrderHeader per order in the first DataArea of the service
            // response. currentEmployee must not be null, because it supplies the log key, the
            // culture and the data language.
            string strParameterValues = string.Empty;
            string methodName = className + ".GetEquipmentServiceOrders";
            // Stays null unless the response contains an order array, and that null is what the
            // method returns when there are no results.
            List<ServiceOrderHeader> serviceOrderHeaderList = null;
            ServiceOrderHeaderService.GetAllOpenServiceOrdersResponseType response = null;
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentEmployee.EmployeeNo);
                if (isTraceLogEnabled)
                {
                    // Logs currentEmployee.CultureID and ERPDataLang as supplied, before the
                    // "en_US" default below is applied.
                    strParameterValues = "Parameters -Company: " + string.Join(",", companylist) + Environment.NewLine + ", unitnumber: " + unitnumber + Environment.NewLine +
                       ", pagestart: " + pagestart.ToString() + Environment.NewLine + ",rowcount:" + rowcount.ToString() + Environment.NewLine + ", sortby: " + sortby + Environment.NewLine + ", sortdirection: " + sortdirection + Environment.NewLine + ", customercode: " + customercode + Environment.NewLine
                       + ", ordernumber: " + ordernumber + Environment.NewLine + ", orderdate: " + orderdate + Environment.NewLine + ", status: " + status
                       + Environment.NewLine + ", cultureid: " + currentEmployee.CultureID.ToString() + Environment.NewLine
                       + ", DataLang: " + currentEmployee.ERPDataLang;


                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }

                // Reads the culture mapping from settings. Its first table must exist, or the
                // indexer throws and the call fails through the catch.
                DataSet dssCultureID = SettingsClass.GetERPCultureID();
                // Keeps the ERPCultureID of every row whose integer CultureID, as text, equals the
                // employee's CultureID as text: e.g. an employee with CultureID 1 matches the row
                // whose CultureID column is 1. The query is lazy and runs only when FirstOrDefault
                // is called below.
                var lstCultureID = dssCultureID.Tables[0].AsEnumerable().Where(a => a.Field<int>("CultureID").ToString() == currentEmployee.CultureID.ToString()).Select(b => b.Field<object>("ERPCultureID").ToString());
                

                var dataLanguage = "";
                // A null or empty ERPDataLang falls back to "en_US", so the second lookup always
                // has a key.
                if (!string.IsNullOrEmpty(currentEmployee.ERPDataLang))
                {
                    dataLanguage = currentEmployee.ERPDataLang;
                }
                else
                {
                    dataLanguage = "en_US";
                }

                // Looks up the same table by its ERPDataLang column. The two lookups can yield
                // different ERP culture codes, one from CultureID and one from the data language.
                var lstERPDataLanguage = dssCultureID.Tables[0].AsEnumerable().Where(a => a.Field<string>("ERPDataLang").ToString() == dataLanguage).Select(b => b.Field<object>("ERPCultureID").ToString());


                // Both lookups must match at least one row. When one does not, FirstOrDefault
                // yields null and the ToString call throws NullReferenceException, which the catch
                // logs and rethrows. Paging, sorting and filter arguments pass through unchanged.
                response = objEquipmentDAL.GetEquipmentServiceOrders(unitnumber, pagestart, rowcount, sortby,
                sortdirection, customercode, ordernumber, orderdate, status, companylist, lstCultureID.FirstOrDefault().ToString(),  lstERPDataLanguage.FirstOrDefault().ToString(), currentEmployee.EmployeeNo);
                // Only DataArea[0] is read; any further data areas in the response are not mapped.
                if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].ServiceOrder != null)
                {
                    // The loop is bounded by the length of the order array, so an array holding
                    // zero orders yields an empty list rather than null.
                    int iResponseCount = response.DataArea[0].ServiceOrder.Length;
                    serviceOrderHeaderList = new List<ServiceOrderHeader>();
                    for (int i = 0; i < iResponseCount; i++)
                    {
                        ServiceOrderHeader serviceOrderHeader = new ServiceOrderHeader();
                        serviceOrderHeader.Customer = response.DataArea[0].ServiceOrder[i].businessPartner;
                        serviceOrderHeader.CustomerName = response.DataArea[0].ServiceOrder[i].bpName;
                        serviceOrderHeader.ServiceOrder = response.DataArea[0].ServiceOrder[i].OrderNo;
                        serviceOrderHeader.ServiceCenter = response.DataArea[0].ServiceOrder[i].ServiceCenter;
                        serviceOrderHeader.ServiceOrderSegment = Convert.ToInt32(response.DataArea[0].ServiceOrder[i].segmentNumber);
                        serviceOrderHeader.SegmentType = response.DataArea[0].ServiceOrder[i].serviceSegmentType;
                        serviceOrderHeader.ServiceType = response.DataArea[0].ServiceOrder[i].serviceType;
                        serviceOrderHeader.JobDescription = response.DataArea[0].ServiceOrder[i].jobDescription;
                        serviceOrderHeader.Component = response.DataArea[0].ServiceOrder[i].componentCode;
                        serviceOrderHeader.LegacyRecord = response.DataArea[0].ServiceOrder[i].legacyRecord;
                        // A null or empty date string gives a null OrderDate. Any other text must
                        // parse with Convert.ToDateTime under the current culture, or the call
                        // fails.
                        if (response.DataArea[0].ServiceOrder[i].OrderDate != null && response.DataArea[0].ServiceOrder[i].OrderDate != string.Empty)
                        {
                            serviceOrderHeader.OrderDate = Convert.ToDateTime(response.DataArea[0].ServiceOrder[i].OrderDate);
                        }
                        else
                        {
                            serviceOrderHeader.OrderDate = null;
                        }
                        if (response.DataArea[0].ServiceOrder[i].PromiseDate != null && response.DataArea[0].ServiceOrder[i].PromiseDate != string.Empty)
                        {
                            serviceOrderHeader.PromiseDate = Convert.ToDateTime(response.DataArea[0].ServiceOrder[i].PromiseDate);
                        }
                        else
                        {
                            serviceOrderHeader.PromiseDate = null;
                        }
                        serviceOrderHeader.Amount = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Amount);
                        serviceOrderHeader.Tax = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Tax);
                        serviceOrderHeader.Total = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Total);
                        serviceOrderHeader.Status = response.DataArea[0].ServiceOrder[i].Status;
                        // totalRecords belongs to the data area, not to the order, so every header
                        // carries the same total: e.g. a page of 10 orders out of 57 gives ten
                        // headers, each with TotalRecords 57.
                        serviceOrderHeader.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                        // UnitNo comes from the argument here, whereas
                        // SearchEquipmentLinkedServiceOrders takes it from the response.
                        serviceOrderHeader.UnitNo = unitnumber;
                        serviceOrderHeader.LegacyRecord = response.DataArea[0].ServiceOrder[i].legacyRecord;
                        serviceOrderHeaderList.Add(serviceOrderHeader);
                    }
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters -Company: " + string.Join(",", companylist) + Environment.NewLine + ", unitnumber: " + unitnumber + Environment.NewLine +
                       ", pagestart: " + pagestart.ToString() + Environment.NewLine + ",rowcount:" + rowcount.ToString() + Environment.NewLine + ", sortby: " + sortby + Environment.NewLine + ", sortdirection: " + sortdirection + Environment.NewLine + ", customercode: " + customercode + Environment.NewLine
                       + ", ordernumber: " + ordernumber + Environment.NewLine + ", orderdate: " + orderdate + Environment.NewLine + ", status: " + status
                       + Environment.NewLine + ", cultureid: " + currentEmployee.CultureID.ToString() + Environment.NewLine
                       + ", DataLang: " + currentEmployee.ERPDataLang;
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return serviceOrderHeaderList;
        }

        /// <summary>
        /// Get service order history for a service order number
        /// </summary>
        /// <param name="ordernumber"></param>
        /// <param name="segmentNumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="serialnumber"></param>
        /// <param name="linestatus"></param>
        /// <param name="model"></param>
        /// <param name="companylist"></param>
        /// <param name="employeeNo"></param>
        /// <param name="currentEmployee"></param>
        /// <returns></returns>
        public ServiceOrderHistorySegment GetServiceOrderHistoryLines(string ordernumber, double segmentNumber, long pagestart, long rowcount,
            string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist, string employeeNo, Employee currentEmployee)
        {
            // Maps the parts, labor and other lines of the first service order line in the
            // response into a ServiceOrderHistorySegment. The result is never null: with no lines,
            // it is the empty object created here, without ServiceOrderNo or SegNo. employeeNo
            // keys the logging and currentEmployee supplies culture and data language, so both are
            // needed.
            string methodName = className + ".GetServiceOrderHistoryLines";
            string strParameterValues = string.Empty;
            ServiceOrderHistorySegment objServiceOrderHistorySegment = new ServiceOrderHistorySegment();
            ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseType response = new ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseType();
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    strParameterValues = "Parameters -salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                // Resolves the culture the same way as GetEquipmentServiceOrders; both lookups
                // must find a row, or the ToString calls below throw.
                DataSet dssCultureID = SettingsClass.GetERPCultureID();
                var lstCultureID = dssCultureID.Tables[0].AsEnumerable().Where(a => a.Field<int>("CultureID").ToString() == currentEmployee.CultureID.ToString()).Select(b => b.Field<object>("ERPCultureID").ToString());


                var dataLanguage = "";
                if (!string.IsNullOrEmpty(currentEmployee.ERPDataLang))
                {
                    dataLanguage = currentEmployee.ERPDataLang;
                }
                else
                {
                    dataLanguage = "en_US";
                }

                var lstERPDataLanguage = dssCultureID.Tables[0].AsEnumerable().Where(a => a.Field<string>("ERPDataLang").ToString() == dataLanguage).Select(b => b.Field<object>("ERPCultureID").ToString());

                // ordernumber is trimmed before the call, so a null ordernumber throws
                // NullReferenceException, which the catch logs and rethrows.
                response = objEquipmentDAL.GetServiceOrderLines(ordernumber.Trim(), segmentNumber, pagestart, rowcount, sortby,
                sortdirection, serialnumber, linestatus, model, companylist, lstCultureID.FirstOrDefault().ToString(), lstERPDataLanguage.FirstOrDefault().ToString());

                // The outer check guards DataArea and its first serviceOrderLine, and only
                // serviceOrderLine[0] is mapped. Each of its three line arrays is checked
                // separately, so a missing array leaves that property unset.
                if (response != null && response.DataArea != null && response.DataArea.Length > 0
                    && response.DataArea[0].serviceOrderLine != null && response.DataArea[0].serviceOrderLine.Length > 0)
                {
                    // Parts are mapped first, then labor, then other lines. The three blocks are
                    // independent, so a segment can hold any mix of them.
                    if (response.DataArea[0].serviceOrderLine[0].partsLine != null && response.DataArea[0].serviceOrderLine[0].partsLine.Length > 0)
                    {
                        int i = 0;
                        // The array is sized to the source length and filled through the running
                        // index i, so positions follow the response order: e.g. four parts lines
                        // give a four-element array with indexes 0 to 3.
                        Part[] objParts = new Part[response.DataArea[0].serviceOrderLine[0].partsLine.Length];
                        foreach (ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseTypeESTOrderLinesServiceOrderLinePartsLine partsLine in response.DataArea[0].serviceOrderLine[0].partsLine)
                        {
                            objParts[i] = new Part();
                            objParts[i].PartCode = partsLine.partCode;
                            objParts[i].Description = partsLine.partDescription;
                            objParts[i].SCWarehouse = partsLine.warehouse;
                            objParts[i].DeliveryType = partsLine.deliveryType;
                            objParts[i].DeliveredQuantity = Convert.ToInt32(partsLine.deliveryQuantity);
                            objParts[i].YourPrice = partsLine.salesPrice;
                            i++;
                        }

                        objServiceOrderHistorySegment.PartDetails = objParts;
                    }
                    if (response.DataArea[0].serviceOrderLine[0].laborLine != null && response.DataArea[0].serviceOrderLine[0].laborLine.Length > 0)
                    {
                        int i = 0;
                        // Labor lines are copied field by field without conversion, so time, rate,
                        // work date and employee keep the values the service returned.
                        LaborDetailsServiceHistory[] objLaborDetailsServiceHistory = new LaborDetailsServiceHistory[response.DataArea[0].serviceOrderLine[0].laborLine.Length];
                        foreach (ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseTypeESTOrderLinesServiceOrderLineLaborLine laborLine in response.DataArea[0].serviceOrderLine[0].laborLine)
                        {
                            objLaborDetailsServiceHistory[i] = new LaborDetailsServiceHistory();
                            objLaborDetailsServiceHistory[i].TaskCode = laborLine.taskCode;
                            objLaborDetailsServiceHistory[i].Description = laborLine.description;
                            objLaborDetailsServiceHistory[i].HourlyLaborType = laborLine.hourlyLaborType;
                            objLaborDetailsServiceHistory[i].ActualTime = laborLine.actualTime;
                            objLaborDetailsServiceHistory[i].SalesRate = laborLine.salesRate;
                            objLaborDetailsServiceHistory[i].WorkDate = laborLine.workDate;
                            objLaborDetailsServiceHistory[i].Employee = laborLine.employee;
                            i++;
                        }

                        objServiceOrderHistorySegment.LaborDetails = objLaborDetailsServiceHistory;
                    }

                    if (response.DataArea[0].serviceOrderLine[0].otherLine != null && response.DataArea[0].serviceOrderLine[0].otherLine.Length > 0)
                    {
                        int i = 0;
                        Others[] objOthers = new Others[response.DataArea[0].serviceOrderLine[0].otherLine.Length];
                        foreach (ServiceOrderHistorySegmentService.FetchAllServiceOrderLinesResponseTypeESTOrderLinesServiceOrderLineOtherLine otherLine in response.DataArea[0].serviceOrderLine[0].otherLine)
                        {
                            objOthers[i] = new Others();
                            objOthers[i].CostComponent = otherLine.costComponent;
                            objOthers[i].Description = otherLine.description;
                            // Actual quantity is the only field converted here, into decimal; the
                            // sales price is copied as it stands.
                            objOthers[i].ActualQuantity = Convert.ToDecimal(otherLine.actualQuantity);
                            objOthers[i].SalesPrice = otherLine.salesPrice;
                            i++;
                        }

                        objServiceOrderHistorySegment.Others = objOthers;
                    }
                    // Set only when lines exist. The order number is stored trimmed, and the
                    // segment is stored as text from the double: e.g. 2.0 becomes "2".
                    objServiceOrderHistorySegment.ServiceOrderNo = ordernumber.Trim();
                    objServiceOrderHistorySegment.SegNo = Convert.ToString(segmentNumber);
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters -salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return objServiceOrderHistorySegment;
        }

        /// <summary>
        /// Search service orders for a unit number in a date range
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="ordernumber"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="company"></param>
        /// <param name="currentEmployee"></param>
        /// <returns></returns>
        public List<ServiceOrderHeader> SearchEquipmentLinkedServiceOrders(string unitnumber, long pagestart, long rowcount, string ordernumber,
            DateTime? FromDate, DateTime? ToDate, string company, Employee currentEmployee)
        {
            // Searches service orders linked to a unit within an optional date range and returns
            // their headers. Dates reach the DAL as text, and culture codes are resolved the same
            // way as in GetEquipmentServiceOrders.
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            string strParameterValues = string.Empty;
            string methodName = className + ".SearchEquipmentLinkedServiceOrders";
            // Null until an order array is present. No array means a null result, while an empty
            // array gives an empty list.
            List<ServiceOrderHeader> serviceOrderHeaderList = null;
            ServiceOrderHeaderService.GetOpenServiceOrdersResponseType response = null;
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(currentEmployee.EmployeeNo);
                if (isTraceLogEnabled)
                {
                    // The conditional assignments inside this string also set strFromDate and
                    // strToDate, but both are recomputed below whether or not tracing is on, so
                    // the values sent to the DAL never depend on logging.
                    strParameterValues = "Parameters -unitnumber:" + unitnumber + Environment.NewLine + "unitnumber:" + Environment.NewLine + "FromDate:" + (FromDate == null ? string.Empty : (strFromDate = ((DateTime)FromDate).ToString("yyyy-MM-ddTHH:mm:ssZ"))) + Environment.NewLine + "ToDate:" + (ToDate == null ? string.Empty : (strToDate = ((DateTime)ToDate).ToString("yyyy-MM-ddTHH:mm:ssZ")));
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }
                // A missing date becomes an empty string. A present one is formatted as
                // year-month-day, a literal T, 24-hour time to the second and a literal Z, taken
                // from the value as it is, with no time zone conversion.
                strFromDate = (FromDate == null ? string.Empty : ((DateTime)FromDate).ToString("yyyy-MM-ddTHH:mm:ssZ"));
                // A date that formats to the Unix epoch day is treated like no date and sent as an
                // empty string, so an epoch value never reaches the search as a real bound.
                if (strFromDate.Contains("1970-1-1") || strFromDate.Contains("1970-01-01"))
                    strFromDate = "";
                else
                    strFromDate = (FromDate == null ? string.Empty : ((DateTime)FromDate).ToString("yyyy-MM-ddTHH:mm:ssZ"));

                // The end date gets the same treatment. Each bound is handled on its own, so one
                // can be blank while the other is set.
                strToDate = (ToDate == null ? string.Empty : ((DateTime)ToDate).ToString("yyyy-MM-ddTHH:mm:ssZ"));
                if (strToDate.Contains("1970-1-1") || strToDate.Contains("1970-01-01"))
                    strToDate = "";
                else
                    strToDate = (ToDate == null ? string.Empty : ((DateTime)ToDate).ToString("yyyy-MM-ddTHH:mm:ssZ"));


                DataSet dssCultureID = SettingsClass.GetERPCultureID();
                var lstCultureID = dssCultureID.Tables[0].AsEnumerable().Where(a => a.Field<int>("CultureID").ToString() == currentEmployee.CultureID.ToString()).Select(b => b.Field<object>("ERPCultureID").ToString());


                var dataLanguage = "";
                if (!string.IsNullOrEmpty(currentEmployee.ERPDataLang))
                {
                    dataLanguage = currentEmployee.ERPDataLang;
                }
                else
                {
                    dataLanguage = "en_US";
                }

                var lstERPDataLanguage = dssCultureID.Tables[0].AsEnumerable().Where(a => a.Field<string>("ERPDataLang").ToString() == dataLanguage).Select(b => b.Field<object>("ERPCultureID").ToString());


                // Both culture lookups must match a row, or the ToString calls throw
                // NullReferenceException, which the catch logs and rethrows.
                response = objEquipmentDAL.SearchEquipmentServiceOrders(unitnumber, pagestart, rowcount, ordernumber,
                strFromDate, strToDate, company, lstCultureID.FirstOrDefault().ToString(), lstERPDataLanguage.FirstOrDefault().ToString(), currentEmployee.EmployeeNo);
                if (response != null && response.DataArea != null && response.DataArea.Length > 0
                    && response.DataArea[0].ServiceOrder != null)
                {
                    int iResponseCount = response.DataArea[0].ServiceOrder.Length;
                    serviceOrderHeaderList = new List<ServiceOrderHeader>();
                    for (int i = 0; i < iResponseCount; i++)
                    {
                        ServiceOrderHeader serviceOrderHeader = new ServiceOrderHeader();
                        serviceOrderHeader.Customer = response.DataArea[0].ServiceOrder[i].businessPartner;
                        serviceOrderHeader.CustomerName = response.DataArea[0].ServiceOrder[i].bpName;
                        serviceOrderHeader.ServiceOrder = response.DataArea[0].ServiceOrder[i].OrderNo;
                        serviceOrderHeader.ServiceCenter = response.DataArea[0].ServiceOrder[i].ServiceCenter;
                        serviceOrderHeader.ServiceOrderSegment = Convert.ToInt32(response.DataArea[0].ServiceOrder[i].segmentNumber);
                        serviceOrderHeader.SegmentType = response.DataArea[0].ServiceOrder[i].serviceSegmentType;
                        serviceOrderHeader.ServiceType = response.DataArea[0].ServiceOrder[i].serviceType;
                        serviceOrderHeader.JobDescription = response.DataArea[0].ServiceOrder[i].jobDescription;
                        serviceOrderHeader.Component = response.DataArea[0].ServiceOrder[i].componentCode;
                        // The unit number is taken from the response's data area rather than from
                        // the argument, so every header carries the unit that the service reports.
                        serviceOrderHeader.UnitNo = response.DataArea[0].UnitNumber;
                        if (response.DataArea[0].ServiceOrder[i].OrderDate != null && response.DataArea[0].ServiceOrder[i].OrderDate != string.Empty)
                        {
                            serviceOrderHeader.OrderDate = Convert.ToDateTime(response.DataArea[0].ServiceOrder[i].OrderDate);
                        }
                        else
                        {
                            serviceOrderHeader.OrderDate = null;
                        }
                        if (response.DataArea[0].ServiceOrder[i].PromiseDate != null && response.DataArea[0].ServiceOrder[i].PromiseDate != string.Empty)
                        {
                            serviceOrderHeader.PromiseDate = Convert.ToDateTime(response.DataArea[0].ServiceOrder[i].PromiseDate);
                        }
                        else
                        {
                            serviceOrderHeader.PromiseDate = null;
                        }
                        serviceOrderHeader.Amount = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Amount);
                        serviceOrderHeader.Tax = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Tax);
                        serviceOrderHeader.Total = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Total);
                        serviceOrderHeader.Status = response.DataArea[0].ServiceOrder[i].Status;
                        // As in GetEquipmentServiceOrders, the data area's totalRecords is copied
                        // onto every header. LegacyRecord is not set by this search.
                        serviceOrderHeader.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                        serviceOrderHeaderList.Add(serviceOrderHeader);
                    }
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters -unitnumber:" + unitnumber + Environment.NewLine + "unitnumber:" + Environment.NewLine + "FromDate:" + (FromDate == null ? string.Empty : (strFromDate = ((DateTime)FromDate).ToString("yyyy-MM-ddTHH:mm:ssZ"))) + Environment.NewLine + "ToDate:" + (ToDate == null ? string.Empty : (strToDate = ((DateTime)ToDate).ToString("yyyy-MM-ddTHH:mm:ssZ")));
                }
                LogUtility.AddLogDetails(currentEmployee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return serviceOrderHeaderList;
        }

        /// <summary>
        /// Get legacy data for closed service orders
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="ordernumber"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        public System.Data.DataSet GetLegacyData(string unitnumber, string ordernumber, DateTime? FromDate,
            DateTime? ToDate, string company)
        {
            // Returns the DataSet from the DAL unmapped, including null if that is what the DAL
            // gives. Dates use the same format and epoch rule as
            // SearchEquipmentLinkedServiceOrders. No trace or exception entries are written, and
            // exceptions are rethrown.
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            EquipmentDAL objEquipmentDAL = new EquipmentDAL();
            System.Data.DataSet dsLegacyData = null;

            try
            {
                if (objEquipmentDAL == null)
                {
                    objEquipmentDAL = new EquipmentDAL();
                }
                // A missing date becomes empty, and a present one is formatted with the literal T
                // and Z. A value on the epoch day is cleared to an empty string.
                strFromDate = (FromDate == null ? string.Empty : ((DateTime)FromDate).ToString("yyyy-MM-ddTHH:mm:ssZ"));
                if (strFromDate.Contains("1970-1-1") || strFromDate.Contains("1970-01-01"))
                    strFromDate = "";

                strToDate = (ToDate == null ? string.Empty : ((DateTime)ToDate).ToString("yyyy-MM-ddTHH:mm:ssZ"));
                if (strToDate.Contains("1970-1-1") || strToDate.Contains("1970-01-01"))
                    strToDate = "";

                // The DAL receives the date strings prepared above, each empty for a missing or
                // epoch-day date.
                dsLegacyData = objEquipmentDAL.GetLegacyData(unitnumber, ordernumber, strFromDate, strToDate, company);
            }
            catch (Exception ex)
            {
                string strParameterValues = "unitnumber:" + unitnumber + Environment.NewLine + "unitnumber:" + Environment.NewLine + "FromDate:" + (FromDate == null ? string.Empty : (strFromDate = ((DateTime)FromDate).ToString("yyyy-MM-ddTHH:mm:ssZ"))) + Environment.NewLine + "ToDate:" + (ToDate == null ? string.Empty : (strToDate = ((DateTime)ToDate).ToString("yyyy-MM-ddTHH:mm:ssZ")));
                throw;
            }

            return dsLegacyData;
        }

        /// <summary>
        /// getAllUnitFromeXtend
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="searchText"></param>
        /// <param name="NoofRecords"></param>
        /// <param name="DataLanguage"></param>
        /// <returns></returns>
        public static UnitDetails[] getAllUnitFromeXtend(string companyName, string searchText, string NoofRecords, string DataLanguage)
        {
            // Returns the units found by the DAL search as an array, or null when the DAL returns
            // null. Any exception is caught here and ends the call with null instead of being
            // rethrown.
            string strMethodName = className + ".getAllUnitFromeXtend";
            string strParameterValues = string.Empty;
            try
            {
                List<UnitDetails> UnitDetailss = null; 

                EquipmentDAL objEquipmentDAL = new EquipmentDAL();

                // Searchdunit receives NoofRecords as text together with the data language; any
                // limit on the count is applied there.
                UnitDetails[] objModels = objEquipmentDAL.Searchdunit(companyName, searchText, NoofRecords, DataLanguage);
                if (objModels != null)
                {
                    // UnitDetailss holds the items of objModels in the same order, and both are
                    // walked below.
                    UnitDetailss = objModels.ToList();
                }
                
                // A null DAL result returns null at once, before any model code matching.
                if (UnitDetailss == null)
                {
                    return null;

                }
                else
                {
                    if (objModels != null)
                    {
                        UnitDetails[] UnitDetails = (objModels);
                        {
                            // For each unit, counts the list entries whose model code matches its
                            // own after trimming and lower-casing: e.g. "AB1 " and "ab1" match. A
                            // null ModelCode on either side throws NullReferenceException, which
                            // the catch turns into a null result.
                            foreach (UnitDetails untextend in UnitDetails)
                            {
                                var matchingUnits = from uni in UnitDetailss where uni.ModelCode.Trim().ToLower() == untextend.ModelCode.Trim().ToLower() select untextend;

                                // Only a model code that appears exactly once triggers the copy.
                                // When two or more units share a model code, none of them is
                                // changed. The matching entry is found again with FindIndex using
                                // the same comparison, and the unit's fields are copied onto it.
                                if (matchingUnits.Count() == 1)
                                {
                                    UnitDetails matchingUnit = UnitDetailss[UnitDetailss.FindIndex(s => s.ModelCode.Trim().ToLower() == matchingUnits.ElementAt(0).ModelCode.Trim().ToLower())];
                                    matchingUnit.ModelCode = untextend.ModelCode;
                                    matchingUnit.ModelCode = untextend.ModelCode;
                                    matchingUnit.Description = untextend.Description;
                                    matchingUnit.SerialNo = untextend.SerialNo;
                                    matchingUnit.UnitNo = untextend.UnitNo;
                                    matchingUnit.CustomerID = untextend.CustomerID;
                                    matchingUnit.CustomerName = untextend.CustomerName;
                                    matchingUnit.ManufacturerCode = untextend.ManufacturerCode;
                                    matchingUnit.Manufacturer = untextend.Manufacturer;
                                }
                            }
                        }

                    }

                    // Returned as a new array in the order the DAL supplied.
                    return UnitDetailss.ToArray();
                }
            }
            catch (Exception ex)
            {
                string strTemp = "searchText:" + searchText + Environment.NewLine + "companyName:" + companyName + Environment.NewLine;
            }
            return null;

        }

        
        /// <summary>
        /// getGetCustomerEquipments
        /// </summary>
        /// <param name="companyName">companyName</param>
        /// <param name="searchText">searchText</param>
        /// <param name="customer">customer</param>
        /// <returns></returns>
        public static EquipmentInfo[] getGetCustomerEquipments(string companyName, string searchText, string customer, string user, int isLookup, int pageSize, int index, int isAddEquipment, string DataLanguage)
        {
            // Passes the customer equipment search straight to the DAL and returns its array. Any
            // exception is logged with the parameters and swallowed, so a null result can mean
            // either that the DAL returned null or that the call failed.
            string methodName = className + ".getGetCustomerEquipments";
            string strParameterValues = string.Empty;
            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user);
                if (isTraceLogEnabled)
                {
                    // isLookup, pageSize, index and DataLanguage are not part of the logged
                    // parameters.
                    strParameterValues = "Parameters -searchText: " + searchText + Environment.NewLine + "companyName: " + companyName + Environment.NewLine + "customer: " + customer + Environment.NewLine + "addEquipment: " + isAddEquipment.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                EquipmentDAL objEquipnentDAL = new EquipmentDAL();
                // The paging values and the lookup and add-equipment switches are integers passed
                // through unchanged; their meaning is decided in EquipmentDAL.SearchEquipments.
                EquipmentInfo[] objEquipmentInfo = objEquipnentDAL.SearchEquipments(companyName, searchText, customer, user, isLookup, pageSize, index, isAddEquipment, DataLanguage);

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_END);
                }

                // Returned as the DAL gave it; no mapping or filtering happens here.
                return objEquipmentInfo;
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "searchText:" + searchText + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "customer:" + customer + Environment.NewLine;
                }
                // After this entry the exception is not rethrown, and control falls through to the
                // final return null.
                LogUtility.AddLogDetails(user, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
            }
            return null; 
        }

        /// <summary>
        /// Adds one equipment record through EquipmentDAL.AddEquipment and returns the
        /// EquipmentInfo the DAL gives back. equipmentInfo must not be null, since both the trace
        /// text and the exception text read its fields. Unlike the search methods next to it, this
        /// method logs failures and rethrows them.
        /// </summary>
        public static EquipmentInfo QuickAddEquipment(string EmployeeNo, EquipmentInfo equipmentInfo, string DataLanguage, string CultureID)
        {
            string methodName = className + ".QuickAddEquipment";
            EquipmentInfo objEquipmentInfo = null;
            string strParameterValues = string.Empty;

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isTraceLogEnabled)
                {
                    // Only customer, unit, model, manufacturer, serial number and line of business
                    // go into the log text; other fields of equipmentInfo go to the DAL but are
                    // not logged.
                    strParameterValues = "Parameters - " + Environment.NewLine 
                        + "Customer:" + equipmentInfo.Customer + Environment.NewLine
                        + "UnitNumber:" + equipmentInfo.UnitNumber + Environment.NewLine
                        + "ModelCode:" + equipmentInfo.ModelCode + Environment.NewLine
                        + "Manufacturer:" + equipmentInfo.Manufacturer + Environment.NewLine
                        + "SerialNo:" + equipmentInfo.SerialNo + Environment.NewLine
                        + "LineOfBusiness:" + equipmentInfo.LineOfBusiness ;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                EquipmentDAL objEquipmentDAL = new EquipmentDAL();
                // DataLanguage and CultureID are passed as given; no ERP culture lookup happens
                // here, unlike in the service order methods.
                objEquipmentInfo = objEquipmentDAL.AddEquipment(EmployeeNo, equipmentInfo, DataLanguage, CultureID);

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
                // Returned inside the try, so the value leaves the method only when both the DAL
                // call and the end entry succeed.
                return objEquipmentInfo;

            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters - " + Environment.NewLine
                        + "Customer:" + equipmentInfo.Customer + Environment.NewLine
                        + "UnitNumber:" + equipmentInfo.UnitNumber + Environment.NewLine
                        + "ModelCode:" + equipmentInfo.ModelCode + Environment.NewLine
                        + "Manufacturer:" + equipmentInfo.Manufacturer + Environment.NewLine
                        + "SerialNo:" + equipmentInfo.SerialNo + Environment.NewLine
                        + "LineOfBusiness:" + equipmentInfo.LineOfBusiness;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Returns model suggestions as an array with one Models entry per row of the first table,
        /// or null when there are no rows. Exceptions are logged and rethrown.
        /// </summary>
        public static Models[] getModelsForAutoSuggest(string employeeNo, string companyName, string searchText, int noOfRecords, string DataLanguage)
        {
            string methodName = className + ".getModelsForAutoSuggest";
            string strParameterValues = string.Empty;
            Models[] objModels = null;

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isTraceLogEnabled)
                {
                    // searchText must not be null, because ToString is called on it to build the
                    // log text.
                    strParameterValues = "Parameters -strSearchText:" + searchText.ToString() + Environment.NewLine + "noOfRecords:" + noOfRecords.ToString() + Environment.NewLine +
                        "companyName:" + companyName + ",employeeNo:" + employeeNo;

                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                EquipmentDAL objEquipmentDAL = new EquipmentDAL();
                DataSet ds = objEquipmentDAL.GetModelsForAutoSuggest(employeeNo, companyName, searchText, noOfRecords, DataLanguage);
                // A DataSet without tables makes Tables[0] throw IndexOutOfRangeException. This
                // method has no special catch for that, so the general catch logs it and rethrows
                // it unchanged.
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count and filled by the running index i, so
                    // entry n comes from row n: e.g. five rows give five entries.
                    objModels = new Models[ds.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objModels[i] = new Models();
                        // Convert.ToString turns DBNull into an empty string, so a missing value
                        // becomes empty text and no row fails on a null column.
                        objModels[i].ModelCode = Convert.ToString(dr["ModelCode"]);
                        objModels[i].ModelDescription = Convert.ToString(dr["ModelDescription"]);
                        objModels[i].ManufacturerCode = Convert.ToString(dr["ManufacturerCode"]);
                        objModels[i].ManufacturerDescription = Convert.ToString(dr["ManufacturerDescription"]);
                        objModels[i].EquipmentType = Convert.ToString(dr["EquipmentType"]);
                        objModels[i].ProductCategory = Convert.ToString(dr["ProductCategory"]);
                        objModels[i].LOBCode = Convert.ToString(dr["LOBCode"]);
                        objModels[i].LOBDescription = Convert.ToString(dr["LOBDescription"]);
                        i++;
                    }
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "Parameters -strSearchText:" + searchText.ToString() + Environment.NewLine + "noOfRecords:" + noOfRecords.ToString() + Environment.NewLine +
                        "companyName:" + companyName + ",employeeNo:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return objModels;
        }
        /// <summary>
        /// Passes the equipment search, with its unit, serial, customer machine, configuration and
        /// paging filters, to EquipmentDAL.GetEquipments and returns the array. EmployeeNo is used
        /// only for logging and is not passed on. Exceptions are logged and swallowed, so null
        /// comes back both for a failed call and for a null DAL result.
        /// </summary>
        public static EquipmentInfo[] GetEquipments(string companyName, string searchText, string customer, string EmployeeNo, int NoOfRecords, string unitNo, string serialNo, string custMachineCode, int pageIndex, int pageSize, string ConfigurationCode, string DataLanguage)
        {
            string methodName = className + ".GetEquipments";
            string strParameterValues = string.Empty;
            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isTraceLogEnabled)
                {
                    // Only search text, company and customer are logged; the other filters are
                    // passed on but not recorded.
                    strParameterValues = "Parameters -searchText: " + searchText + Environment.NewLine + "companyName: " + companyName + Environment.NewLine + "customer: " + customer + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, strParameterValues);
                }

                EquipmentDAL objEquipnentDAL = new EquipmentDAL();
                // NoOfRecords is passed together with pageIndex and pageSize; how these combine is
                // decided in the DAL.
                EquipmentInfo[] objEquipmentInfo = objEquipnentDAL.GetEquipments(companyName, searchText, customer, NoOfRecords,
                    unitNo, serialNo, custMachineCode, pageIndex, pageSize, ConfigurationCode, DataLanguage);

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                }

                return objEquipmentInfo;
            }
            catch (Exception ex)
            {
                if (strParameterValues == string.Empty)
                {
                    strParameterValues = "searchText:" + searchText + Environment.NewLine + "companyName:" + companyName + Environment.NewLine + "customer:" + customer + Environment.NewLine;
                }
                // As in getGetCustomerEquipments, the exception is logged and not rethrown.
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterValues, string.Empty, ex.Message, ex.StackTrace);
            }
            // Reached only after the catch, since on success the try block returns directly.
            return null;
        }
    }
}
