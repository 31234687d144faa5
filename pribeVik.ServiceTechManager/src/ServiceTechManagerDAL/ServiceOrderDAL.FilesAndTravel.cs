/*
 * Runs stored procedures for service orders. They read unactioned counts and offline task lists,
 * check for a clock-in entry, and save or fetch uploaded files, image annotations and travel
 * estimates. Each public method turns its arguments into a SqlParameter array, runs one procedure
 * through SqlHelper against either the eXtend or the pribeVik connection string, and returns a
 * scalar, a DataSet, or an id read from the first result row. Most methods log start and end only
 * when trace logging is on for the employee, but every method logs its inputs on any exception and
 * then rethrows. The methods share only className and the ApplicationParameters singleton, so they
 * can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.Common;
using pribeVik.Common.Core;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Settings;
using pribeVik.OrganisationManager.DataContracts;
using Employee = pribeVik.OrganisationManager.DataContracts.Employee;

namespace pribeVik.ServiceTechManagerDAL
{
    public partial class ServiceOrderDAL
    {
        #region GetAllUnactionedData
        /// <summary>
        /// This method will return the count of unactioned records
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="ServiceCenter"></param>
        /// <param name="EmployeeNum"></param>
        /// <returns></returns>
        public string GetAllUnactionedData(string Company, string ServiceCenter, string EmployeeNum)
        {
            // methodName puts the class name in front of the method name so log entries show where
            // they came from. inputParameters stays empty unless start logging runs, and the catch
            // block uses that emptiness to decide whether to build it.
            String methodName = className + ".GetAllUnactionedData";
            String inputParameters = String.Empty;
            String returnValue = String.Empty;
            try
            {
                // Trace logging needs both the global switch and the per-employee check to be
                // true. The flag is declared inside the try block, so the catch cannot read it,
                // which is why the catch tests inputParameters instead.
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNum);
                if (isLogEnabled)
                {
                    inputParameters = "Parameters -"
                    + "Company:" + Company
                    + Environment.NewLine + "ServiceCenter:" + ServiceCenter
                    + Environment.NewLine + "EmployeeNum:" + EmployeeNum
                    + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                #region Get Data      
                // The three values are bound by the parameter names held in LocalDBProperties and
                // passed exactly as given, with no trimming or null checks.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_CompanyName,Company),
                                                    new SqlParameter(LocalDBProperties.Param_ServiceCenter,ServiceCenter),
                                                    new SqlParameter(LocalDBProperties.Param_EmployeeNum, EmployeeNum)
                                               };
                // Runs against the eXtend database, not the pribeVik one. The scalar is turned
                // into text, so a count of 3 comes back as "3". A null scalar makes ToString throw
                // a NullReferenceException, which the catch below logs and rethrows.
                returnValue = SqlHelper.ExecuteScalar(ApplicationParameters.Instance.eXtendConnectionString,
                                                                     LocalDBProperties.GET_ALL_UNACTIONED_DATA, parameters).ToString();

                #endregion
                // The end entry is written only when the start entry was, so each traced call has
                // a matching start/end pair.
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the same text that start logging would have made. This way an exception
                // entry always carries the inputs, even when trace logging was off or the failure
                // came before the text was built.
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters -"
                    + "Company:" + Company
                    + Environment.NewLine + "ServiceCenter:" + ServiceCenter
                    + Environment.NewLine + "EmployeeNum:" + EmployeeNum
                    + Environment.NewLine;
                }
                // Exception logging does not depend on isLogEnabled; every failure is recorded
                // before it leaves the method.
                LogUtility.AddLogDetails(EmployeeNum, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception and its stack trace for the caller, so
                // the return below runs only on success.
                throw;
            }
            return returnValue;
        }
        #endregion

        #region GetAllTaskOffline
        /// <summary>
        /// This method will return the details of all task
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="ServiceOrderAndSOS"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public DataSet GetAllTaskOffline(string Company, string ServiceOrderAndSOS, string employeeNo)
        {
            String methodName = className + ".GetAllTaskOffline";
            String inputParameters = String.Empty;
            DataSet returnValue = null;
            try
            {
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    // Only Company and ServiceOrderAndSOS go into the log text. The employee
                    // number is used only as the owner of the log entry.
                    inputParameters = "Parameters -"
                    + "Company:" + Company
                    + Environment.NewLine + "ServiceOrderAndSOS" + ServiceOrderAndSOS;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                #region Get Data      
                // ServiceOrderAndSOS is passed as one string in one parameter. This method does
                // not split, trim or check it, so its format is whatever the procedure accepts.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_CompanyName,Company),
                                                    new SqlParameter(LocalDBProperties.Param_SO_SOSNumbers, ServiceOrderAndSOS)
                                               };
                // Reads from the eXtend database and returns the DataSet unchanged; callers read
                // its tables themselves.
                returnValue = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.eXtendConnectionString,
                                                                     LocalDBProperties.GetALLTASKFROMSERVICEORDEROFFLINE, parameters);

                #endregion
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (Exception ex)
            {
                // Same fallback as in the other methods: the inputs are logged with the exception
                // even when trace logging was off.
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters -"
                    + "Company:" + Company
                    + Environment.NewLine + "ServiceOrderAndSOS" + ServiceOrderAndSOS;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnValue;
        }
        #endregion

        #region CheckClockInEntry
        /// <summary>
        /// This method will return the id for the currect clokedin task
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="Starttime"></param>
        /// <param name="ClockedinServiceCenter"></param>
        /// <param name="ClockedinCompany"></param>
        /// <returns></returns>
        public int CheckClockInEntry(Employee employee, DateTime Starttime, String ClockedinServiceCenter, String ClockedinCompany)
        {
            String methodName = className + ".CheckClockInEntry";
            String inputParameters = String.Empty;
            // Id is returned only after the scalar has been assigned, because every failure path
            // rethrows. The initial 0 is therefore never returned on its own.
            int Id = 0;
            try
            {
                // employee is dereferenced here for its EmployeeNo, so the method needs a non-null
                // Employee before anything else runs.
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLogEnabled)
                {
                    // The log records the caller's Starttime as passed, not the UTC value that is
                    // sent to the database.
                    inputParameters = "Parameters -"
                    + "Starttime:" + Starttime.ToString()
                    + Environment.NewLine + "ClockedinServiceCenter:" + ClockedinServiceCenter
                    + Environment.NewLine + "ClockedinCompany:" + ClockedinCompany
                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                // Starttime is converted with CurrentContext.GetUtctime. The conversion uses the
                // clocked-in company and service center together with the employee's time zone,
                // not the Company and ServiceCenter stored on the employee, as SaveTravel does.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_starttime,CurrentContext.GetUtctime(Starttime,employee.EmployeeNo,ClockedinCompany,ClockedinServiceCenter,employee.EmployeeTimeZone)),
                                                    new SqlParameter(LocalDBProperties.Param_ClockedInServiceCenter,ClockedinServiceCenter),
                                                    new SqlParameter(LocalDBProperties.Param_ClockedInCompany,ClockedinCompany),
                                                    new SqlParameter(LocalDBProperties.Param_EmployeeNumber,employee.EmployeeNo)
                                               };
                // The (int) cast is an unboxing, so the procedure must return a boxed Int32. A
                // null scalar throws a NullReferenceException and a different numeric type, such
                // as long or decimal, throws an InvalidCastException; both are logged and rethrown
                // below.
                Id = (int)SqlHelper.ExecuteScalar(ApplicationParameters.Instance.pribeVikConnectionString,
                                                                     LocalDBProperties.CHECKCLOCKINSERVICETECH, parameters);


                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the logged inputs from the raw Starttime, which matches what start
                // logging writes.
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters -"
                    + "Starttime:" + Starttime.ToString()
                    + Environment.NewLine + "ClockedinServiceCenter:" + ClockedinServiceCenter
                    + Environment.NewLine + "ClockedinCompany:" + ClockedinCompany
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                // Rethrows after logging, so callers never receive a default Id of 0 for a failed
                // lookup.
                throw;
            }
            return Id;
        }

        #endregion

        #region Save Annotation Details
        /// <summary>
        /// This method will save the annotations performed on the image
        /// </summary>
        /// <param name="FileId"></param>
        /// <param name="Points"></param>
        /// <param name="comments"></param>
        /// <param name="AnnotationsDetailId"></param>
        public void SaveAnnotations(int FileId, byte[] Points, string comments, string AnnotationsDetailId, string employeeNo)
        {
            String methodName = className + ".SaveAnnotations";
            String inputParameters = String.Empty;
            try
            {
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    // Only FileId and AnnotationsDetailId are logged; the Points bytes and the
                    // comment text are kept out of the log.
                    inputParameters = "Parameters - "
                                    + "FileId:" + FileId.ToString()
                                    + Environment.NewLine + "AnnotationsDetailId:" + AnnotationsDetailId
                                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                #region Parameter
                // Points goes in as a byte array and AnnotationsDetailId as a string. No value is
                // trimmed or checked before the insert.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_FileId, FileId),
                                                    new SqlParameter(LocalDBProperties.Param_Points, Points),
                                                    new SqlParameter(LocalDBProperties.Param_Comments, comments),
                                                    new SqlParameter(LocalDBProperties.Param_AnnotationsDetailId, AnnotationsDetailId)
                                               };
                // ExecuteNonQuery's affected-row count is discarded. Because the method returns
                // nothing, a caller learns of a failed save only through the exception that is
                // rethrown below.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString,
                                                            LocalDBProperties.pribeVik_InsertAnnotationdetails, parameters);
                #endregion

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (Exception ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - "
                                    + "FileId:" + FileId.ToString()
                                    + Environment.NewLine + "AnnotationsDetailId:" + AnnotationsDetailId
                                    + Environment.NewLine;
                }
                // Exception entries for annotations use the same FileId and AnnotationsDetailId
                // text as the start entry.
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region Save Files Details
        /// <summary>
        /// This method will save the uploaded files details
        /// </summary>
        /// <returns></returns>
        public int SaveFilesDetails(string Company, string EmployeeNo, int FileId, string EmployeeName, string ServiceOrderNumber, string ServiceOrderSegment,
                                    string FileName, byte[] AnnotationsFileData, string FileType, DateTime DateUploaded, string Title)
        {
            String methodName = className + ".SaveFilesDetails";
            String inputParameters = String.Empty;
            DataSet returnResult = null;
            // idnumber stays 0 when the procedure returns a table with no rows, so 0 is the "no id
            // returned" result for callers.
            int idnumber = 0;
            try
            {
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isLogEnabled)
                {
                    // The log labels Company as ClockedinCompany; the value is the same Company
                    // argument that is sent to the database.
                    inputParameters = "Parameters - "
                    + "ServiceOrder:" + ServiceOrderNumber
                    + Environment.NewLine + "ServiceOrderSegment:" + ServiceOrderSegment
                    + Environment.NewLine + "ClockedinCompany:" + Company
                    + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                // Every string is trimmed except Title, so a null Company, EmployeeNo,
                // EmployeeName, order, segment, FileName or FileType throws a
                // NullReferenceException before the database is reached. AnnotationsFileData goes
                // in as raw bytes. Each row saved here is sent with both upload flags false and
                // the staging file id as the string "0".
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_Company,Company.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_employeeid,EmployeeNo.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_FileId,FileId),
                                                    new SqlParameter(LocalDBProperties.Param_employeename,EmployeeName.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_ServiceOrder,ServiceOrderNumber.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_sosnumber, ServiceOrderSegment.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_FileName,FileName.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_AnnotationsFileData,AnnotationsFileData),
                                                    new SqlParameter(LocalDBProperties.Param_FileType,FileType.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_CreatedDate,DateUploaded),
                                                    new SqlParameter(LocalDBProperties.Param_Title,Title),
                                                    new SqlParameter(LocalDBProperties.Param_FileUploadedToStaging, false),
                                                    new SqlParameter(LocalDBProperties.Param_IsIDMUpload, false),
                                                    new SqlParameter(LocalDBProperties.Param_StagingFileID,"0")
                                               };

                // Blocks the calling thread for 1000 ms before every save, so each call takes at
                // least one second longer than the database work.
                System.Threading.Thread.Sleep(1000);
                // The save procedure is read as a DataSet because the new file's id comes back in
                // a result row, not through an output parameter.
                returnResult = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                        LocalDBProperties.pribeVik_SaveFilesdetails, parameters);
                // Rows.Count > 0 guards Rows[0], but Tables[0] on a DataSet with no tables throws
                // an IndexOutOfRangeException from DataTableCollection's indexer. That is the case
                // the first catch looks for.
                if (returnResult != null && returnResult.Tables[0].Rows.Count > 0)
                {
                    // The FileId cell goes through ToString and then Convert.ToInt32. For example,
                    // 42 becomes "42" and then 42. A DBNull cell becomes "", which throws a
                    // FormatException and is handled by the general catch.
                    idnumber = Convert.ToInt32(returnResult.Tables[0].Rows[0]["FileId"].ToString());
                }

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (System.IndexOutOfRangeException ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - "
                    + "ServiceOrder:" + ServiceOrderNumber
                    + Environment.NewLine + "ServiceOrderSegment:" + ServiceOrderSegment
                    + Environment.NewLine + "ClockedinCompany:" + Company
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                // A match on the stack-trace text means the missing result table caused the
                // failure. That case is replaced by a plain Exception with a fixed message, which
                // carries no inner exception. Any other IndexOutOfRangeException is rethrown
                // unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                // All remaining failures, including null arguments and FormatException from the id
                // conversion, are logged and rethrown as they are.
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - "
                    + "ServiceOrder:" + ServiceOrderNumber
                    + Environment.NewLine + "ServiceOrderSegment:" + ServiceOrderSegment
                    + Environment.NewLine + "ClockedinCompany:" + Company
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return idnumber;
        }
        #endregion

        #region Save Travel Details
        /// <summary>
        /// This method will save the travel details
        /// </summary>
        /// <returns></returns>
        public int SaveTravel(double SourceLat, double SourceLon, double DestinationLat, double DestinationLon, decimal EstimatedHours, decimal EstimateMiles,
                              int FileID, int TimeLogID, int OtherLineno, string WO, string WOSeg, DateTime WOstarttime, DateTime WOendtime, Employee employee)
        {
            DataSet returnResult = null;
            // TravelDetailID stays 0 when the procedure returns no rows, just as idnumber does in
            // SaveFilesDetails.
            int TravelDetailID = 0;
            String methodName = className + ".SaveTravel";
            String inputParameters = String.Empty;
            try
            {
                // employee is dereferenced here and again for the UTC conversion, so it must not
                // be null.
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employee.EmployeeNo);
                if (isLogEnabled)
                {
                    // The log shows the order, segment, FileID and TimeLogID but none of the
                    // coordinates, estimates or times.
                    inputParameters = "Parameters- "
                    + "ServiceOrder:" + WO
                    + Environment.NewLine + "ServiceOrderSegment:" + WOSeg
                    + Environment.NewLine + "FileID:" + FileID.ToString()
                    + Environment.NewLine + "TimeLogID:" + TimeLogID.ToString()
                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                #region Parameter
                // Coordinates are sent as double and the hour and mile estimates as decimal. The
                // start and end times are converted to UTC using the employee's own Company,
                // ServiceCenter and time zone. Unlike SaveFilesDetails, none of the strings are
                // trimmed.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_SourceLat,SourceLat),
                                                    new SqlParameter(LocalDBProperties.Param_SourceLon,SourceLon),
                                                    new SqlParameter(LocalDBProperties.Param_FileId,FileID),
                                                    new SqlParameter(LocalDBProperties.Param_DestinationLat,DestinationLat),
                                                    new SqlParameter(LocalDBProperties.Param_DestinationLon,DestinationLon),
                                                    new SqlParameter(LocalDBProperties.Param_EstimatedHours,EstimatedHours),
                                                    new SqlParameter(LocalDBProperties.Param_EstimatedMiles,EstimateMiles),
                                                    new SqlParameter(LocalDBProperties.Param_OtherLineNo,OtherLineno),
                                                    new SqlParameter(LocalDBProperties.Param_TimeLogID,TimeLogID),
                                                    new SqlParameter(LocalDBProperties.Param_ServiceOrder,WO),
                                                    new SqlParameter(LocalDBProperties.Param_ServiceSegment,WOSeg),
                                                    new SqlParameter(LocalDBProperties.Param_EstimatedStartTime,CurrentContext.GetUtctime(WOstarttime,employee.EmployeeNo,employee.Company,employee.ServiceCenter,employee.EmployeeTimeZone)),
                                                    new SqlParameter(LocalDBProperties.Param_EstimatedEndTime,CurrentContext.GetUtctime(WOendtime,employee.EmployeeNo,employee.Company,employee.ServiceCenter,employee.EmployeeTimeZone))
                                               };
                // Read as a DataSet so the new travel record's id can be taken from the first row.
                returnResult = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                            LocalDBProperties.pribeVik_SaveTraveldetails, parameters);
                #endregion
                if (returnResult != null && returnResult.Tables[0].Rows.Count > 0)
                {
                    // For example, a returned cell of 17 becomes "17" and then 17. An empty or
                    // DBNull cell throws a FormatException, which the general catch logs and
                    // rethrows.
                    TravelDetailID = Convert.ToInt32(returnResult.Tables[0].Rows[0]["TravelDetailID"].ToString());
                }

                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (System.IndexOutOfRangeException ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters- "
                    + "ServiceOrder:" + WO
                    + Environment.NewLine + "ServiceOrderSegment:" + WOSeg
                    + Environment.NewLine + "FileID:" + FileID.ToString()
                    + Environment.NewLine + "TimeLogID:" + TimeLogID.ToString()
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                // Only a failure inside DataTableCollection's indexer is replaced; every other
                // IndexOutOfRangeException keeps its original type and stack.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                throw;
            }
            catch (Exception ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters- "
                    + "ServiceOrder:" + WO
                    + Environment.NewLine + "ServiceOrderSegment:" + WOSeg
                    + Environment.NewLine + "FileID:" + FileID.ToString()
                    + Environment.NewLine + "TimeLogID:" + TimeLogID.ToString()
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employee.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return TravelDetailID;
        }
        #endregion

        #region Get Annotation Details
        /// <summary>
        /// This method will return the annotations performed on the image
        /// </summary>
        /// <param name="FileId"></param>
        public DataSet GetAnnotationDetails(int FileId)
        {
            // This read has no start or end trace logging; it writes to the log only on failure.
            DataSet returnResult = null;
            String methodName = className + ".GetAnnotationDetails";
            String inputParameters = String.Empty;
            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_FileId, FileId)
                                               };
                // Returns every annotation row the procedure gives for FileId, unchanged.
                returnResult = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                        LocalDBProperties.pribeVik_GetAnnotationdetails, parameters);
            }
            catch (Exception ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - " + "FileId: " + FileId.ToString();
                }
                // No employee number is passed in, so the exception entry is recorded under the
                // literal owner "employee".
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnResult;
        }
        #endregion

        #region Get Files Details
        /// <summary>
        /// This method will return the Files details
        /// </summary>
        /// <returns></returns>
        public DataSet GetFilesDetails(string Company, string ServiceOrderNumber, string ServiceOrderSegment, string FileName, String employeeNo)
        {
        
            String methodName = className + ".GetFilesDetails";
            String inputParameters = String.Empty;
            DataSet returnResult = null;

            try
            {
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (isLogEnabled)
                {
                    inputParameters = "Parameters - "
                    + "ServiceOrderSegment:" + ServiceOrderNumber
                    + Environment.NewLine + "ServiceOrderSegment:" + ServiceOrderSegment
                    + Environment.NewLine + "ClockedinCompany:" + Company
                    + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                // All four values are trimmed, so any null argument throws a
                // NullReferenceException before the query and is logged by the catch. FileName is
                // sent along with the order and segment as part of the lookup.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_Company,Company.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_ServiceOrder,ServiceOrderNumber.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_sosnumber,ServiceOrderSegment.Trim()),
                                                    new SqlParameter(LocalDBProperties.Param_FileName,FileName.Trim())
                                               };
                // The DataSet is returned as-is; an empty table means no matching file rows.
                returnResult = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                         LocalDBProperties.pribeVik_GetFilesDetails, parameters);
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
            }
            catch (Exception ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - "
                    + "ServiceOrderSegment:" + ServiceOrderNumber
                    + Environment.NewLine + "ServiceOrderSegment:" + ServiceOrderSegment
                    + Environment.NewLine + "ClockedinCompany:" + Company
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnResult;
        }
        #endregion

        #region Get Files details by FileId
        /// <summary>
        /// This method will return the Files details by file id
        /// </summary>
        /// <returns></returns>
        public DataSet GetFilesDetailsbyFileId(int FileId)
        {
            string inputParameters = String.Empty;
            String methodName = className + ".GetFilesDetailsbyFileId";
            DataSet returnResult = null;

            try
            {
                // Looks up file details by id alone. As in GetAnnotationDetails, nothing is logged
                // unless the call fails.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                    new SqlParameter(LocalDBProperties.Param_FileId,FileId)
                                               };
                returnResult = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString,
                                                         LocalDBProperties.pribeVik_GetFilesDetailsbyFileId, parameters);
            }
            catch (Exception ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - " + "FileId: " + FileId.ToString();
                }
                // With no employee number available, failures are logged under the literal owner
                // "employee".
                LogUtility.AddLogDetails("employee", methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnResult;
        }
        #endregion
        #region GetSOSAction
        /// <summary>
        /// This method will return the SOS action
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="EmployeeNo"></param>
        /// <param name="SO"></param>
        /// <param name="SOS"></param>
        /// <returns></returns>
        public string GetSOSAction(string Company, string EmployeeNo, string SO, string SOS)
        {
            string methodName = className + ".GetSOSAction";
            string inputParameters = String.Empty;
            try
            {
                // The same two-part check as in the other methods decides whether start and end
                // entries are written for this employee.
                Boolean isLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (isLogEnabled)
                {
                    inputParameters = "Parameters - "
                    + "Company:" + Company
                    + Environment.NewLine + "EmployeeNo :" + EmployeeNo
                    + Environment.NewLine + "SO:" + SO
                    + Environment.NewLine + "SOS:" + SOS
                    + Environment.NewLine;
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START,
                        inputParameters, String.Empty, String.Empty, String.Empty);
                }
                DataSet _resultSet = new DataSet();
                // Company, employee, order and segment are passed untrimmed to the procedure that
                // returns the segment's action row.
                SqlParameter[] parameters = new SqlParameter[]
                                               {
                                                     new SqlParameter(LocalDBProperties.Param_Company,Company),
                                                     new SqlParameter(LocalDBProperties.Param_EmployeeNo,EmployeeNo),
                                                     new SqlParameter(LocalDBProperties.Param_ServiceOrder,SO),
                                                     new SqlParameter(LocalDBProperties.Param_ServiceSegment,SOS)
                                               };
                _resultSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString
                                                                            , LocalDBProperties.pribeVik_GetSOSAction, parameters);
                // The end entry is written before the result is examined. A failure in Tables[0]
                // below would therefore leave both an end entry and an exception entry for one
                // call.
                if (isLogEnabled)
                {
                    LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END,
                           String.Empty, String.Empty, String.Empty, String.Empty);
                }
                // Only the first row's TaskStatus is used, even when several rows come back. No
                // rows gives "", and a DBNull status also gives "" through ToString, so callers
                // cannot tell the two apart.
                if (_resultSet != null && _resultSet.Tables[0].Rows.Count > 0)
                {
                    return _resultSet.Tables[0].Rows[0]["TaskStatus"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                if (inputParameters == String.Empty)
                {
                    inputParameters = "Parameters - "
                    + "Company:" + Company
                    + Environment.NewLine + "EmployeeNo :" + EmployeeNo
                    + Environment.NewLine + "SO:" + SO
                    + Environment.NewLine + "SOS:" + SOS
                    + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION,
                         inputParameters, String.Empty, ex.Message, ex.StackTrace);
                // Rethrows after logging; the method never returns a default value on failure.
                throw;
            }
        }
        #endregion
    }
}
