/*
 * Reads and writes document records (uploaded files, their annotations, upload counts and document
 * counts) by running stored procedures through SqlHelper, mostly on the pribeVik connection
 * string; the two static count methods use the XI connection string instead. Every method follows
 * the same pattern. It decides once whether to trace this employee, logs a start entry with a text
 * dump of its inputs, binds SqlParameters and runs one procedure, then logs an end entry. On any
 * exception it builds the input dump if tracing had not already built it, logs the exception
 * unconditionally and rethrows. The only shared state is the static class name used to prefix log
 * method names.
 */
using System;
using pribeVik.DataLibrary;
using System.Data;
using pribeVik.Logging;
using pribeVik.Common.Core;

namespace pribeVik.ServiceTechManager.ServiceManagerDAL
{
	public class DocumentDAL
	{
		#region Variables

		/// <summary>
		/// Prefix for every log method name, e.g. "DocumentDAL.SaveAnnotations". It is static so
		/// the static count methods can use it too.
		/// </summary>
		private static string className = "DocumentDAL";

		#endregion

		/// <summary>
		/// Runs the annotation insert procedure with the file id, the raw point bytes, the comments
		/// and the detail id, and returns nothing. The point bytes are never logged; only the id
		/// and comment fields are.
		/// </summary>
		public void SaveAnnotations(int FileId, byte[] Points, string comments, string AnnotationsDetailId, string employeeNo)
		{
			string methodName = className + ".SaveAnnotations";
			string parameters = string.Empty;
			try
			{
				// The && short-circuits, so the per-employee lookup runs only when logging is
				// globally enabled. Because the flag is computed inside the try, a failure in the
				// lookup itself still reaches the catch and is logged as an exception.
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

				if (getEmpForTraceLog)
				{
					parameters = "Parameters - FileId:" + FileId.ToString() + System.Environment.NewLine +
						"AnnotationsDetailId:" + AnnotationsDetailId + System.Environment.NewLine +
						"comments:" + comments + System.Environment.NewLine;

					// The start entry carries the dump built above. The catch block reuses that
					// same string instead of building it again.
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}


				// Exactly four parameters, bound in this order. The procedure matches them by the
				// names held in LocalDBProperties, not by their position.
				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[4];
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileId, FileId);
				paras[1] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Points, Points);
				paras[2] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Comments, comments);
				paras[3] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_AnnotationsDetailId, AnnotationsDetailId);

				// A non-query call, so any row count the procedure reports is ignored. The method
				// returns normally whether or not a row was written.
				SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.pribeVik_InsertAnnotationdetails, paras);


				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}
			}
			catch (Exception exp)
			{
				// An empty string means tracing was off, so no dump exists yet. The dump is built
				// here so the exception entry still records the inputs. When tracing was on, the
				// start entry's string is reused unchanged.
				if (parameters == string.Empty)
				{
					parameters = "Parameters - FileId:" + FileId.ToString() + System.Environment.NewLine +
						"AnnotationsDetailId:" + AnnotationsDetailId + System.Environment.NewLine +
						"comments:" + comments + System.Environment.NewLine;
				}

				// Exception entries are written whatever the trace flag says, so failures are
				// logged even for employees who are not traced.
				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				// A bare throw rethrows the same exception with its original stack trace, so
				// callers see the database or argument error itself.
				throw;
			}
		}

		/// <summary>
		/// Saves one uploaded file's metadata and bytes through the save-files procedure and
		/// returns the FileId from the first row of its result. It returns 0 when the procedure
		/// gives back no table or no rows. The IDM-upload flag is always sent as false here, and
		/// StagingFileID is passed through as given.
		/// </summary>
		public int SaveFilesDetails(string Company, string EmployeeNo, int FileId, string EmployeeName, string ServiceOrderNumber, string ServiceOrderSegment, string FileName, byte[] AnnotationsFileData, string FileType, DateTime DateUploaded, string Title, bool FileUploadedToStaging, int StagingFileID)
		{
			string methodName = className + ".SaveFilesDetails";
			string parameters = string.Empty;
			DataSet _dataSet = null;
			int FileIDLocal = 0;
			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo));

				if (getEmpForTraceLog)
				{
					// Each nullable input is replaced by an empty string, so building this dump
					// cannot throw even when the Trim calls below will. Title needs no guard
					// because concatenating a null string yields nothing.
					parameters = "Parameters - ServiceOrderSegment:" + (ServiceOrderNumber != null ? ServiceOrderNumber : string.Empty) + System.Environment.NewLine +
					"ServiceOrderSegment:" + (ServiceOrderSegment != null ? ServiceOrderSegment : string.Empty) + System.Environment.NewLine +
					"ClockedinCompany:" + (Company != null ? Company : string.Empty) + System.Environment.NewLine +
					"EmployeeNo:" + (EmployeeNo != null ? EmployeeNo : string.Empty) + System.Environment.NewLine +
					"FileId:" + FileId.ToString() + System.Environment.NewLine +
					"EmployeeName:" + (EmployeeName != null ? EmployeeName : string.Empty) + System.Environment.NewLine +
					"FileName:" + (FileName != null ? FileName : string.Empty) + System.Environment.NewLine +
					"FileType:" + (FileType != null ? FileType : string.Empty) + System.Environment.NewLine +
					"DateUploaded:" + DateUploaded.ToString() + System.Environment.NewLine +
					"Title:" + Title;

					LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}


				// Fourteen parameters. Every string input except Title is trimmed, so a null
				// Company, EmployeeNo, EmployeeName, service order, segment, FileName or FileType
				// throws NullReferenceException here. That exception is then logged and rethrown.
				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[14];
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Company, Company.Trim());
				paras[1] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_employeeid, EmployeeNo.Trim());
				paras[2] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileId, FileId);
				paras[3] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_employeename, EmployeeName.Trim());
				paras[4] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_ServiceOrder, ServiceOrderNumber.Trim());
				paras[5] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_sosnumber, ServiceOrderSegment.Trim());
				paras[6] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileName, FileName.Trim());
				paras[7] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_AnnotationsFileData, AnnotationsFileData);
				paras[8] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileType, FileType.Trim());
				paras[9] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_CreatedDate, DateUploaded);
				paras[10] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Title, Title);
				paras[11] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileUploadedToStaging, FileUploadedToStaging);
				// The IDM-upload flag is fixed to false for every save made through this method.
				// UpdateIDMUploadStatus is the method in this class that sends a status value for
				// that upload.
				paras[12] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_IsIDMUpload, false);
				paras[13] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_StagingFileID, StagingFileID);
				// Blocks the calling thread for one second before every save, so each call takes
				// at least that long plus the procedure time.
				System.Threading.Thread.Sleep(1000);
				
				_dataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.pribeVik_SaveFilesdetails, paras);

				// These guards make a missing dataset, an empty table list or a zero-row result
				// leave FileIDLocal at 0 instead of throwing.
				if (_dataSet != null && _dataSet.Tables.Count > 0 && _dataSet.Tables[0].Rows.Count > 0)
				{
					// The FileId cell is read as text and parsed. A value of 42 becomes "42" and
					// then 42, while a DBNull cell becomes "" and makes Convert.ToInt32 throw
					// FormatException, which is logged and rethrown.
					FileIDLocal = Convert.ToInt32(_dataSet.Tables[0].Rows[0]["FileId"].ToString());
				}


				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters = "Parameters - ServiceOrderSegment:" + (ServiceOrderNumber != null ? ServiceOrderNumber : string.Empty) + System.Environment.NewLine +
					"ServiceOrderSegment:" + (ServiceOrderSegment != null ? ServiceOrderSegment : string.Empty) + System.Environment.NewLine +
					"ClockedinCompany:" + (Company != null ? Company : string.Empty) + System.Environment.NewLine +
					"EmployeeNo:" + (EmployeeNo != null ? EmployeeNo : string.Empty) + System.Environment.NewLine +
					"FileId:" + FileId.ToString() + System.Environment.NewLine +
					"EmployeeName:" + (EmployeeName != null ? EmployeeName : string.Empty) + System.Environment.NewLine +
					"FileName:" + (FileName != null ? FileName : string.Empty) + System.Environment.NewLine +
					"FileType:" + (FileType != null ? FileType : string.Empty) + System.Environment.NewLine +
					"DateUploaded:" + DateUploaded.ToString() + System.Environment.NewLine +
					"Title:" + Title;
				}

				LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				throw;
			}
			// Reached only on success: either the id the procedure returned or 0 when no row came
			// back.
			return FileIDLocal;
		}

		/// <summary>
		/// Returns the annotation procedure's full dataset for one file id without inspecting it.
		/// It can be null if SqlHelper returns null, and callers must check for tables and rows
		/// themselves.
		/// </summary>
		public DataSet GetAnnotationDetails(int FileId, string employeeNo)
		{
			string methodName = className + ".GetAnnotationDetails";
			string parameters = string.Empty;
			DataSet _dataSet = null;

			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

				if (getEmpForTraceLog)
				{
					parameters = "Parameters - FileId:" + FileId.ToString() + System.Environment.NewLine;

					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}


				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileId, FileId);


				// The dataset is returned as-is; no column or row checks are made here, unlike the
				// save and count methods.
				_dataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.pribeVik_GetAnnotationdetails, paras);


				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters = "FileId:" + FileId.ToString() + System.Environment.NewLine;
				}

				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				throw;
			}

			return _dataSet;
		}

		/// <summary>
		/// Looks up file records by company, service order, segment, file name and PID and returns
		/// the raw dataset. All five inputs are trimmed, so none may be null. The log dump records
		/// only the company, order and segment.
		/// </summary>
		public DataSet GetFilesDetails(string Company, string ServiceOrderNumber, string ServiceOrderSegment, string FileName, string employeeNo, string PID)
		{
			string methodName = className + ".GetFilesDetails";
			string parameters = string.Empty;
			DataSet _dataSet = null;

			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

				if (getEmpForTraceLog)
				{
					// Plain concatenation, so a null value simply appears as nothing after its
					// label rather than throwing.
					parameters = "Parameters - ServiceOrderSegment:" + ServiceOrderNumber + System.Environment.NewLine +
												"ServiceOrderSegment:" + ServiceOrderSegment + System.Environment.NewLine +
												"ClockedinCompany:" + Company + System.Environment.NewLine;

					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}


				// Leading and trailing spaces are removed before binding, e.g. " SO123 " is sent
				// as "SO123". This lets padded values from callers still match.
				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[5];
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Company, Company.Trim());
				paras[1] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_ServiceOrder, ServiceOrderNumber.Trim());
				paras[2] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_sosnumber, ServiceOrderSegment.Trim());
				paras[3] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileName, FileName.Trim());
                paras[4] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_PID, PID.Trim());


                _dataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.pribeVik_GetFilesDetails, paras);



				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters = "Parameters - ServiceOrderSegment:" + ServiceOrderNumber + System.Environment.NewLine +
					"ServiceOrderSegment:" + ServiceOrderSegment + System.Environment.NewLine +
					"ClockedinCompany:" + Company + System.Environment.NewLine;
				}

				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				throw;
			}

			return _dataSet;
		}

		/// <summary>
		/// Fetches one file's record by its integer id and returns the procedure's dataset
		/// unchanged.
		/// </summary>
		public DataSet GetFilesDetailsbyFileId(int FileId, string employeeNo)
		{
			string methodName = className + ".GetFilesDetailsbyFileId";
			string parameters = string.Empty;
			DataSet _dataSet = null;

			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

				if (getEmpForTraceLog)
				{
					parameters = "Parameters - FileId" + FileId.ToString();

					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}

				// A single parameter: the file id, passed as an int.
				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[1];
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileId, FileId);


				_dataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.pribeVik_GetFilesDetailsbyFileId, paras);


				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters = "Parameters - FileId" + FileId.ToString();
				}

				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				throw;
			}

			return _dataSet;
		}

		/// <summary>Updates Is_IDM_UPLOAD</summary>
		public void UpdateIDMUploadStatus(string ServiceOrder, string SegmentNo, string StagingFileID, bool UploadStatus, string Idm_Pid, string employeeNo)
		{
			// Sends the IDM upload status for a staged file together with its IDM PID, returning
			// nothing. The StagingFileID string is bound to the FileId parameter name, and the
			// service order and segment are sent untrimmed.
			string methodName = className + ".UpdateIDMUploadStatus";
			string parameters = string.Empty;

            try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

				if (getEmpForTraceLog)
				{
					// The parts are joined with no separators, e.g. order "SO1", staging id "7"
					// and PID "P9" log as "ServiceOrder:SO1StagingFileID:7Idm_Pid:P9".
					parameters = 
						"ServiceOrder:" + ServiceOrder +
						"StagingFileID:" + StagingFileID +
						"Idm_Pid:" + Idm_Pid;

					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}

                System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[5];
				// The value stays a string here, so any conversion to the procedure's column type
				// is left to SQL Server when the command runs.
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileId, StagingFileID);
				paras[1] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_serviceorder, ServiceOrder);
				paras[2] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_segmentid, SegmentNo);
				paras[3] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Status, UploadStatus);
                paras[4] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_PID, Idm_Pid);


                // A non-query call. The boolean UploadStatus is sent as a bit-typed parameter
                // through SqlParameter's type inference.
                SqlHelper.ExecuteNonQuery(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.UpdateIDMUploadStatus, paras);

				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}
			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters = 
						"ServiceOrder:" + ServiceOrder +
						"StagingFileID:" + StagingFileID +
						"Idm_Pid:" + Idm_Pid;
				}

				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				throw;
			}
		}

		/// <summary>Gets the data of IDM_UPLOADED_COUNT table using the employeeID and company, one page at a time.</summary>
		public DataSet GetIDMUploadedData(string strEmpID, string company, int PageIndex, int PageSize)
        {
            // The log name ends in GetIDMUploadedCount rather than this method's own name, so
            // trace and exception entries for this method appear under that label.
            string methodName = 
                className + ".GetIDMUploadedCount";

            string parameters = string.Empty;

            DataSet _dataSet = null;
            try
            {
                bool getEmpForTraceLog = 
                    ( LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog( strEmpID ) );

                if ( getEmpForTraceLog )
                {
                    parameters = 
                        "Parameters - strEmpID:" + strEmpID + System.Environment.NewLine +
                        "companyName:" + company;

                    LogUtility.AddLogDetails( 
                        strEmpID, methodName, 
                        LoggingConstants.MSG_METHOD_START, parameters, "", "", "" );
                }

                System.Data.SqlClient.SqlParameter[] _paras = 
                    new System.Data.SqlClient.SqlParameter[4];

                _paras[0] =
                    new System.Data.SqlClient.SqlParameter( 
                        LocalDBProperties.Param_Company, company );

                _paras[1] =
                    new System.Data.SqlClient.SqlParameter(
                        LocalDBProperties.Param_EmployeeID, strEmpID );

                _paras[2] =
                    new System.Data.SqlClient.SqlParameter(
                        LocalDBProperties.Param_PageIndex, PageIndex );

                _paras[3] =
                    new System.Data.SqlClient.SqlParameter(
                        LocalDBProperties.Param_PageSize, PageSize );

                // Paging is done by the procedure. PageIndex and PageSize are passed through
                // unchecked, so zero or negative values reach it as they are. The dataset comes
                // back without inspection.
                _dataSet = 
                    SqlHelper.ExecuteDataset(
                        ApplicationParameters.Instance.pribeVikConnectionString,
                        LocalDBProperties.GetIDMUploadedCount, _paras );

                if ( getEmpForTraceLog )
                {
                    LogUtility.AddLogDetails( 
                        strEmpID, methodName, 
                        LoggingConstants.MSG_METHOD_END, "", "", "", "" );
                }
                
            }
            catch ( Exception exp )
            {
                if ( parameters == string.Empty )
                {
                    parameters = 
                        "Parameters - strEmpID:" + strEmpID + System.Environment.NewLine +
                        "companyName:" + company;
                }

                LogUtility.AddLogDetails( 
                    strEmpID, methodName, 
                    LoggingConstants.MSG_METHOD_EXCEPTION, 
                    parameters, "", exp.Message, exp.StackTrace );

                throw;
            }

            return _dataSet;
		}

		/// <summary>Updates IDM_UPLOADED_COUNT table.</summary>
		public void UpdateIDMUploadedCount(string strEmpID, string company, string fileID)
		{
			// Sends the company, employee and file id to the procedure that updates the
			// uploaded-count table. The log name used here is UpdateIDMUploadedData.
			string methodName =
				className + ".UpdateIDMUploadedData";

			string parameters = string.Empty;
			try
			{
				bool getEmpForTraceLog =
					(LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmpID));

				if (getEmpForTraceLog)
				{
					parameters =
						"Parameters - strEmpID:" + strEmpID + System.Environment.NewLine +
						"companyName:" + company;

					LogUtility.AddLogDetails(
						strEmpID, methodName,
						LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}

				System.Data.SqlClient.SqlParameter[] _paras =
					new System.Data.SqlClient.SqlParameter[3];

				_paras[0] =
					new System.Data.SqlClient.SqlParameter(
						LocalDBProperties.Param_Company, company);

				_paras[1] =
					new System.Data.SqlClient.SqlParameter(
						LocalDBProperties.Param_EmployeeID, strEmpID);

				// The file id goes in as a string, and the log dump does not include it; only the
				// employee and company are recorded.
				_paras[2] =
					new System.Data.SqlClient.SqlParameter(
						LocalDBProperties.Param_FileID, fileID);

				// A non-query call, so nothing tells the caller whether a row was updated. Only
				// thrown exceptions signal failure.
				SqlHelper.ExecuteNonQuery(
						ApplicationParameters.Instance.pribeVikConnectionString,
						LocalDBProperties.UpdateIDMUploadedCount, _paras );

				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(
						strEmpID, methodName,
						LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters =
						"Parameters - strEmpID:" + strEmpID + System.Environment.NewLine +
						"companyName:" + company;
				}

				LogUtility.AddLogDetails(
					strEmpID, methodName,
					LoggingConstants.MSG_METHOD_EXCEPTION,
					parameters, "", exp.Message, exp.StackTrace);

				throw;
			}
		}

		/// <summary>Gets the document count</summary>
		public static int GetDocumentCount(string employeeCode, string company, string serviceOrder,
			string segment, string unitNumber, string documentType, string entityType, string imgExt)
		{
			// Static and run against the XI connection string. It returns the scalar the
			// document-count procedure yields, converted to int; a null scalar converts to 0.
			int count = 0;
			string _methodName = className + ".GetDocumentCount";
			string _parameters = string.Empty;

			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeCode));

				if (getEmpForTraceLog)
				{
					_parameters = "Parameters - employeeCode:" + employeeCode + 
						" companyName:" + company + " serviceOrder:" + serviceOrder +
						" segment:" + segment + " unitNumber:" + unitNumber + 
						" documentType:" + documentType +
						 " entityType:" + entityType;

					LogUtility.AddLogDetails(employeeCode,
						_methodName, LoggingConstants.MSG_METHOD_START, _parameters, "", "", "");
				}

				// A null or empty unit number is replaced by the literal "UNITNUMBER" before
				// binding. Because this happens after the start entry, a traced call logs the
				// original value. An untraced failure after this point builds its dump from the
				// substituted value.
				if (string.IsNullOrEmpty(unitNumber))
				{
					unitNumber = "UNITNUMBER";
				}

			

				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[7];
				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Company, company);
				paras[1] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_EntityType, entityType);
				paras[2] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_MDS_ID1, serviceOrder);
				paras[3] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_MDS_ID2, segment);
				paras[4] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_MDS_ID11, unitNumber);
				paras[5] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_MDS_ID17, documentType);
				paras[6] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_ImageExt, imgExt);

				// Convert.ToInt32 of a null object is 0, but a DBNull scalar throws
				// InvalidCastException, which is then logged and rethrown. imgExt is bound here
				// but is not part of either log dump.
				count = Convert.ToInt32(
					SqlHelper.ExecuteScalar(
						ApplicationParameters.Instance.XIConnectionString, LocalDBProperties.GET_DOCUMENT_COUNT, paras));

				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeCode,
						_methodName,
						LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (_parameters == string.Empty)
				{
					_parameters = "Parameters - employeeCode:" + employeeCode + 
						" companyName:" + company + " serviceOrder:" + serviceOrder +
						" segment:" + segment + " unitNumber:" + unitNumber + 
						" documentType:" + documentType +
						" entityType:" + entityType;
				}

				LogUtility.AddLogDetails(employeeCode, _methodName,
					LoggingConstants.MSG_METHOD_EXCEPTION, _parameters, "", exp.Message, exp.StackTrace);

				throw;
			}

			return count;
		}


		
		/// <summary>
		/// Counts work-in-progress IDM documents for a company, order, segment, file type and
		/// employee. It reads the TotalCount column of the first returned row and returns 0 when
		/// there is no table or row.
		/// </summary>
		public int GetIDMWIPDocCount(string Company, string ServiceOrderNo, string SegmentNo, string FileType, string employeeNo)
		{
			int count = 0;
			string methodName = className + ".GetIDMWIPDocCount";
			string parameters = string.Empty;
			DataSet _dataSet = null;

			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));

				if (getEmpForTraceLog)
				{
					parameters = "Parameters - Company: " + Convert.ToString(Company) + ", ServiceOrderNo: " + Convert.ToString(ServiceOrderNo) + ", SegmentNo: " + Convert.ToString(SegmentNo) +
						", FileType: " + Convert.ToString(FileType) + ", employeeNo: " + Convert.ToString(employeeNo);

					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
				}
				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[5];

				paras[0] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_Company, Company);
				paras[1] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_EmployeeNo, employeeNo);
				paras[2] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_ServiceOrder, ServiceOrderNo);
				paras[3] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_segmentID, SegmentNo);
				// The file type is lowercased and then trimmed, e.g. " PDF " is sent as "pdf". A
				// null FileType throws here, while the dump above handles nulls through
				// Convert.ToString and concatenation.
				paras[4] = new System.Data.SqlClient.SqlParameter(LocalDBProperties.Param_FileType, FileType.ToLower().Trim());

				_dataSet = SqlHelper.ExecuteDataset(ApplicationParameters.Instance.pribeVikConnectionString, LocalDBProperties.GetIDMWIPDocCount, paras);


				// Each level is checked in turn, so the count stays 0 unless at least one row
				// exists. A DBNull TotalCount still throws during the parse below.
				if (_dataSet != null && _dataSet.Tables != null && _dataSet.Tables.Count > 0 &&
					_dataSet.Tables[0] != null && _dataSet.Tables[0].Rows != null && _dataSet.Tables[0].Rows.Count > 0)
				{
					count = Convert.ToInt32(_dataSet.Tables[0].Rows[0]["TotalCount"].ToString());
				}

				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}
			}
			catch (Exception exp)
			{
				if (parameters == string.Empty)
				{
					parameters = "Parameters - Company: " + Convert.ToString(Company) + ", ServiceOrderNo: " + Convert.ToString(ServiceOrderNo) + ", SegmentNo: " + Convert.ToString(SegmentNo) +
						", FileType: " + Convert.ToString(FileType) + ", employeeNo: " + Convert.ToString(employeeNo);
				}

				LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", exp.Message, exp.StackTrace);

				throw;
			}

			return count;
		}

		/// <summary>Gets the document count</summary>
		public static int GetDocumentCounts(string employeeCode, string company, string serviceOrder,
			string segment, string documentType, string entityType, string imgExt, string includeERPImages)
		{
			// Static and run against the XI connection string, like GetDocumentCount. It takes no
			// unit number and adds an include-ERP-images flag, and reads the Count column from a
			// dataset rather than a scalar.
			int count = 0;
			string _methodName = className + ".GetDocumentCounts";
			string _parameters = string.Empty;
			// The empty DataSet created here is replaced by the procedure's result below. If the
			// call throws first, the local is simply discarded.
			DataSet _dsDocument = new DataSet();

			try
			{
				bool getEmpForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeCode));

				if (getEmpForTraceLog)
				{
					_parameters = "Parameters - employeeCode:" + employeeCode +
						" companyName:" + company + " serviceOrder:" + serviceOrder +
						" segment:" + segment + 
						" documentType:" + documentType +
						 " entityType:" + entityType;

					LogUtility.AddLogDetails(employeeCode,
						_methodName, LoggingConstants.MSG_METHOD_START, _parameters, "", "", "");
				}

				System.Data.SqlClient.SqlParameter[] paras = new System.Data.SqlClient.SqlParameter[7];
				paras[0] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_Company, company);
				paras[1] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_EntityType, entityType);
				paras[2] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_MDS_ID1, serviceOrder);
				paras[3] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_MDS_ID2, segment);
				paras[4] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_MDS_ID17, documentType);
				paras[5] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_ImageExt, imgExt);
				// includeERPImages is passed as a string, not a bool, so its accepted values are
				// whatever the procedure interprets. Neither it nor imgExt appears in the log
				// dump.
				paras[6] = new System.Data.SqlClient.SqlParameter(pribeVik.DataLibrary.LocalDBProperties.Param_IncludeERPImages, includeERPImages);

				_dsDocument = SqlHelper.ExecuteDataset(
						ApplicationParameters.Instance.XIConnectionString, LocalDBProperties.GET_DOCUMENT_COUNTS, paras);

				// Without a braced block, only the count assignment depends on this check. No
				// table or no rows leaves count at 0, and a row's Count text such as "12" parses
				// to 12.
				if(_dsDocument!=null && _dsDocument.Tables !=null && _dsDocument.Tables.Count > 0 &&
					_dsDocument.Tables[0] != null && _dsDocument.Tables[0].Rows != null && _dsDocument.Tables[0].Rows.Count > 0)
					 count = Convert.ToInt32(_dsDocument.Tables[0].Rows[0]["Count"].ToString());

				if (getEmpForTraceLog)
				{
					LogUtility.AddLogDetails(employeeCode,
						_methodName,
						LoggingConstants.MSG_METHOD_END, "", "", "", "");
				}

			}
			catch (Exception exp)
			{
				if (_parameters == string.Empty)
				{
					_parameters = "Parameters - employeeCode:" + employeeCode +
						" companyName:" + company + " serviceOrder:" + serviceOrder +
						" segment:" + segment + 
						" documentType:" + documentType +
						" entityType:" + entityType;
				}

				LogUtility.AddLogDetails(employeeCode, _methodName,
					LoggingConstants.MSG_METHOD_EXCEPTION, _parameters, "", exp.Message, exp.StackTrace);

				throw;
			}

			return count;
		}
	}
}
