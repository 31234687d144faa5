/*
 * Stores, merges, lists and counts the documents attached to service orders. Files live either in
 * disk folders built from per-company path templates or, when EnableIDM is on, in the store
 * reached through IdmFileManager. Uploads come in through SaveChunkFiles or SaveAllFiles, which
 * clean each name and call AttachFileToServiceOrder. Chunked parts collect under ~/ChunkFiles
 * until the set is complete; MergeFile then joins them, writes the final file and records it
 * through DocumentDAL. Reads run from GetFilesDetails through GetFiles and GetThumbnailsFiles,
 * which list a folder and turn each path into a service URL. Instance fields carry paths between
 * these calls, and disk access runs inside an Impersonator scope when folder domain, user and
 * password are all configured.
 */
#region NameSpaces
using pribeVik.Common.Core;
using pribeVik.IDMManager.DataContracts;
using pribeVik.IDMManager.Helper;
using pribeVik.IDMManager.IdmManager;
using pribeVik.Logging;
using pribeVik.OrganisationManager;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.ServiceTechManager.ServiceManagerDAL;
using NReco.VideoConverter;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Web.Hosting;
using pribeVik.ServiceTechManager.ServiceManager;
#endregion
namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// Instances keep state between calls. AttachFileToServiceOrder sets the folder and target-path
    /// fields that MergeFile reads. GetFiles and GetThumbnailsFiles overwrite finalDirPath. Calls
    /// interleaved on one instance therefore see each other's paths.
    /// </summary>
    public class DocumentControl
    {

		#region Private Variable
		/// <summary>
		/// Holds the list that GetListofDocumentFilePaths last returned inside GetFiles.
		/// FilePathToHttpConvertor rewrites its entries from file paths into URLs in place, so
		/// after GetFiles the field holds URLs, not paths.
		/// </summary>
		private List<string> filepathlist;
		/// <summary>
		/// Reset to false at the start of each AttachFileToServiceOrder(FilesUserData) and set to
		/// true by MergeFile. The caller reads it after the chunk step to decide whether to build
		/// thumbnails for a file that this request finished.
		/// </summary>
		private bool IsfileMerged;
		/// <summary>
		/// The target folder once the {UnitNo}, {SO} and {SOS} placeholders are filled. A switch
		/// whose type matches no case leaves the value from the previous call on this instance.
		/// </summary>
		private string finalDirPath = string.Empty;
		/// <summary>
		/// Set only for images and videos, as their folder plus \Thumbnails. Other types leave the
		/// earlier value in place.
		/// </summary>
		private string ThumbnaildataPath = string.Empty;
		/// <summary>
		/// The per-upload chunk staging folder under ~/ChunkFiles. With EnableIDM it is also the
		/// folder that receives the merged file.
		/// </summary>
		private string filepath = string.Empty;
		/// <summary>
		/// Full path of the final file. AttachFileToServiceOrder sets it before chunks are handled
		/// and MergeFile reads it. For signoff MergeFile replaces it with a generated name, and the
		/// thumbnail step later reassigns it to the thumbnail path.
		/// </summary>
		private string BHLfilepath = string.Empty;
		private string httppath = string.Empty;
		/// <summary>
		/// Read once when the instance is created and used by the merge and thumbnail steps, while
		/// other methods re-read the settings on each call. If any of these settings is null,
		/// ToString throws while the instance is being built.
		/// </summary>
		private string domain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
		private string usr = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
		private string pwd = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
		private CommunicationManager CM = new CommunicationManager();
		private static double FileLength = 0;
		/// <summary>
		/// These fields are static, so every instance and request in the process shares them.
		/// chunkLength adds up the byte length of every chunk handled. ProcessfileCount counts
		/// merges that reached the save step. chunkFileName holds the key of the latest merge.
		/// </summary>
		private static double chunkLength = 0;
		private static int ProcessfileCount = 0;
		private static string chunkFileName = "";
		/// <summary>
		/// Prefix of every trace key, so log entries read "DocumentControl.MethodName".
		/// </summary>
		private static string className = "DocumentControl";


		#endregion


		#region Owned Structures
		/// <summary>
		/// Pairs a chunk file path with the number parsed from its ".part_" suffix, so the chunks
		/// can be put in numeric order before they are joined.
		/// </summary>
		public struct SortedFile
		{
			public int FileOrder { get; set; }
			public string FileName { get; set; }

		}

		/// <summary>
		/// A single process-wide list of base file names. MergeFile removes the name of the file it
		/// is merging from the list.
		/// </summary>
		public class MergeFileManager
		{
			private MergeFileManager()
			{
				try
				{
					MergeFileList = new List<string>();
				}
				catch
				{ }
			}
			static MergeFileManager instance;
			/// <summary>
			/// Built on first access and reused afterwards, so every caller shares the same
			/// MergeFileList.
			/// </summary>
			public static MergeFileManager Instance
			{
				get
				{
					if (instance == null)
					{
						instance = new MergeFileManager();
					}
					return instance;
				}
			}

			/// <summary>
			/// Holds plain strings, matched by ordinal equality, and may hold duplicates.
			/// </summary>
			List<string> MergeFileList;

			public void AddFile(string BaseFileName)
			{
				MergeFileList.Add(BaseFileName);
			}

			public bool InUse(string BaseFileName)
			{
				return MergeFileList.Contains(BaseFileName);
			}

			/// <summary>
			/// Removes only the first matching entry. Returns false when the name is absent, so
			/// removing a name that was never added changes nothing.
			/// </summary>
			public bool RemoveFile(string BaseFileName)
			{
				return MergeFileList.Remove(BaseFileName);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// This method should only be called by the service layer. It gives a list of all files
		/// within the path provided.
		/// </summary>
		public List<string> GetListofDocumentFilePaths(string path, string fileType, string employeeNo)
		{
			string traceKey = className + ".GetListofDocumentFilePaths";
			string paramList = string.Empty;
			List<string> lstfile = null;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				// Tracing runs only when logging is on globally and this employee is flagged.
				// paramList is built only in that case, which is why each catch block rebuilds it
				// when it is still empty.
				if (enableTraceLog)
				{
					paramList = "Parameters -path:" + path + "Type:" + fileType;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				lstfile = new List<string>();
				string fileExtension = string.Empty;
				string[] extArray = null;
				// A null setting becomes an empty string here. Any empty value sends the work down
				// the branch that uses no Impersonator.
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain != null ? ApplicationParameters.Instance.AppConfigs.FolderUserDomain : string.Empty;
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID != null ? ApplicationParameters.Instance.AppConfigs.FolderUID : string.Empty;
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD != null ? ApplicationParameters.Instance.AppConfigs.FolderPWD : string.Empty;
				string imgext = ApplicationParameters.Instance.AppConfigs.ImagesExt.ToString();
				string vidext = ApplicationParameters.Instance.AppConfigs.VideosExt.ToString();
				string othext = ApplicationParameters.Instance.AppConfigs.OthersExt.ToString();
				string signoffext = ApplicationParameters.Instance.AppConfigs.SignoffExt.ToString();
				
				// Each comma-separated setting is lower-cased and trimmed to match the dot-less,
				// lower-cased extension of each file. For example, "JPG, png" gives ["jpg","png"],
				// and "Photo.JPG" yields "jpg", which matches.
				string[] imgs = imgext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
				string[] vid = vidext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
				string[] oth = othext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
				string[] signoff = signoffext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
				// "images" and "originalfiles" share the image list. Any other value leaves
				// extArray null, so a folder holding at least one visible file makes Contains
				// throw. A missing or empty folder still returns an empty list.
				if (fileType.ToLower() == "images" || fileType.ToLower() == "originalfiles")
				{
					extArray = imgs;
				}
				
				else if (fileType.ToLower() == "videos")
				{
					extArray = vid;
				}
				else if (fileType.ToLower() == "others")
				{
					extArray = oth;
				}
				else if (fileType.ToLower() == "signoff")
				{
					extArray = signoff;
				}
				// Both branches do the same listing. The first runs inside an Impersonator scope
				// built from the folder user, domain and password; the second runs under the
				// current identity.
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (Directory.Exists(path))
						{
							DirectoryInfo di = new DirectoryInfo(path);
							var query = from file in di.GetFiles()
										select file;
							// GetFiles without a search option reads only the top folder. Files
							// whose Hidden attribute bit is set are skipped before the extension
							// test.
							var NotHiddenFiles = query.Where(f => (f.Attributes & FileAttributes.Hidden) == 0);
							foreach (FileInfo f in NotHiddenFiles)
							{
								fileExtension = Path.GetExtension(f.FullName).Replace(".", "").ToLower();
								if (extArray.Contains(fileExtension))
								{
									lstfile.Add(f.FullName);
									
								}
							}
						}
					}
				}
				else
				{
					if (Directory.Exists(path))
					{
						DirectoryInfo di = new DirectoryInfo(path);
						var query = from file in di.GetFiles()
									select file;
						var NotHiddenFiles = query.Where(f => (f.Attributes & FileAttributes.Hidden) == 0);
						foreach (FileInfo f in NotHiddenFiles)
						{
							fileExtension = Path.GetExtension(f.FullName).Replace(".", "").ToLower();
							if (extArray.Contains(fileExtension))
							{
								lstfile.Add(f.FullName);
								
							}
						}
					}
				}


				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters -path:" + path + "Type:" + fileType;
				}
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return lstfile;
		}

		public string GetDocumentFilePaths(string path, string fileName, string employeeNo)
		{
			// Logs under the GetListofDocumentFilePaths trace key, so entries from both methods
			// share that key.
			string traceKey = className + ".GetListofDocumentFilePaths";
			string paramList = string.Empty;
			string myPath = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -path:" + path + " FileName:" + fileName;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain != null ? ApplicationParameters.Instance.AppConfigs.FolderUserDomain : string.Empty;
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID != null ? ApplicationParameters.Instance.AppConfigs.FolderUID : string.Empty;
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD != null ? ApplicationParameters.Instance.AppConfigs.FolderPWD : string.Empty;
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (Directory.Exists(path))
						{
							DirectoryInfo di = new DirectoryInfo(path);
							// Matches the exact Name, with ordinal case-sensitive equality,
							// against the trimmed fileName. Only visible files count. With no
							// match, SingleOrDefault gives null and the method returns an empty
							// string, not null.
							var file = di.GetFiles().Where(data => (data.Attributes & FileAttributes.Hidden) == 0 && data.Name == fileName.Trim()).Select(data => data.FullName).SingleOrDefault();

							if (file != null)
							{
								myPath = file.ToString();
							}

						}
					}
				}
				else
				{
					if (Directory.Exists(path))
					{
						DirectoryInfo di = new DirectoryInfo(path);
						var file = di.GetFiles().Where(data => (data.Attributes & FileAttributes.Hidden) == 0 && data.Name == fileName.Trim()).Select(data => data.FullName).SingleOrDefault();

						if (file != null)
						{
							myPath = file.ToString();
						}

					}
				}

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters -path:" + path + " FileName:" + fileName;
				}
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return myPath;
		}

       public string GetDocumentFilePath(string path)
        {
            string filePath = string.Empty;
            try
            {
                // The domain value is read from the UserFolderUserDomain app setting, while the
                // null test is on FolderUserDomain. Returns the input path unchanged when the file
                // exists and an empty string otherwise.
                string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain != null ? ConfigurationManager.AppSettings["UserFolderUserDomain"] : string.Empty;
                string UID = ApplicationParameters.Instance.AppConfigs.FolderUID != null ? ApplicationParameters.Instance.AppConfigs.FolderUID : string.Empty;
                string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD != null ? ApplicationParameters.Instance.AppConfigs.FolderPWD : string.Empty;
                if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
                {                   
                    using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
                    {
                        if (File.Exists(path))
                        {
                           filePath=path;                            
                        }
                    }
                }
                else
                {
                    if (File.Exists(path))
                    {
                        filePath = path;                        
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return filePath;
        }

        public Dictionary<string, string> FilePathToHttpConvertor(List<string> filepathlist)
        {
            // The base URL is protocol, "://", server address and ServiceURI joined with no
            // separator added between them, so ServiceURI must supply any slash or query start.
            string serverip = ApplicationParameters.Instance.AppConfigs.ServerAddress;
            string protocol = ApplicationParameters.Instance.AppConfigs.Protocol;
            string dis = ApplicationParameters.Instance.AppConfigs.ServiceURI;
            String serverpath = protocol + "://" + serverip + dis;
            Dictionary<string, string> hyp = new Dictionary<string, string>();
            try
            {
                if (filepathlist != null)
                {
                    for (int i = 0; i < filepathlist.Count; i++)
                    {
                        string imat = filepathlist[i];
                        // Replacing a string's whole text with serverpath leaves just serverpath
                        // for any non-empty entry. The list passed in is changed in place, so the
                        // caller's entries become URLs.
                        filepathlist[i] = filepathlist[i].ToString().Replace(filepathlist[i], serverpath);
                        filepathlist[i] = filepathlist[i] + "searchBy=imgfile&imgfile=" + imat;
                        // Keys are the original paths and values the URLs. A path repeated in the
                        // list makes Add throw ArgumentException.
                        hyp.Add(imat, filepathlist[i]);
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }

            return hyp;
        }

        public Dictionary<string, string> FilePathToHttpConvertor(List<string> filepathlist, string fileType, string employeeNo)
		{
			string traceKey = className + ".FilePathToHttpConvertor";
			string paramList = string.Empty; 
			string serverip = ApplicationParameters.Instance.AppConfigs.ServerAddress;
			string protocol = ApplicationParameters.Instance.AppConfigs.Protocol;
			string dis = ApplicationParameters.Instance.AppConfigs.ServiceURI;
			String serverpath = protocol + "://" + serverip + dis;
			Dictionary<string, string> hyp = new Dictionary<string, string>();
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -filepathlist:" + filepathlist;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				if (filepathlist != null)
				{
					for (int i = 0; i < filepathlist.Count; i++)
					{
						string imat = filepathlist[i];
						filepathlist[i] = filepathlist[i].ToString().Replace(filepathlist[i], serverpath);

						// If the path holds any listed punctuation, straight or curly quotes
						// included, the whole path is URL-encoded. Otherwise only '#' and '@'
						// become '_' and the rest, backslashes and spaces too, is appended as is.
						// For example, "D:\a\b#1.jpg" ends in "filesUrl=D:\a\b_1.jpg".
						if ("!,$,%,^,&,*,(,),<,>,‘,’,+,[,],?,{,},|,;,:,“,~,`".Split(',').Any(imat.Contains))
						{
							filepathlist[i] = filepathlist[i] + "searchBy=filesUrl&filesUrl=" + System.Web.HttpUtility.UrlEncode(imat);
						}
						else
						{
							filepathlist[i] = filepathlist[i] + "searchBy=filesUrl&filesUrl=" +imat.Replace('#', '_').Replace('@', '_');
						}
						hyp.Add(imat, filepathlist[i]);
					}

				}
				
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters -filepathlist:" + filepathlist;
				}
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return hyp;
		}
        public Dictionary<string, string> FilePathToHttpConvertor(string filepathlist, string fileType, string employeeNo)
        {
           
            string traceKey = "FilePathToHttpConvertor";
            string paramList = string.Empty;
            string serverip = ApplicationParameters.Instance.AppConfigs.ServerAddress;
            string protocol = ApplicationParameters.Instance.AppConfigs.Protocol;
            string dis = ApplicationParameters.Instance.AppConfigs.ServiceURI;
            String serverpath = protocol + "://" + serverip + dis;
            Dictionary<string, string> hyp = new Dictionary<string, string>();
            try
            {
                //Checks whether trace log is notified and the employee no for which trace log need to be maintained.
                bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (enableTraceLog)
                {
                    paramList = "Parameters -filepathlist:" + filepathlist;
                    LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                }
                // Keeps the original text as the dictionary key before filepathlist is turned into
                // a URL.
                var imat = filepathlist;
                if (!string.IsNullOrEmpty(filepathlist))
                {
                    filepathlist = filepathlist.ToString().Replace(filepathlist, serverpath);

                    if ("!,$,%,^,&,*,(,),<,>,‘,’,+,[,],?,{,},|,;,:,“,~,`".Split(',').Any(imat.Contains))
                    {
                        filepathlist = filepathlist + "searchBy=filesUrl&filesUrl=" + System.Web.HttpUtility.UrlEncode(imat);
                    }
                    else
                    {
                       filepathlist = filepathlist + "searchBy=filesUrl&filesUrl=" + imat.Replace('#', '_').Replace('@', '_');
                    }
                }
                   
                // Always adds exactly one entry. An empty input maps "" to "", which
                // GetThumbnailsFiles passes on when no thumbnail was found. A null input makes Add
                // throw ArgumentNullException.
                hyp.Add(imat, filepathlist);

                if (enableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (paramList == string.Empty)
                {
                    paramList = "Parameters -filepathlist:" + filepathlist;
                }
                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                throw;
            }
            return hyp;
        }
        #region Attach Files to ServiceOrder
        /// <summary>
        /// This method saves the file to the disk</summary>
        public void AttachFileToServiceOrder(string serviceOrder, string serviceOrdersegment, string fileName, byte[] filecontent, string employeeNo)
		{
			string traceKey = className + ".AttachFileToServiceOrder";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -serviceOrder:" + serviceOrder + "serviceOrdersegment:" + serviceOrdersegment + "fileName:" + fileName;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				// A missing FolderPath setting makes ToString throw NullReferenceException before
				// any path is built.
				string folderPath = ConfigurationManager.AppSettings["FolderPath"].ToString();
				// Create directory basepath/service_order/segment
				string path = folderPath + "\\" + serviceOrder + "\\" + serviceOrdersegment;
				// The first check keeps the order and segment folder under FolderPath; the second
				// keeps the file inside that folder. For example, fileName "..\x.txt" resolves to
				// the segment's parent and is refused. Both checks run before any folder is
				// created.
				if (!IsWithinFolder(folderPath + "\\", path) || !IsWithinFolder(path, path + "\\" + fileName))
				{
					throw new UnauthorizedAccessException("The file path is outside of the configured folder.");
				}
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
				// Unlike the null-checked reads in other methods, ToString here throws when a
				// setting is null.
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (!Directory.Exists(path))
						{
							Directory.CreateDirectory(path);
						}
						// WriteAllBytes replaces any existing file of the same name, unlike
						// FileSaveToBHLPath, which keeps an existing file.
						File.WriteAllBytes(path + "\\" + fileName, filecontent);
					}
				}
				else
				{
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}
					File.WriteAllBytes(path + "\\" + fileName, filecontent);
				}

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters serviceOrder: " + serviceOrder + "serviceOrdersegment:" + serviceOrdersegment + "fileName:" + fileName;
				}
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Both paths go through GetFullPath, so ".." segments are resolved before the comparison.
		/// For example, folder "D:\Files" and candidate "D:\Files\..\Other\x.jpg" give
		/// "D:\Other\x.jpg", which does not start with "D:\Files\", so the result is false.
		/// </summary>
		private static bool IsWithinFolder(string folder, string candidate)
		{
			string root = Path.GetFullPath(folder);
			// The trailing separator stops a sibling folder such as "D:\FilesOld" from passing as
			// if it were inside "D:\Files".
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			// Ordinal, case-insensitive prefix test, matching how Windows paths compare.
			return Path.GetFullPath(candidate).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>This method saves the file to the BHL Path/DB InCase Of externalupload.</summary>         
		
		public int AttachFileToServiceOrder(FilesUserData objUserData)
		{
			int fileID = 0;
			string imagepath = string.Empty;
			FileStream fileStream = null;
			string filetype = string.Empty;
			Bitmap imageresize = null;
			string traceKey = className + ".AttachFileToServiceOrder";
			string paramList = string.Empty;
			int intStagingFileId = 0;
			bool boolIsIDMUpload = false;
			// Cleared first so the later thumbnail step only runs for a chunk when MergeFile,
			// called below, has just finished the file.
			IsfileMerged = false;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objUserData.EmployeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters ServiceOrder: " + objUserData.ServiceOrderNumber + "Segment: " + objUserData.ServiceOrderSegment + "UnitNo:" + objUserData.UnitNo + "Company:" + objUserData.Company + "FileName:" + objUserData.FileName;
					LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				DocumentDAL objDocumentDAL = new DocumentDAL();
				// The folder templates apply only to disk storage. With EnableIDM the file goes to
				// the chunk folder or straight to the store, and no folder check runs.
				if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
				{
					string configuredFolder = string.Empty;
					// The type picks the company template. A type matching no case leaves
					// configuredFolder empty and finalDirPath as set by an earlier call.
					switch (objUserData.FileType.ToLower())
					{
						case "images":
							// configuredFolder keeps the raw template, placeholders and all, for
							// the folder check below. imagedirpath gets the filled-in value.
							var imagedirpath = configuredFolder = ApplicationParameters.Instance.CompanySettings[objUserData.Company].ImageFolderPath.ToString();
							if (!string.IsNullOrEmpty(imagedirpath))
							{
								imagedirpath = imagedirpath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							// Thumbnail folders exist only for images and videos. The "others",
							// "signoff" and "travel" cases leave ThumbnaildataPath unchanged.
							ThumbnaildataPath = imagedirpath + "\\Thumbnails";
							finalDirPath = imagedirpath;
							break;
						case "videos":
							var videodirpath = configuredFolder = ApplicationParameters.Instance.CompanySettings[objUserData.Company].VideoFolderPath.ToString();
							if (!string.IsNullOrEmpty(videodirpath))
							{
								videodirpath = videodirpath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							ThumbnaildataPath = videodirpath + "\\Thumbnails";
							finalDirPath = videodirpath;
							break;
						case "others":
							var otherdirpath = configuredFolder = ApplicationParameters.Instance.CompanySettings[objUserData.Company].OtherFolderPath.ToString();
							if (!string.IsNullOrEmpty(otherdirpath))
							{
								otherdirpath = otherdirpath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							finalDirPath = otherdirpath;
							break;
						case "signoff":
							var signoffPath = configuredFolder = ApplicationParameters.Instance.CompanySettings[objUserData.Company].SignOffFolderPath.ToString();
							if (!string.IsNullOrEmpty(signoffPath))
							{
								signoffPath = signoffPath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							finalDirPath = signoffPath;
							break;
						case "travel":
							var travelPath = configuredFolder = ApplicationParameters.Instance.CompanySettings[objUserData.Company].TravelFolderPath.ToString();
							if (!string.IsNullOrEmpty(travelPath))
							{
								travelPath = travelPath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							finalDirPath = travelPath;
							break;
					}
					// The file stays inside the configured folder: the setting's path before its first placeholder ({UnitNo}, {SO}, {SOS}).
					if (!IsWithinFolder(Path.GetDirectoryName(configuredFolder.Split('{')[0]), finalDirPath + "\\" + objUserData.FileName))
					{
						// Worked case: template "D:\Docs\{UnitNo}\{SO}" cut at the first brace
						// gives "D:\Docs\", and GetDirectoryName gives "D:\Docs". A template with
						// no placeholder, such as "D:\Docs\Images", yields its parent "D:\Docs".
						throw new UnauthorizedAccessException("The file path is outside of the configured folder.");
					}
				}
				// The staging folder is built for every upload, with or without chunks:
				// ~/ChunkFiles/employee/order/segment/TYPE, with the type upper-cased. Trim
				// removes surrounding spaces from each part.
				filepath = HostingEnvironment.MapPath("~/ChunkFiles/" + objUserData.EmployeeNo.Trim() + "/" + objUserData.ServiceOrderNumber.Trim() + "/" + objUserData.ServiceOrderSegment.Trim() + "/" + objUserData.FileType.ToUpper());
				if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
				{
					// With EnableIDM the merged file is written in the staging folder and uploaded
					// from there. Otherwise it goes straight into the company folder.
					BHLfilepath = filepath + "\\" + objUserData.FileName;
				}
				else
				{
					BHLfilepath = finalDirPath + "\\" + objUserData.FileName;
				}
				string path = string.Empty;
				// A non-empty ChunkName marks one part of a chunked upload. An empty one means
				// FileData holds the whole file.
				if (!string.IsNullOrEmpty(objUserData.ChunkName))
				{
					// Keeps the part inside the ChunkFiles root before any folder is created or
					// byte written.
					if (!IsWithinFolder(HostingEnvironment.MapPath("~/ChunkFiles/"), filepath + "\\" + objUserData.ChunkName))
					{
						throw new UnauthorizedAccessException("The file path is outside of the configured folder.");
					}
					if (!Directory.Exists(filepath))
					{
						Directory.CreateDirectory(filepath);
					}

					path = filepath + "\\" + objUserData.ChunkName;
					object lockThisFile = null;

					// One lock per file, whatever its part, so that only one of its last parts merges it.
					lockThisFile = string.Intern(path.Substring(0, path.IndexOf(".part_")));

					// string.Intern returns one shared object per distinct text, so every request
					// for a part of the same file locks the same object in this process. Parts of
					// different files do not block each other. A ChunkName without ".part_" makes
					// IndexOf return -1, and Substring throws before the part is saved.
					lock (lockThisFile)
					{
						// The part is written first so it is counted in the folder listing below.
						// FileSaveToBHLPath keeps an existing file, so a part sent again keeps its
						// first bytes.
						FileSaveToBHLPath(path, objUserData.chunkData);

						string demarc = ".part_";
						string FileNoDemarc = path.Substring(0, path.IndexOf(demarc));
						string FileIndex = path.Substring(path.IndexOf(demarc) + demarc.Length);
						int FileOrder = 0;
						int NR = 0;
						string[] FileMergeOrder = FileIndex.Split(new char[] { '.' });
						// The text after ".part_" is "order.total". For example,
						// "photo.jpg.part_3.5" gives FileOrder 3 and NR 5. Text that is not
						// numeric throws FormatException. A suffix with no dot makes the [1] index
						// throw.
						FileOrder = Convert.ToInt32(FileMergeOrder[0].ToString());
						NR = Convert.ToInt32(FileMergeOrder[1].ToString());
						// Counts the parts of this file already on disk by matching the base name
						// plus ".part_" and a wildcard.
						string searchPattern = Path.GetFileName(FileNoDemarc) + demarc + "*";
						string[] files = Directory.GetFiles(Path.GetDirectoryName(path), searchPattern);
						// The merge starts only when the count equals the announced total exactly.
						// With five parts, after parts 1, 2, 4 and 5 the count is 4. When part 3
						// arrives it reaches 5 and that request merges.
						if (files.Count() == NR)
						{
							List<SortedFile> lstnew = new List<SortedFile>();
							foreach (string file in files)
							{
								SortedFile x;
								x = new SortedFile();
								x.FileName = file; //based on file
								FileIndex = file.Substring(file.IndexOf(demarc) + demarc.Length);
								// TryParse sets FileOrder to 0 when the text between ".part_" and
								// the next dot is not a number, so such a part sorts first.
								int.TryParse(FileIndex.Substring(0, FileIndex.IndexOf(".")), out FileOrder); //function to parse using path
								x.FileOrder = FileOrder;
								lstnew.Add(x);
							}
							// Numeric ordering puts part 10 after part 9, where ordering by name
							// would place it after part 1.
							List<SortedFile> filesToMerge = lstnew.OrderBy(s => s.FileOrder).ToList();
							// MergeFile runs while the lock is still held, so no other part of the
							// same file can be saved or counted during the merge.
							fileID = MergeFile(filepath, objUserData, filesToMerge);
						}
					}



				}
                else
                  {
					// Whole-file path: with EnableIDM the bytes go straight to the store;
					// otherwise they are written to BHLfilepath.
					if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
					{
                        try
                        {
							IdmFileManager objIdmFileManager = new IdmFileManager();
							var response = objIdmFileManager.uploadFileToIdmDirect(objUserData.UnitNo, objUserData.ServiceOrderNumber, objUserData.ServiceOrderSegment, objUserData.FileData, objUserData.FileName, objUserData.FileType, objUserData.Company, objUserData.IDM_PID, objUserData.EmployeeNo, objUserData.Source);
							// With staging on, the response is read as a numeric staging id, and
							// the record is flagged as an IDM upload when it is saved.
							// Convert.ToInt32 throws if the response is not a number.
							if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableStagingUpload))
							{
								//Using Staging :: Will update idm pid in DB from the service.
								intStagingFileId = Convert.ToInt32(response);
								boolIsIDMUpload = true;
							}
							else
							{
								// Without staging, the PID parsed from the JSON response is kept
								// on objUserData for the later save.
								objUserData.IDM_PID = JSONHelper.getPIDFromJsonResponse(response);
							}
						}
						catch(Exception)
                        {
							throw;
                        }
					}
					else
					{
						//This method for saving all types of documents other than signoff which saves data up to file system.
						FileSaveToBHLPath(BHLfilepath, objUserData.FileData);
					}
				}
				// Runs for a whole-file request whose chunkData is null, and for the chunk that
				// just completed a merge. A part that did not complete its file skips this block
				// and the method returns 0.
				if (IsfileMerged || objUserData.chunkData == null)
				{
					if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
					{
						if (objUserData.FileType.ToLower() == "videos")
						{
							// Uses the credentials read when the instance was created, not the
							// values re-read by other methods.
							if (domain != string.Empty && usr != string.Empty && pwd != string.Empty)
							{
								using (ServiceManager.Impersonator imp = new ServiceManager.Impersonator(usr, domain, pwd))
								{
									filetype = Path.GetExtension(BHLfilepath); // file extension get from this line
									var ffmpeg = new FFMpegConverter();
									if (!Directory.Exists(HostingEnvironment.MapPath("~/Videos")))
									{
										Directory.CreateDirectory(HostingEnvironment.MapPath("~/Videos"));
									}
									// The video is copied under ~/Videos by its plain file name
									// and an existing copy there is reused. Two uploads of the
									// same name at once therefore share one working copy, which is
									// deleted once its thumbnail is made.
									string videoFile = HostingEnvironment.MapPath("~/Videos") + "\\" + objUserData.FileName;
									if (!(File.Exists(videoFile)))
									{
										File.Copy(BHLfilepath, videoFile);
									}
									using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
									{
										// The converter writes a thumbnail image of the video into
										// memoryStream, and Bitmap.FromStream decodes it into
										// imageresize.
										ffmpeg.GetVideoThumbnail(videoFile, memoryStream);
										imageresize = (Bitmap)Bitmap.FromStream(memoryStream);
										// Applies a fixed 3x3 convolution kernel to the bitmap in
										// place. Image thumbnails below go through the same
										// kernel.
										new AForge.Imaging.Filters.Convolution(new int[,] { { -2, -1, 0 }, { -1, 1, 1 }, { 0, 1, 2 } }).ApplyInPlace(imageresize);
										filetype = "bmp";
										// Compress with "bmp" looks up the image/bmp encoder at
										// quality 10. GetsBytesFromStream reads the result from
										// position 0, which Compress sets.
										objUserData.ThumbnailData = GetsBytesFromStream(Compress(imageresize, filetype.Replace(".", "").ToString()));
										File.Delete(videoFile);
									}
									// The thumbnail keeps the video's own file name, extension
									// included, inside the Thumbnails folder. BHLfilepath now
									// points at the thumbnail, not the video.
									BHLfilepath = ThumbnaildataPath + "\\" + objUserData.FileName;
									FileSaveToBHLPath(BHLfilepath, objUserData.ThumbnailData);

								}
							}
							else
							{
								filetype = Path.GetExtension(BHLfilepath); // file extension get from this line
								var ffmpeg = new FFMpegConverter();
								if (!Directory.Exists(HostingEnvironment.MapPath("~/Videos")))
								{
									Directory.CreateDirectory(HostingEnvironment.MapPath("~/Videos"));
								}
								string videoFile = HostingEnvironment.MapPath("~/Videos") + "\\" + objUserData.FileName;
								if (!(File.Exists(videoFile)))
								{
									File.Copy(BHLfilepath, videoFile);
								}
								using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
								{
									ffmpeg.GetVideoThumbnail(videoFile, memoryStream);
									imageresize = (Bitmap)Bitmap.FromStream(memoryStream);
									new AForge.Imaging.Filters.Convolution(new int[,] { { -2, -1, 0 }, { -1, 1, 1 }, { 0, 1, 2 } }).ApplyInPlace(imageresize);
									filetype = "bmp";
									objUserData.ThumbnailData = GetsBytesFromStream(Compress(imageresize, filetype.Replace(".", "").ToString()));
									File.Delete(videoFile);
								}
								BHLfilepath = ThumbnaildataPath + "\\" + objUserData.FileName;
								FileSaveToBHLPath(BHLfilepath, objUserData.ThumbnailData);
							}
						}
						else if (objUserData.FileType.ToLower() == "images")
						{

							if (domain != string.Empty && usr != string.Empty && pwd != string.Empty)
							{
								using (ServiceManager.Impersonator imp = new ServiceManager.Impersonator(usr, domain, pwd))
								{
									// The stream is opened inside the credentials scope but read
									// after it ends. The finally block closes it.
									fileStream = File.OpenRead(BHLfilepath);
								}
							}
							else
							{
								fileStream = File.OpenRead(BHLfilepath);
							}

							// A zero-length file is not decoded, and ThumbnailData is saved as it
							// arrived.
							if (fileStream.Length > 0)
							{
								imageresize = (Bitmap)Bitmap.FromStream(fileStream);
								new AForge.Imaging.Filters.Convolution(new int[,] { { -2, -1, 0 }, { -1, 1, 1 }, { 0, 1, 2 } }).ApplyInPlace(imageresize);
								filetype = "jpeg";

								objUserData.ThumbnailData = GetsBytesFromStream(Compress(imageresize, filetype.Replace(".", "").ToString()));
							}
							BHLfilepath = ThumbnaildataPath + "\\" + objUserData.FileName;
							FileSaveToBHLPath(BHLfilepath, objUserData.ThumbnailData);
						}
					}

					// Only whole-file uploads are recorded here. Merged chunk uploads were already
					// recorded by MergeFile, whose id this method returns.
					if (objUserData.chunkData == null)
					{
						//Saving filedetails to DB
						fileID = objDocumentDAL.SaveFilesDetails(objUserData.Company.Trim(), objUserData.EmployeeNo.Trim(), objUserData.FileId, objUserData.EmployeeName, objUserData.ServiceOrderNumber.Trim(), objUserData.ServiceOrderSegment.Trim(), objUserData.FileName, objUserData.FileData, objUserData.FileType, objUserData.DateUploaded, objUserData.Title, boolIsIDMUpload, intStagingFileId);
					}
				}
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}

			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters ServiceOrder: " + objUserData.ServiceOrderNumber + "Segment: " + objUserData.ServiceOrderSegment + "UnitNo:" + objUserData.UnitNo + "Company:" + objUserData.Company + "FileName:" + objUserData.FileName;
				}
				LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			finally
			{
				// Runs on success and on failure alike, releasing the image stream and the bitmap
				// from either thumbnail branch.
				if (fileStream != null)
				{
					fileStream.Close();
					fileStream.Dispose();
				}
				if (imageresize != null)
				{
					imageresize.Dispose();
				}
			}
			return fileID;
		}
		//To Save files under Path using DB PATH.
		protected void FileSaveToBHLPath(string filePath, byte[] Data)
		{
			string BHLPath = string.Empty;
			//Retriving Domain details from appconfig
			string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
			string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
			string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
			// The directory is taken before quotes are stripped from the path, and created if it
			// is missing.
			BHLPath = Path.GetDirectoryName(filePath);
			if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
			{
				using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
				{
					if (!Directory.Exists(BHLPath))
					{
						Directory.CreateDirectory(BHLPath);
					}
					// Double quotes are removed from the path before the existence test and the
					// write.
					filePath = filePath.Replace("\"", "");
					// Every call waits one second before writing, so an upload of N chunks spends
					// at least N seconds here, plus one per thumbnail.
					System.Threading.Thread.Sleep(1000);
					
					// An existing file is never replaced. A part or thumbnail sent again with the
					// same name keeps its first content.
					if (!File.Exists(filePath))
					{
						File.WriteAllBytes(filePath, Data);
					}
				}
			}
			else
			{
				if (!Directory.Exists(BHLPath))
				{
					Directory.CreateDirectory(BHLPath);
				}
				filePath = filePath.Replace("\"", "");
				System.Threading.Thread.Sleep(1000);
				
				if (!File.Exists(filePath))
				{
					File.WriteAllBytes(filePath, Data);
				}
			}
		}

		/* This function saves the files chunk by chunk */
		public ChunkResults SaveChunkFiles(FilesUserData[] objUserData)
		{
			AnnotationDetails[] arranns = new AnnotationDetails[10];
			ChunkResults ChunkResult = new ChunkResults();
			string traceKey = className + ".SaveChunkFiles";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objUserData[0].EmployeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -:";
					LogUtility.AddLogDetails(objUserData[0].EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				int FileIDAfterMerge = 0;
				string intStagingFileID = string.Empty;
				DocumentDAL objDocumentDAL = new DocumentDAL();
				string finalFileName = string.Empty;
				for (int i = 0; i < objUserData.Length; i++)
				{
					if (objUserData[i] != null)
					{
						// Every non-null element must carry chunkData and ChunkName, or this line
						// and the name cleaning below throw NullReferenceException.
						chunkLength += objUserData[i].chunkData.Length;
						var FileName = objUserData[i].FileName;
						var ServiceOrderNumber = objUserData[i].ServiceOrderNumber;
						var ServiceOrderSegment = objUserData[i].ServiceOrderSegment;
						// A missing unit number becomes "UNITNUMBER", and it is written back so
						// the folder templates in AttachFileToServiceOrder use it.
						var UnitNo = objUserData[i].UnitNo == null || string.IsNullOrEmpty(objUserData[i].UnitNo) ? "UNITNUMBER" : objUserData[i].UnitNo.Trim();
						objUserData[i].UnitNo = UnitNo;
						var Company = objUserData[i].Company;
						var Title = objUserData[i].Title; //not used any more
						// ServiceOrderType only picks the branch here; objUserData[i].FileType
						// itself is left as received.
						string ServiceOrderType = objUserData[i].FileType == null ? "images" : objUserData[i].FileType;
						objUserData[i].DateUploaded = objUserData[i].DateUploaded;
						//To support filenames with both "#" and "@", we are changing the characters to "_" 
						foreach (char c in Path.GetInvalidFileNameChars())
						{
							// GetInvalidFileNameChars includes both path separators, so "a/b.jpg"
							// becomes "a_b.jpg". Dots are valid, so ".." survives and is left to
							// the folder checks in AttachFileToServiceOrder. The ".part_3.5"
							// suffix survives too.
							FileName = FileName.Replace(c, '_');
							objUserData[i].ChunkName = objUserData[i].ChunkName.Replace(c, '_');
						}
						FileName = FileName.Replace('#', '_').Replace('@', '_');
						// ChunkName gets the same replacements as FileName, so the base of the
						// part name still matches the cleaned file name.
						objUserData[i].ChunkName = objUserData[i].ChunkName.Replace('#', '_').Replace('@', '_');
						objUserData[i].FileName = FileName;
						if (ServiceOrderType.ToLower() == "images")
						{
							if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
							{
								var imagedirpath = ApplicationParameters.Instance.CompanySettings[Company].ImageFolderPath.ToString();
								if (!string.IsNullOrEmpty(imagedirpath))
								{
									imagedirpath = imagedirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", ServiceOrderNumber).Replace("{SOS}", ServiceOrderSegment).ToString();
								}
							}
							// Returns a non-zero id only for the request whose part completed the
							// merge, or for a whole file.
							FileIDAfterMerge = AttachFileToServiceOrder(objUserData[i]);
							objUserData[i].FileId = FileIDAfterMerge;
							var Comments = string.Empty;
							// Annotations are stored only once a file id exists, that is, on the
							// completing part. They are filed under the employee of element 0.
							if (objUserData[i].objAnnotationDetails != null && FileIDAfterMerge > 0)
							{
								for (int j = 0; j < objUserData[i].objAnnotationDetails.Count(); j++)
								{
									var Coordinates = objUserData[i].objAnnotationDetails[j].Points;
									Comments = objUserData[i].objAnnotationDetails[j].Comments;
									var NotationID = objUserData[i].objAnnotationDetails[j].AnnotationsDetailId;

									objDocumentDAL.SaveAnnotations(FileIDAfterMerge, Coordinates, Comments, NotationID, objUserData[0].EmployeeNo);
								}
							}
						}
						else
						{
							FileIDAfterMerge = AttachFileToServiceOrder(objUserData[i]);
						}
						// Carries the PID or staging id that AttachFileToServiceOrder set on this
						// element. The last element processed wins.
						intStagingFileID = objUserData[i].IDM_PID;
					}
				}

				// Status, FileId and IDM_PID all describe the last element processed, not the
				// whole batch.
				if (FileIDAfterMerge > 0)
				{
					ChunkResult.Status = true;
				}
				ChunkResult.FileId = FileIDAfterMerge;
				ChunkResult.IDM_PID = intStagingFileID;
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(objUserData[0].EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters:";
				}
				LogUtility.AddLogDetails(objUserData[0].EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return ChunkResult;
		}

		/// <summary>This method saves the all the files in the corresponding folder and save the file details to the db in bulk. </summary> 
		public int SaveAllFiles(FilesUserData[] objUserData)
		{
			int FileIDAfterMerge = 0;
			string traceKey = className + ".SaveAllFiles";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objUserData[0].EmployeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -";
					LogUtility.AddLogDetails(objUserData[0].EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				AnnotationDetails[] arranns = new AnnotationDetails[10];
				DocumentDAL objDocumentDAL = new DocumentDAL();
				for (int i = 0; i < objUserData.Length; i++)
				{
					if (objUserData[i] != null)
					{
						var FileName = objUserData[i].FileName;
						var ServiceOrderNumber = objUserData[i].ServiceOrderNumber;
						var ServiceOrderSegment = objUserData[i].ServiceOrderSegment;
						var UnitNo = objUserData[i].UnitNo == null || string.IsNullOrEmpty(objUserData[i].UnitNo) ? "UNITNUMBER" : objUserData[i].UnitNo.Trim();
						objUserData[i].UnitNo = UnitNo;
						var Company = objUserData[i].Company;
						var Title = objUserData[i].Title; //not used any more
						string ServiceOrderType = objUserData[i].FileType == null ? "images" : objUserData[i].FileType;
						objUserData[i].DateUploaded = objUserData[i].DateUploaded;

						//To support filenames with both "#" and "@", we are changing the characters to "_" 
						foreach (char c in Path.GetInvalidFileNameChars())
						{
							// Only FileName is cleaned here. An element that still carries a
							// ChunkName goes down the chunk path of AttachFileToServiceOrder
							// unchanged.
							FileName = FileName.Replace(c, '_');
						}
						FileName = FileName.Replace('#', '_').Replace('@', '_');
						objUserData[i].FileName = FileName;

						if (ServiceOrderType.ToLower() == "images")
						{
							if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
							{
								var imagedirpath = ApplicationParameters.Instance.CompanySettings[Company].ImageFolderPath.ToString();
								if (!string.IsNullOrEmpty(imagedirpath))
								{
									imagedirpath = imagedirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", ServiceOrderNumber).Replace("{SOS}", ServiceOrderSegment).ToString();
								}
							}
							FileIDAfterMerge = AttachFileToServiceOrder(objUserData[i]);
							objUserData[i].FileId = FileIDAfterMerge;
							var Indenity = string.Empty;
							// Unlike SaveChunkFiles, annotations are saved even when the returned
							// file id is 0.
							if (objUserData[i].objAnnotationDetails != null)
							{
								for (int j = 0; j < objUserData[i].objAnnotationDetails.Count(); j++)
								{
									var Coordinates = objUserData[i].objAnnotationDetails[j].Points;
									Indenity = objUserData[i].objAnnotationDetails[j].Comments;
									var NotationID = objUserData[i].objAnnotationDetails[j].AnnotationsDetailId;
									objDocumentDAL.SaveAnnotations(FileIDAfterMerge, Coordinates, Indenity, NotationID, objUserData[0].EmployeeNo);
								}
							}
						}
						else
						{
							// The method returns the id from the last non-null element only.
							FileIDAfterMerge = AttachFileToServiceOrder(objUserData[i]);
						}

					}
				}
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(objUserData[0].EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters";
				}
				LogUtility.AddLogDetails(objUserData[0].EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return FileIDAfterMerge;
		}
		#endregion

		#region Get Files from serviceOrder
		///This method gets the files stored in the base path/serviceOrderno/seg.
		public List<ImageDetails> GetAttachedFilesToServiceOrder(string serviceOrder, string serviceOrdersegment, string employeeNo)
		{
			string traceKey = className + ".GetAttachedFilesToServiceOrder";
			string paramList = string.Empty;
			List<ImageDetails> lstfile = new List<ImageDetails>();
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -serviceOrder:" + serviceOrder + Environment.NewLine + "serviceOrdersegment:" + serviceOrdersegment;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				string folderPath = ConfigurationManager.AppSettings["FolderPath"].ToString();
				// Create directory basepath/service_order/segment
				string path = folderPath + "\\" + serviceOrder + "\\" + serviceOrdersegment;
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (Directory.Exists(path))
						{
							// The search pattern comes from FolderFileExten and also matches in
							// subfolders. Results are ordered newest-created first.
							var files = new DirectoryInfo(path).GetFileSystemInfos(ApplicationParameters.Instance.AppConfigs.FolderFileExten.ToString(), SearchOption.AllDirectories).OrderByDescending(f => f.CreationTime);
							if (files.Count() > 0)
							{
								ImageDetails objImageDetails = null;
								foreach (var f in files)
								{
									objImageDetails = new ImageDetails();
									objImageDetails.ImageName = f.Name;
									// Each matching file is read fully into memory, so the
									// response grows with the total size of the folder.
									objImageDetails.ImageData = File.ReadAllBytes(f.FullName);
									lstfile.Add(objImageDetails);
								}
							}
						}
					}
				}
				else
				{
					if (Directory.Exists(path))
					{
						var files = new DirectoryInfo(path).GetFileSystemInfos(ApplicationParameters.Instance.AppConfigs.FolderFileExten.ToString(), SearchOption.AllDirectories).OrderByDescending(f => f.CreationTime);
						if (files.Count() > 0)
						{
							ImageDetails objImageDetails = null;
							foreach (var f in files)
							{
								objImageDetails = new ImageDetails();
								objImageDetails.ImageName = f.Name;
								objImageDetails.ImageData = File.ReadAllBytes(f.FullName);
								lstfile.Add(objImageDetails);
							}
						}
					}
				}

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty) { paramList = "Parameters -serviceOrder:" + serviceOrder + Environment.NewLine + "serviceOrdersegment:" + serviceOrdersegment; }
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return lstfile;
		}

		//This method gets the file details like path and other details.
		 public List<FilesUserData> GetFilesDetails(string Company, string ServiceOrderNumber, string ServiceOrderSegment, string UnitNo, bool IsDataRequired, string FileType, string employeeNo)
        {
            string traceKey = className + ".GetFilesDetails";
            string paramList = string.Empty;
            FilesUserData[] objFileData = null;
            List<FilesUserData> lstFiles = new List<FilesUserData>();
            DataSet dstAnnotations = null;
            
            DataSet dstFileRecords = null;
            DocumentDAL objDocumentDAL = new DocumentDAL();
            string FileName = string.Empty;
            int Fileid = 0;
            string strIDMResponse = string.Empty;
            try
            {
                //Checks whether trace log is notified and the employee no for which trace log need to be maintained.
                bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (enableTraceLog)
                {
                    paramList = "Parameters -serviceOrder:" + ServiceOrderNumber + "serviceOrdersegment:" + ServiceOrderSegment + "UnitNo:" + UnitNo + "Company:" + Company;
                    LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                }
                string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
                string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
                string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
               

                Dictionary<string, string> filesList = new Dictionary<string, string>();
                Dictionary<string, string> thumUrlList = new Dictionary<string, string>();
                Dictionary<string, string> mimeTypedList = new Dictionary<string, string>();
                Dictionary<string, string> fileSizeList = new Dictionary<string, string>();
                Dictionary<string, string> pidColumnList = new Dictionary<string, string>();
                Dictionary<string, DateTime> datecolumnList = new Dictionary<string, DateTime>();

                // Uses the same default unit number as the upload path, so the same folders are
                // resolved.
                UnitNo = UnitNo == null || string.IsNullOrEmpty(UnitNo) ? "UNITNUMBER" : UnitNo.ToString().Trim();

                // With EnableIDM the list comes from a search in the store. Otherwise GetFiles
                // maps each disk path to its service URL, and strIDMResponse stays empty.
                if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
                {
                    IdmFileManager objIdmFileManager = new IdmFileManager();
                    String attributes = objIdmFileManager.getQueryMapping(employeeNo);

                    if (enableTraceLog)
                    {
                        string param = "Parameters -Start searchFileIntoIdm -QueryAttributes" + attributes;
                        LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, "", param);
                    }
                    //code to search data in idm::
                    strIDMResponse = objIdmFileManager.searchFileIntoIdm(UnitNo, ServiceOrderNumber, ServiceOrderSegment, Company, FileType, attributes, employeeNo);
                    if (enableTraceLog)
                    {
                        string param = "Parameters -End searchFileIntoIdm ";
                        LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, "", param);
                    }
                }
                else
                {
                    filesList = GetFiles(Company, ServiceOrderNumber, ServiceOrderSegment, UnitNo, FileType, employeeNo);
                }


                Items objIdmFilesDetails = new Items();

                // Skipped in disk mode, where strIDMResponse is still empty.
                if (strIDMResponse != "")
                {
                    objIdmFilesDetails = JSONHelper.JsonDeserialize<Items>(strIDMResponse);

                    if (objIdmFilesDetails != null && objIdmFilesDetails.item != null && objIdmFilesDetails.item.Count > 0)
                    {
                        objFileData = new FilesUserData[objIdmFilesDetails.item.Count]; //define number of object based on count
                        for (int i = 0; i < objIdmFilesDetails.item.Count; i++)
                        {
                            // The first item for each file name wins, and later items with the
                            // same name are ignored.
                            if (!String.IsNullOrEmpty(objIdmFilesDetails.item[i].filename) && !filesList.ContainsKey(objIdmFilesDetails.item[i].filename))
                            {
                                // Resource slot 0 is taken as the file itself and slot 3 as its
                                // thumbnail. An item with fewer than four resources makes the
                                // indexing throw.
                                filesList.Add(objIdmFilesDetails.item[i].filename, objIdmFilesDetails.item[i].resrs.res[0].url);
                                thumUrlList.Add(objIdmFilesDetails.item[i].filename, objIdmFilesDetails.item[i].resrs.res[3].url);
                                mimeTypedList.Add(objIdmFilesDetails.item[i].filename, objIdmFilesDetails.item[i].resrs.res[0].mimetype);
                                fileSizeList.Add(objIdmFilesDetails.item[i].filename, objIdmFilesDetails.item[i].resrs.res[0].size);
                                pidColumnList.Add(objIdmFilesDetails.item[i].filename, objIdmFilesDetails.item[i].pid);
                                // Dropping the "Z" keeps the clock time as written;
                                // Convert.ToDateTime would otherwise read it as UTC and shift it
                                // to local time.
                                datecolumnList.Add(objIdmFilesDetails.item[i].filename, Convert.ToDateTime(objIdmFilesDetails.item[i].createdTS.ToString().Replace("Z", "")));
                            }
                        }
                    }
                }
                var imgext = ApplicationParameters.Instance.AppConfigs.ImagesExt.ToString();
                var vidext = ApplicationParameters.Instance.AppConfigs.VideosExt.ToString();
                var othext = ApplicationParameters.Instance.AppConfigs.OthersExt.ToString();
                var signoffext = ApplicationParameters.Instance.AppConfigs.SignoffExt.ToString();
                

                string[] imgs = imgext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
                string[] vid = vidext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
                string[] oth = othext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
                string[] signoff = signoffext.Split(',').Select(s => s.ToLower().Trim()).ToArray();
                //Getting existing file details for a particular file type.
                var kvps = filesList.ToList();
                // Keys are store file names in IDM mode and full disk paths in disk mode.
                // Path.GetFileNameWithoutExtension handles both.
                if (kvps != null && kvps.Count > 0)
                {
                    objFileData = new FilesUserData[kvps.Count];
                    for (int i = 0; i < kvps.Count; i++)
                    {
                        objFileData[i] = new FilesUserData();
                        string FilePath = kvps[i].Key.ToString();
                        string filext = Path.GetExtension(FilePath);
                        FileName = Path.GetFileNameWithoutExtension(FilePath);
                        objFileData[i].FileUrl = kvps[i].Value.ToString();
                        objFileData[i].FileType = FileType;
                        // Recombined as trimmed base name plus extension. For example, "D:\x\
                        // photo .jpg" gives "photo.jpg".
                        objFileData[i].FileName = FileName.Trim() + filext;
                        objFileData[i].Company = Company;
                        objFileData[i].ServiceOrderNumber = ServiceOrderNumber;
                        
                        objFileData[i].ServiceOrderSegment = ServiceOrderSegment;
                        objFileData[i].UnitNo = UnitNo;
                        // Only IDM entries have a PID. Disk entries get an empty string.
                        objFileData[i].IDM_PID = pidColumnList != null && pidColumnList.Count > 0 && pidColumnList.ContainsKey(FilePath) ? pidColumnList[FilePath].ToString() : ""; //push pid to front end.
                        if (datecolumnList != null && datecolumnList.Count > 0 && datecolumnList.ContainsKey(FilePath))
                        {
                            objFileData[i].DateUploaded = datecolumnList[FilePath];
                        }

                        if (enableTraceLog)
                        {
                            paramList = "Parameters start -GetFilesDetails:" + ServiceOrderNumber + "serviceOrdersegment:" + ServiceOrderSegment + "FileName:" + objFileData[i].FileName + "Company:" + Company + "employeeNo" + employeeNo + "IDM_PID" + objFileData[i].IDM_PID;
                            LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                        }
                        // One database call per file, made before the extension filter below, so
                        // files later filtered out are still looked up.
                        dstFileRecords = objDocumentDAL.GetFilesDetails(Company, ServiceOrderNumber, ServiceOrderSegment, objFileData[i].FileName, employeeNo,objFileData[i].IDM_PID);
                        if (enableTraceLog)
                        {
                            LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
                        }
                        // Tables[0] assumes the result has at least one table. If it has none, the
                        // IndexOutOfRangeException is caught below and reported as a database
                        // failure.
                        if (dstFileRecords != null && dstFileRecords.Tables != null && dstFileRecords.Tables[0].Rows.Count > 0)
                        {
							Fileid = dstFileRecords.Tables[0].Rows[0]["FileId"] != System.DBNull.Value ? Convert.ToInt32(dstFileRecords.Tables[0].Rows[0]["FileId"]) : 0;
							bool boolIsIDMUpload = dstFileRecords.Tables[0].Rows[0]["IsIDMUpload"] != System.DBNull.Value ? Convert.ToBoolean(dstFileRecords.Tables[0].Rows[0]["IsIDMUpload"]) : false;
							// Signoff records do not pass their FileId on to the result.
							if (dstFileRecords.Tables[0].Rows[0]["FileType"] != System.DBNull.Value && Convert.ToString(dstFileRecords.Tables[0].Rows[0]["FileType"]).ToLower()!= "signoff")
							{
								objFileData[i].FileId = Fileid;
							}
							objFileData[i].EmployeeNo = dstFileRecords.Tables[0].Rows[0]["EmployeeNo"] != System.DBNull.Value ? dstFileRecords.Tables[0].Rows[0]["EmployeeNo"].ToString().Trim() : "";
							objFileData[i].EmployeeName = dstFileRecords.Tables[0].Rows[0]["EmployeeName"] != System.DBNull.Value ? dstFileRecords.Tables[0].Rows[0]["EmployeeName"].ToString() : "";
							// A null upload date in the record becomes the current time.
							objFileData[i].DateUploaded = dstFileRecords.Tables[0].Rows[0]["DateUploaded"] != System.DBNull.Value ? Convert.ToDateTime(dstFileRecords.Tables[0].Rows[0]["DateUploaded"]) : DateTime.Now;
							objFileData[i].Title = dstFileRecords.Tables[0].Rows[0]["Title"] != System.DBNull.Value ? dstFileRecords.Tables[0].Rows[0]["Title"].ToString() : "";
							objFileData[i].IsIDMUpload = boolIsIDMUpload;
							// With staging on, only records flagged as IDM uploads keep the name
							// built from the listing. Others take the stored FileName, which
							// becomes empty if null.
							if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableStagingUpload))
							{
								if (boolIsIDMUpload)
								{
									objFileData[i].FileName = FileName.Trim() + filext;
								}
								else
								{
									objFileData[i].FileName = dstFileRecords.Tables[0].Rows[0]["FileName"] != System.DBNull.Value ? dstFileRecords.Tables[0].Rows[0]["FileName"].ToString() : "";
								}
							}
							else
							{
								objFileData[i].FileName = FileName.Trim() + filext;
							}							
						}
                        
                        if (FileType.ToLower() == "images")
                        {
                            if (enableTraceLog)
                            {
                                paramList = "Start AnnotationDetails : Parameter " + objFileData[i].DateUploaded.ToString()+"FileID:"+ Fileid.ToString();
                                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                            }
                            // Fileid is set only when a record was found. A file with no record
                            // reuses the id of the last matched file, or 0 if none matched yet.
                            dstAnnotations = objDocumentDAL.GetAnnotationDetails(Fileid, employeeNo);
                            if (dstAnnotations != null && dstAnnotations.Tables != null && dstAnnotations.Tables[0].Rows.Count > 0)
                            {
                                
                                // Original files come from the OriginalFolderPath template and are
                                // listed with the image extensions.
                                var originalfiles = GetFiles(Company, ServiceOrderNumber, ServiceOrderSegment, UnitNo, "OriginalFiles", employeeNo).ToList();
                                if (originalfiles != null )
                                {
                                    for (int j = 0; j < originalfiles.Count; j++)
                                    {

										// The loop ends after its first pass in every case, so
										// only the first original file is checked. OriginalUrl is
										// set only when that file's base name equals FileName.
										if (Path.GetFileNameWithoutExtension(originalfiles[j].Key.ToString()) != FileName)
                                        {
                                            break;
                                        }
										
											objFileData[i].OriginalUrl = originalfiles[0].Value.ToString();
										
										break;
									}
                                    

                                } 
                                int count = 0;
                                // The array is sized to the row count. Only Comments and
                                // AnnotationsDetailId are loaded.
                                objFileData[i].objAnnotationDetails = new AnnotationDetails[dstAnnotations.Tables[0].Rows.Count];
                                foreach (DataRow dr in dstAnnotations.Tables[0].Rows)
                                {
                                    objFileData[i].objAnnotationDetails[count] = new AnnotationDetails();
                                    objFileData[i].objAnnotationDetails[count].Comments = dr["Comments"].ToString();
                                    objFileData[i].objAnnotationDetails[count].AnnotationsDetailId = dr["AnnotationsDetailId"].ToString();
                                    count++;
                                }
                            }
                            if (enableTraceLog)
                            {
                                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
                            }
                        }

                       
                        if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
                        {
                            //Thumbnails loads for IDM..
                            List<KeyValuePair<string, string>> thumbnails = thumUrlList.ToList();
                            // Picks the thumbnail by position i. thumUrlList was filled in the
                            // same loop, under the same condition, as filesList.
                            objFileData[i].ThumbnailUrl = thumbnails[i].Value.ToString();
                        }
                        else if (FileType.ToLower() == "images")
                        {
                            // Looks up the thumbnail by exact file name. When none exists,
                            // GetThumbnailsFiles returns {"":""}, so ThumbnailUrl becomes an empty
                            // string.
                            List<KeyValuePair<string, string>> thumbnails = GetThumbnailsFiles(Company, ServiceOrderNumber, ServiceOrderSegment, UnitNo, FileType, objFileData[i].FileName, employeeNo).ToList();
                            if (thumbnails != null && thumbnails.Count > 0)
                            {
                                objFileData[i].ThumbnailUrl = thumbnails[0].Value.ToString();
                            }

                        }
                        else if (FileType.ToLower() == "videos")
                        {
                                List<KeyValuePair<string, string>> thumbnails = GetThumbnailsFiles(Company, ServiceOrderNumber, ServiceOrderSegment, UnitNo, FileType, objFileData[i].FileName, employeeNo).ToList();
                                if (thumbnails != null && thumbnails.Count > 0)
                                {
                                    objFileData[i].ThumbnailUrl = thumbnails[0].Value.ToString();
                                }

                        }
                        
                        string FileExt = filext.ToLower().Trim().Replace(".", "");
                        // Only files whose extension is in the list for the requested type are
                        // returned; signoff files are always kept. For example, a ".mp4" found
                        // while FileType is "images" is dropped.
                        if ((FileType.ToLower() == "images" && imgs.Contains(FileExt)) || FileType.ToLower() == "videos" && vid.Contains(FileExt) || FileType.ToLower() == "others" && oth.Contains(FileExt) ||  FileType.ToLower() == "signoff")
                        {

                            lstFiles.Add(objFileData[i]);
                        }
                    }
                }

                if (enableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (paramList == string.Empty) { paramList = "serviceOrder: " + ServiceOrderNumber + "serviceOrdersegment:" + ServiceOrderSegment + "UnitNo:" + UnitNo + "Company:" + Company; }
                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                // An IndexOutOfRangeException thrown from a DataSet table lookup is replaced by a
                // generic database message. Any other one is rethrown as is.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }

            }
             catch (IOException ex)
            {
                if (paramList == string.Empty) { paramList = "serviceOrder: " + ServiceOrderNumber + "serviceOrdersegment:" + ServiceOrderSegment + "UnitNo:" + UnitNo + "Company:" + Company; }
                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                throw;
			}

			catch (Exception ex)
			{
				 if (paramList == string.Empty) { paramList = "serviceOrder: " + ServiceOrderNumber + "serviceOrdersegment:" + ServiceOrderSegment + "UnitNo:" + UnitNo + "Company:" + Company; }
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				 throw;
			}
           // OrderBy followed by Reverse gives newest first. Entries with equal dates end up in
           // reverse of their list order.
           return lstFiles.OrderBy(x => x.DateUploaded).Reverse().ToList();
           
        }

		// Get file paths for a seriveOrder 
		public Dictionary<string, string> GetFiles(string company, string serviceOrder, string serviceOrdersegment, string UnitNo, string fileType, string employeeNo)
		{
			string traceKey = className + ".GetFiles";
			string paramList = string.Empty;
			Dictionary<string, string> dicFile = new Dictionary<string, string>();
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -serviceOrder: " + serviceOrder + "serviceOrdersegment:" + serviceOrdersegment + "UnitNo:" + UnitNo + "Company:" + company;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
				UnitNo = UnitNo == null || string.IsNullOrEmpty(UnitNo) ? "UNITNUMBER" : UnitNo.ToString().Trim();
				// "originalfiles" is accepted here too. A type matching no case leaves
				// finalDirPath from an earlier call on this instance.
				switch (fileType.ToLower())
				{
					case "images":
						{
							var imagedirpath = ApplicationParameters.Instance.CompanySettings[company].ImageFolderPath.ToString();
							if (!string.IsNullOrEmpty(imagedirpath))
							{
								imagedirpath = imagedirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							finalDirPath = imagedirpath;
							break;
						}
					case "videos":
						{
							var videodirpath = ApplicationParameters.Instance.CompanySettings[company].VideoFolderPath.ToString();
							if (!string.IsNullOrEmpty(videodirpath))
							{
								videodirpath = videodirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							finalDirPath = videodirpath;
							break;
						}
					case "others":
						{
							var otherdirpath = ApplicationParameters.Instance.CompanySettings[company].OtherFolderPath.ToString();
							if (!string.IsNullOrEmpty(otherdirpath))
							{
								otherdirpath = otherdirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							finalDirPath = otherdirpath;
							break;
						}
					case "signoff":
						{
							var signoffPath = ApplicationParameters.Instance.CompanySettings[company].SignOffFolderPath.ToString();
							if (!string.IsNullOrEmpty(signoffPath))
							{
								signoffPath = signoffPath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							finalDirPath = signoffPath;
							break;
						}
					case "originalfiles":
						{
							var originalfilespath = ApplicationParameters.Instance.CompanySettings[company].OriginalFolderPath.ToString();
							if (!string.IsNullOrEmpty(originalfilespath))
							{
								originalfilespath = originalfilespath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							finalDirPath = originalfilespath;
							break;
						}

				}
				// GetListofDocumentFilePaths opens its own Impersonator scope inside this one with
				// the same settings.
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (Directory.Exists(finalDirPath))
						{

							// The result is stored in the filepathlist field.
							// FilePathToHttpConvertor then rewrites that field's entries into
							// URLs.
							filepathlist = GetListofDocumentFilePaths(finalDirPath, fileType, employeeNo);
							if (filepathlist != null)
							{
								dicFile = FilePathToHttpConvertor(filepathlist, fileType, employeeNo); 
							}

						}
						
					}
				}
				else
				{
					if (Directory.Exists(finalDirPath))
					{
						filepathlist = GetListofDocumentFilePaths(finalDirPath, fileType, employeeNo);
						if (filepathlist != null)
						{
							dicFile = FilePathToHttpConvertor(filepathlist, fileType, employeeNo);
						}
					}
				}


				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty) { paramList = "Parameters -serviceOrder: " + serviceOrder + "serviceOrdersegment:" + serviceOrdersegment + "UnitNo:" + UnitNo + "Company:" + company; }
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return dicFile;
		}
				
		public Dictionary<string, string> GetThumbnailsFiles(string company, string serviceOrder, string serviceOrdersegment, string UnitNo, string fileType, string fileName, string employeeNo)
		{
			string traceKey = className + ".GetThumbnailsFiles";
			string paramList = string.Empty;
			Dictionary<string, string> dicFile = new Dictionary<string, string>();
			string filepath = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -serviceOrder: " + serviceOrder + "serviceOrdersegment:" + serviceOrdersegment + "UnitNo:" + UnitNo + "Company:" + company;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
				// Applies the same default unit number as GetFiles so both resolve the same
				// folders.
				UnitNo = UnitNo == null || string.IsNullOrEmpty(UnitNo) ? "UNITNUMBER" : UnitNo.ToString().Trim();

				// Only images and videos have thumbnail folders. Any other type leaves
				// finalDirPath from an earlier call.
				switch (fileType.ToLower())
				{
					case "images":
						{
							var imagedirpath = ApplicationParameters.Instance.CompanySettings[company].ImageFolderPath.ToString();
							if (!string.IsNullOrEmpty(imagedirpath))
							{
								imagedirpath = imagedirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							// An empty template leaves the path as just "\Thumbnails".
							finalDirPath = imagedirpath + "\\Thumbnails";
							break;
						}
					case "videos":
						{
							var videodirpath = ApplicationParameters.Instance.CompanySettings[company].VideoFolderPath.ToString();
							if (!string.IsNullOrEmpty(videodirpath))
							{
								videodirpath = videodirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrdersegment).ToString();
							}
							finalDirPath = videodirpath + "\\Thumbnails";
						}
						break;
					
				}

				// An empty or null fileName returns an empty dictionary without touching the disk.
				if (!string.IsNullOrEmpty(fileName))
				{

					if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
					{
						using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
						{
							if (Directory.Exists(finalDirPath))
							{

								// Returns an empty string rather than null when nothing matches,
								// so the convert step always runs and yields {"":""} in that case.
								filepath = GetDocumentFilePaths(finalDirPath, fileName, employeeNo);
								if (filepath != null)
								{
									dicFile = FilePathToHttpConvertor(filepath, fileType, employeeNo);
								}

							}
						}
					}
					else
					{
						if (Directory.Exists(finalDirPath))
						{
							filepath = GetDocumentFilePaths(finalDirPath, fileName, employeeNo);
							if (filepath != null)
							{
								dicFile = FilePathToHttpConvertor(filepath, fileType, employeeNo);
							}
						}
					}
				}
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{

				if (paramList == string.Empty) { paramList = "Parameters  serviceOrder: " + serviceOrder + "serviceOrdersegment: " + serviceOrdersegment + "UnitNo: " + UnitNo + "Company: " + company; }
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return dicFile;
		}
		#endregion
				
		/* This Method gets the total count of images, videos and other documents attached to a particular serviceorder & serviceordersegment */
		public static int GetCountofAttachedFilestoServiceOrder(string Company, string serviceOrder, string serviceOrderSegment, string UnitNo, string employeeNo)
		{
			int Count = 0;
			string traceKey = className + ".GetCountofAttachedFilestoServiceOrder";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -serviceOrder: " + serviceOrder + "serviceOrdersegment:" + serviceOrderSegment + "UnitNo:" + UnitNo + "Company:" + Company;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				// The defaulted unit number is passed on to the image count, so all three counts
				// use the same folders.
				UnitNo = UnitNo == null || string.IsNullOrEmpty(UnitNo) ? "UNITNUMBER" : UnitNo.ToString().Trim();
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
				// The total counts images, videos and other documents only; signoff files are not
				// counted.
				Count += GetCountofAttachedImagestoServiceOrder(Company, serviceOrder, serviceOrderSegment, UnitNo, employeeNo);
				

				//path configuration for video
				var videodirpath = ApplicationParameters.Instance.CompanySettings[Company].VideoFolderPath.ToString();
				var vidext = ApplicationParameters.Instance.AppConfigs.VideosExt.ToString();
				if (!string.IsNullOrEmpty(vidext))
				{
					// Each extension becomes a wildcard pattern. For example, "MP4, mov" gives
					// ["*.mp4","*.mov"], and a folder with two .mp4 files and one .mov adds 3.
					var vidExt = vidext.Split(',').Select(s => "*." + s.ToLower().Trim()).ToList();
					if (!string.IsNullOrEmpty(videodirpath))
					{
						videodirpath = videodirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrderSegment).ToString();
					}
					if (vidExt != null && vidExt.Count > 0)
					{
						// An empty VideosExt setting skips this block, so videos add nothing to
						// the total.
						Count += GetDocumentCountByExtensions(UserDomain, videodirpath, vidExt, employeeNo);
					}
				}

				//path configuration for other docs
				var otherdirpath = ApplicationParameters.Instance.CompanySettings[Company].OtherFolderPath.ToString();
				var othext = ApplicationParameters.Instance.AppConfigs.OthersExt.ToString();
				if (!string.IsNullOrEmpty(othext))
				{
					var othterExt = othext.Split(',').Select(s => "*." + s.ToLower().Trim()).ToList();
					if (!string.IsNullOrEmpty(otherdirpath))
					{
						otherdirpath = otherdirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrderSegment).ToString();
					}
					if (othterExt != null && othterExt.Count > 0)
					{
						Count += GetDocumentCountByExtensions(UserDomain, otherdirpath, othterExt, employeeNo);
					}
				}

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty) { paramList = "Parameters -serviceOrder: " + serviceOrder + "serviceOrdersegment:" + serviceOrderSegment + "UnitNo:" + UnitNo + "Company:" + Company; }
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return Count;
		}
		//This method will get the count of attached images for the service order.
		public static int GetCountofAttachedImagestoServiceOrder(string Company, string serviceOrder, string serviceOrderSegment, string UnitNo, string employeeNo)
		{
			int Count = 0;
			var UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain.ToString();
			var imagedirpath = ApplicationParameters.Instance.CompanySettings[Company].ImageFolderPath.ToString();
			var filext = ApplicationParameters.Instance.AppConfigs.ImagesExt.ToString();
			if (!string.IsNullOrEmpty(filext))
			{
				// Same pattern building as for videos; an empty ImagesExt setting gives a count of
				// 0.
				var imgext = filext.Split(',').Select(s => "*." + s.ToLower().Trim()).ToList();
				if (!string.IsNullOrEmpty(imagedirpath))
				{
					imagedirpath = imagedirpath.Replace("{UnitNo}", UnitNo).Replace("{SO}", serviceOrder).Replace("{SOS}", serviceOrderSegment).ToString();
				}
				if (imgext != null && imgext.Count > 0)
				{
					Count = GetDocumentCountByExtensions(UserDomain, imagedirpath, imgext, employeeNo);
				}
			}
			return Count;
		}

		/// <summary>
		/// this method returns the document(file) count related to extension list
		/// </summary>
		private static int GetDocumentCountByExtensions(string domain, string finalDirPath, List<string> extList,string employeeNo)
		{
			string UID = ApplicationParameters.Instance.AppConfigs.FolderUID.ToString();
			string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD.ToString();
			int Count = 0;
			string traceKey = className + ".GetDocumentCountByExtensions";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters - Domain: " + domain + ", finalDirPath:" + finalDirPath + ", extList :" + string.Join(",", extList);
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				
				// The domain argument is FolderUserDomain, passed in by the callers; the user and
				// password are read here.
				if (domain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, domain, PWD))
					{
						if (Directory.Exists(finalDirPath))
						{
							foreach (var item in extList)
							{
								// Only the top folder is searched, and counts add up per pattern.
								// A file matching two patterns, or an extension listed twice in
								// the setting, is counted twice.
								var files = Directory.GetFiles(finalDirPath, item, SearchOption.TopDirectoryOnly);
								Count = Count + files.Length;
							}
						}
					}
				}
				else
				{
					if (Directory.Exists(finalDirPath))
					{
						foreach (var item in extList)
						{
							var files = Directory.GetFiles(finalDirPath, item, SearchOption.TopDirectoryOnly);
							Count = Count + files.Length;
						}
					}
				}
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}

			}
			catch (Exception ex)
			{
				if (paramList == string.Empty) { paramList = "Parameters - Domain: " + domain + ", finalDirPath:" + finalDirPath + ", extList :" + string.Join(",", extList); }
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
			return Count;
		}
		//Merge the file to complete
		public int MergeFile(string chunkPath, FilesUserData objUserData, List<SortedFile> MergeOrder)
		{
			int fileID = 0;
			FileStream FS = null;
			string IDMpaths = string.Empty, stagingFilePath = string.Empty;
			// Taken from BHLfilepath as AttachFileToServiceOrder left it, before any signoff
			// rename below. That rename keeps the same folder.
			IDMpaths = Path.GetDirectoryName(BHLfilepath);
			int intStagingFileId = 0;
			bool boolIsIDMUpload = false;
			string traceKey = className + ".MergeFile";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objUserData.EmployeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters - FileId:" + objUserData.FileId.ToString() + "ServiceOrder: " + objUserData.ServiceOrderNumber + "Segment: " + objUserData.ServiceOrderSegment + "UnitNo: " + objUserData.UnitNo + "Company:" + objUserData.Company;
					LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}

				DocumentDAL objDocumentDAL = new DocumentDAL();
				
				// Repeats the folder resolution of AttachFileToServiceOrder, so finalDirPath and
				// ThumbnaildataPath match what that method set.
				if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
				{
					switch (objUserData.FileType.ToLower())
					{
						case "images":
							var imagedirpath = ApplicationParameters.Instance.CompanySettings[objUserData.Company].ImageFolderPath.ToString();
							if (!string.IsNullOrEmpty(imagedirpath))
							{
								imagedirpath = imagedirpath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							ThumbnaildataPath = imagedirpath + "\\Thumbnails";
							finalDirPath = imagedirpath;
							break;
						case "videos":
							var videodirpath = ApplicationParameters.Instance.CompanySettings[objUserData.Company].VideoFolderPath.ToString();
							if (!string.IsNullOrEmpty(videodirpath))
							{
								videodirpath = videodirpath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							ThumbnaildataPath = videodirpath + "\\Thumbnails";
							finalDirPath = videodirpath;
							break;
						case "others":
							var otherdirpath = ApplicationParameters.Instance.CompanySettings[objUserData.Company].OtherFolderPath.ToString();
							if (!string.IsNullOrEmpty(otherdirpath))
							{
								otherdirpath = otherdirpath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							finalDirPath = otherdirpath;
							break;
						case "signoff":
							var signoffPath = ApplicationParameters.Instance.CompanySettings[objUserData.Company].SignOffFolderPath.ToString();
							if (!string.IsNullOrEmpty(signoffPath))
							{
								signoffPath = signoffPath.Replace("{UnitNo}", objUserData.UnitNo).Replace("{SO}", objUserData.ServiceOrderNumber).Replace("{SOS}", objUserData.ServiceOrderSegment).ToString();
							}
							finalDirPath = signoffPath;
							// Signoff files get a generated name: order, segment, trimmed employee
							// number, date as ddMMyyyy and time as HHmmss, then ".pdf". The
							// uploaded name is replaced before the file is written and recorded.
							objUserData.FileName = objUserData.ServiceOrderNumber + "_" + objUserData.ServiceOrderSegment + "_" + objUserData.EmployeeNo.Trim() + "_" + DateTime.Now.ToString("ddMMyyyy") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
							BHLfilepath = finalDirPath + "\\" + objUserData.FileName;
							break;
					}
				}
				else 
                {
					// With EnableIDM only signoff is renamed. Its merged file goes into the
					// staging folder held in the filepath field.
					if (objUserData.FileType.ToLower() == "signoff")
                    {
						objUserData.FileName = objUserData.ServiceOrderNumber + "_" + objUserData.ServiceOrderSegment + "_" + objUserData.EmployeeNo.Trim() + "_" + DateTime.Now.ToString("ddMMyyyy") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
						BHLfilepath = filepath + "\\" + objUserData.FileName;
					}
				}
				// Stored in a static field, so concurrent merges overwrite each other's value. It
				// is the key passed to MergeFileManager.
				chunkFileName = chunkPath + "\\" + objUserData.FileName.Replace(" ", string.Empty);
				var currentThread = ProcessfileCount;
				Thread.Sleep(0);
				// A positive FileId means the upload replaces an existing record.
				if (objUserData.FileId > 0)
				{
					DataSet dstFileData = null;
					string orgFileName = string.Empty;
					MergeFileManager.Instance.RemoveFile(chunkFileName);
					// Locks on the interned text of the id, so concurrent replacements of the same
					// record run one at a time.
					var lockThisFile = string.Intern(Convert.ToString(objUserData.FileId));
					lock (lockThisFile)
					{
						if (!Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
						{
							dstFileData = objDocumentDAL.GetFilesDetailsbyFileId(objUserData.FileId, objUserData.EmployeeNo);
							if (dstFileData != null && dstFileData.Tables != null && dstFileData.Tables[0].Rows.Count > 0)
							{
								// A DBNull name is not null, so its ToString gives an empty name
								// here.
								orgFileName = dstFileData.Tables[0].Rows[0]["FileName"] != null ? dstFileData.Tables[0].Rows[0]["FileName"].ToString() : "";
							}

							stagingFilePath = finalDirPath + "\\" + orgFileName;
							// The old file is deleted only when its path differs from the new
							// target. A replacement under the same name keeps the file, and the
							// record handling further down covers that case.
							if (!stagingFilePath.Equals(BHLfilepath))
							{
								System.Threading.Thread.Sleep(1000);
								if (domain != string.Empty && usr != string.Empty && pwd != string.Empty)
								{
									using (ServiceManager.Impersonator imp = new ServiceManager.Impersonator(usr, domain, pwd))
									{
										//delete file orginal finalldr path
										if (File.Exists(stagingFilePath))
										{
											File.Delete(stagingFilePath);
										}
									}

								}
								else
								{


									if (File.Exists(stagingFilePath))
									{
										File.Delete(stagingFilePath);
									}
								}
							}
						}
					}
				}

				// With credentials, the merge runs only when the target does not exist yet. An
				// existing target is kept and its chunks stay in the staging folder.
				if (domain != string.Empty && usr != string.Empty && pwd != string.Empty)
				{
					using (ServiceManager.Impersonator imp = new ServiceManager.Impersonator(usr, domain, pwd))
					{
						if (!File.Exists(BHLfilepath))
						{
							if (!Directory.Exists(IDMpaths))
							{
								Directory.CreateDirectory(IDMpaths);
							}


							// FileMode.Create makes a new file or truncates one, and the parts are
							// appended in sorted order.
							using (FS = new FileStream(BHLfilepath, FileMode.Create))
							{
								foreach (var files in MergeOrder)
								{
									{
										try
										{
											// Each part waits one second before it is opened. Five
											// parts take at least five seconds here.
											System.Threading.Thread.Sleep(1000);
											using (var fileStream = new FileStream(files.FileName, FileMode.Open))
											{
												fileStream.CopyTo(FS);
											}
											// Each part is deleted right after its bytes are
											// copied. A failure midway leaves a partial target
											// file and only the parts not yet copied.
											File.Delete(files.FileName);
										}

										catch (System.IO.IOException ex)
										{
											throw ex;

										}
									}
								}
							}
						}
					}
				}
				else {
					// Without credentials there is no existence check, so FileMode.Create
					// truncates and rebuilds any existing target.
					if (!Directory.Exists(IDMpaths))
					{
						Directory.CreateDirectory(IDMpaths);
					}
					using (FS = new FileStream(BHLfilepath, FileMode.Create))
					{
						foreach (var files in MergeOrder)
						{
							{
								try
								{
									System.Threading.Thread.Sleep(1000);
									using (var fileStream = new FileStream(files.FileName, FileMode.Open))
									{
										fileStream.CopyTo(FS);
									}
									File.Delete(files.FileName);
								}

								catch (System.IO.IOException ex)
								{
									throw ex;

								}
							}
						}
					}

				}

				// Set even when the credentials branch skipped the merge because the target
				// already existed. AttachFileToServiceOrder reads this flag to build thumbnails.
				IsfileMerged = true;
				if (domain != string.Empty && usr != string.Empty && pwd != string.Empty)
				{
					using (ServiceManager.Impersonator imp = new ServiceManager.Impersonator(usr, domain, pwd))
					{
						if (IsfileMerged)
						{
							if (File.Exists(BHLfilepath))
							{
								SemaphoreSlim suspendSave = new SemaphoreSlim(1);
								suspendSave.Wait();
								// A static counter shared across instances, increased once per
								// file that reaches the save step.
								ProcessfileCount = ProcessfileCount + 1;
								// With EnableIDM the merged bytes are read back and uploaded. The
								// result becomes either a staging id or the PID on objUserData, as
								// in the whole-file path.
								if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
								{
									byte[] data = File.ReadAllBytes(BHLfilepath);
									IdmFileManager objIdmFileManager = new IdmFileManager();
									var response = objIdmFileManager.uploadFileToIdmDirect(objUserData.UnitNo, objUserData.ServiceOrderNumber, objUserData.ServiceOrderSegment, data, objUserData.FileName, objUserData.FileType, objUserData.Company, objUserData.IDM_PID, objUserData.EmployeeNo, objUserData.Source);
									if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableStagingUpload))
									{
										//Using Staging :: Will update idm pid in DB from the service.
										intStagingFileId = Convert.ToInt32(response);
										boolIsIDMUpload = true;
									}
									else
									{
										//Not Using Staging:: Need to update the Idm_PID in DB for which need to update response to this. for offline
										objUserData.IDM_PID = JSONHelper.getPIDFromJsonResponse(response);
									}

								}
								else
								{
									// When the new path equals the stored file's path, FileId is
									// set to 0 before the save, so SaveFilesDetails receives 0
									// instead of the existing id.
									if (stagingFilePath.Equals(BHLfilepath))
									{
										objUserData.FileId = 0; //resetting the file id for new file name
									}
								}


								// The returned id is what AttachFileToServiceOrder and
								// SaveChunkFiles report for the completing part.
								fileID = objDocumentDAL.SaveFilesDetails(objUserData.Company.Trim(), objUserData.EmployeeNo.Trim(), objUserData.FileId, objUserData.EmployeeName, objUserData.ServiceOrderNumber.Trim(), objUserData.ServiceOrderSegment.Trim(), objUserData.FileName, objUserData.FileData, objUserData.FileType, objUserData.DateUploaded, objUserData.Title, boolIsIDMUpload, intStagingFileId);
								suspendSave.Release();
							}

						}
					}
				}
				else {
					if (IsfileMerged)
					{
						if (File.Exists(BHLfilepath))
						{
							SemaphoreSlim suspendSave = new SemaphoreSlim(1);
							suspendSave.Wait();
							ProcessfileCount = ProcessfileCount + 1;
							if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
							{
								byte[] data = File.ReadAllBytes(BHLfilepath);
								IdmFileManager objIdmFileManager = new IdmFileManager();
								var response = objIdmFileManager.uploadFileToIdmDirect(objUserData.UnitNo, objUserData.ServiceOrderNumber, objUserData.ServiceOrderSegment, data, objUserData.FileName, objUserData.FileType, objUserData.Company, objUserData.IDM_PID, objUserData.EmployeeNo, objUserData.Source);
								if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableStagingUpload))
								{
									//Using Staging :: Will update idm pid in DB from the service.
									intStagingFileId = Convert.ToInt32(response);
									boolIsIDMUpload = true;
								}
								else
								{
									//Not Using Staging:: Need to update the Idm_PID in DB for which need to update response to this. for offline
									objUserData.IDM_PID = JSONHelper.getPIDFromJsonResponse(response);
								}
							}
							else
							{
								if (stagingFilePath.Equals(BHLfilepath))
								{
									objUserData.FileId = 0; //resetting the file id for new file name
								}
							}

							fileID = objDocumentDAL.SaveFilesDetails(objUserData.Company.Trim(), objUserData.EmployeeNo.Trim(), objUserData.FileId, objUserData.EmployeeName, objUserData.ServiceOrderNumber.Trim(), objUserData.ServiceOrderSegment.Trim(), objUserData.FileName, objUserData.FileData, objUserData.FileType, objUserData.DateUploaded, objUserData.Title,boolIsIDMUpload, intStagingFileId);
							suspendSave.Release();
						}

					}
				}
				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}

			catch (IndexOutOfRangeException ex)
			{
				if (paramList == string.Empty) { paramList = "FileId: " + objUserData.FileId.ToString() + "ServiceOrder:" + objUserData.ServiceOrderNumber + "Segment:" + objUserData.ServiceOrderSegment + "UnitNo:" + objUserData.UnitNo + "Company:" + objUserData.Company; }
				LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				// Same mapping as in GetFilesDetails: a failed DataSet table lookup is reported as
				// a database error.
				if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
				{
					throw new Exception("Error: Failed to fetch the data from the database");
				}
				else
				{
					throw;
				}
			}
			
			catch (Exception ex)
			{
				if (paramList == string.Empty) { paramList = "Parameters -FileId: " + objUserData.FileId.ToString() + "ServiceOrder:" + objUserData.ServiceOrderNumber + "Segment:" + objUserData.ServiceOrderSegment + "UnitNo:" + objUserData.UnitNo + "Company:" + objUserData.Company; }
				LogUtility.AddLogDetails(objUserData.EmployeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw ex;
			}
			finally
			{
				if (FS != null)
				{
					FS.Close();
					FS.Dispose();
				}

			}
			return fileID;
		}

		public static byte[] GetsBytesFromStream(System.IO.Stream input)
		{
			using (var ms = new System.IO.MemoryStream())
			{
				// Copies from the stream's current position to its end. Compress rewinds to 0, so
				// its output is read in full.
				input.CopyTo(ms);
				return ms.ToArray();
			}
		}
		public Stream ImageToStream(string imgfilepath)
		{
			string traceKey = className + ".ImageToStream";
			string paramList = string.Empty;
			Image img = null;
			FileStream FS = null;
			try
			{
				//Retriving Domain details from appconfig
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain != null ? ApplicationParameters.Instance.AppConfigs.FolderUserDomain : string.Empty;
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID != null ? ApplicationParameters.Instance.AppConfigs.FolderUID : string.Empty;
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD != null ? ApplicationParameters.Instance.AppConfigs.FolderPWD : string.Empty;
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (File.Exists(imgfilepath))
						{
							FS = File.OpenRead(imgfilepath);
						}
					}
				}
				else
				{
					if (File.Exists(imgfilepath))
					{
						FS = File.OpenRead(imgfilepath);
					}
				}
				// Files of 30000 bytes or more are decoded and recompressed at JPEG quality 50.
				// The file stream and the image are closed before the new stream is returned.
				if (FS != null && FS.Length >= 30000)
				{
					using (FS)
					using (img = Image.FromStream(FS))
					{
						return Compress(img);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			// For a smaller file this returns the open FileStream, which the caller must close. It
			// returns null when the file does not exist.
			return FS;
		}

		public Stream FilesToStream(string filepath)
        {
			Stream FS = null;
			string traceKey = className + ".FilesToStream";
			try
			{
				//Retriving Domain details from appconfig
				string UserDomain = ApplicationParameters.Instance.AppConfigs.FolderUserDomain != null ? ApplicationParameters.Instance.AppConfigs.FolderUserDomain : string.Empty;
				string UID = ApplicationParameters.Instance.AppConfigs.FolderUID != null ? ApplicationParameters.Instance.AppConfigs.FolderUID : string.Empty;
				string PWD = ApplicationParameters.Instance.AppConfigs.FolderPWD != null ? ApplicationParameters.Instance.AppConfigs.FolderPWD : string.Empty;
				if (UserDomain != string.Empty && UID != string.Empty && PWD != string.Empty)
				{
					using (new ServiceManager.Impersonator(UID, UserDomain, PWD))
					{
						if (File.Exists(filepath))
						{
							// The stream opened here outlives the credentials scope. The caller
							// owns it and must dispose it; null means no such file.
							FS = File.OpenRead(filepath);
						}
					}
				}
				else
				{
					if (File.Exists(filepath))
					{
						FS = File.OpenRead(filepath);
					}
				}
				
			}
			catch (Exception)
			{
				throw;
			}
			return FS;
		}
		public System.IO.Stream Compress(Image img)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			{
				try
				{
					// Quality 50 on the GDI+ 0–100 JPEG quality scale.
					EncoderParameter SpCompression = new EncoderParameter(Encoder.Quality, 50L);
					ImageCodecInfo jpgEncoder = GetEncoderInfo("image/jpeg");
					EncoderParameters encoderParams = new EncoderParameters(1);
					encoderParams.Param[0] = SpCompression;
					img.Save(ms, jpgEncoder, encoderParams);
					// The stream is rewound so callers read the whole image. The caller owns it
					// and disposes it.
					ms.Position = 0;
				}
				catch (Exception)
				{
					throw;
				}
				
			}
			return ms;
		}

        public Stream Compress(Image img, string ext)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            try
            {
                // Quality 10, much lower than the one-argument overload, is used for the
                // thumbnails made in AttachFileToServiceOrder.
                EncoderParameter SpCompression = new EncoderParameter(Encoder.Quality, 10L);
                // The MIME type is "image/" plus ext, so "jpeg" and "bmp" match GDI+ encoders
                // while "jpg" matches none and gives null.
                ImageCodecInfo jpgEncoder = GetEncoderInfo("image/" + ext);
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = SpCompression;
                img.Save(ms, jpgEncoder, encoderParams);
                ms.Position = 0;
            }
            catch (Exception)
            {
                throw;
            }
            return ms;
        }
				
        
		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			// Exact, case-sensitive comparison against each installed encoder's MimeType; the
			// first match wins.
			for (int j = 0; j < encoders.Length; ++j)
			{
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			// Null means no installed encoder has that MIME type.
			return null;
		}
		
       		
		#region IDM Staging
		/// <summary>
		/// Updates the upload status of a file staged for iDM.
		/// </summary>
		public void UpdateIDMUploadStatus(string ServiceOrder, string SegmentNo, string StagingFileID, bool UploadStatus, string Idm_Pid, string employeeNo)
		{
			string traceKey = className + ".UpdateIDMUploadStatus";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters -ServiceOrder: " + ServiceOrder + "Seg: " + SegmentNo + "StagingFileID: " + StagingFileID + "Idm_Pid: " + Idm_Pid;
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				DocumentDAL objDocumentDAL = new DocumentDAL();

				// Passes the staging id, status and PID straight to DocumentDAL, adding only trace
				// and error logging.
				objDocumentDAL.UpdateIDMUploadStatus(ServiceOrder, SegmentNo, StagingFileID, UploadStatus, Idm_Pid, employeeNo);

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters -ServiceOrder: " + ServiceOrder + "Seg: " + SegmentNo + "StagingFileID: " + StagingFileID + "Idm_Pid: " + Idm_Pid;
				}
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
		}
		public void SendPushForIDMUpload(string ServiceOrder, string SegmentNo, string EmpNo, string FileName, string Idm_PID, bool IsIDMUpload)
		{
			string traceKey = className + ".SendPushForIDMUpload";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo));
				if (enableTraceLog)
				{
					paramList = "ServiceOrder:" + ServiceOrder + "SegmentNO:" + SegmentNo + "FileName:" + FileName + "IDM_PID:" + Idm_PID;
					LogUtility.AddLogDetails(EmpNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				// Forwards the push unchanged; trace and error logging are added around the call.
				CM.SendPushForIDMUpload(ServiceOrder, SegmentNo, EmpNo, FileName, Idm_PID, IsIDMUpload);

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(EmpNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty)
				{
					paramList = "ServiceOrder:" + ServiceOrder + "SegmentNO:" + SegmentNo + "FileName:" + FileName + "IDM_PID:" + Idm_PID;
				}
				LogUtility.AddLogDetails(EmpNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
		}
        #endregion
		public DataSet GetIDMUploadedData(string strEmpID, string company, int PageIndex, int PageSize)
        {
            string traceKey = className + ".GetIDMUploadedData";
            string paramList = string.Empty;
            DataSet objDataSet = null;
            try
            {
                //Checks whether trace log is notified and the employee no for which trace log need to be maintained.
                bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmpID));
                if (enableTraceLog)
                {
                    paramList = "Parameters - strEmpID:" + strEmpID + Environment.NewLine + "companyName:" + company;
                    LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                }

                DocumentDAL objDocumentDAL = new DocumentDAL();

                // Returns the DAL result as is. GetIDMUploadedFiles reads its first table as rows
                // and its second as the total record count.
                objDataSet  = objDocumentDAL.GetIDMUploadedData(strEmpID, company,PageIndex, PageSize);

                if (enableTraceLog)
                {
                    LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (paramList == string.Empty) { paramList = "Parameters - strEmpID:" + strEmpID + Environment.NewLine + "companyName:" + company; }
                LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                throw;
            }
            return objDataSet;
        }

        public List<FilesUserData> GetIDMUploadedFiles(string strEmpID, string company, string EmployeeTimeZone, int PageIndex, int PageSize)
        {
            string traceKey = className + ".GetIDMUploadedFiles";
            string paramList = string.Empty;
            int totalRecords = 0;
            string strIDMResponse = string.Empty;
            DataSet dstIDMUploadedDataSet = null;
            List<FilesUserData> lstFiles = new List<FilesUserData>();
            try
            {
                //Checks whether trace log is notified and the employee no for which trace log need to be maintained.
                bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmpID));
                if (enableTraceLog)
                {
                    paramList = "Parameters - strEmpID:" + strEmpID + Environment.NewLine + "companyName:" + company + "EmployeeTimeZone:"+ EmployeeTimeZone;
                    LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                }
                // Getting list of pids from IDM Staging table.

                dstIDMUploadedDataSet = GetIDMUploadedData(strEmpID, company, PageIndex,PageSize);
                // Each staged row is looked up in the store by its PID, one call per row.
                IdmFileManager objIdmFileManager = new IdmFileManager();
                string fileIds = string.Empty;
                if (dstIDMUploadedDataSet != null && dstIDMUploadedDataSet.Tables.Count > 0 && dstIDMUploadedDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dstIDMUploadedDataSet.Tables[0].Rows.Count; i++)
                    {

                        //Getting all file Checking file exist or not id with status.
                        string tempStrIDMResponse = Convert.ToString(dstIDMUploadedDataSet.Tables[0].Rows[i]["IDM_PID"]);
                        string tempserviceOrder = Convert.ToString(dstIDMUploadedDataSet.Tables[0].Rows[i]["ServiceOrder"]);
                        string tempserviceOrdersegment = Convert.ToString(dstIDMUploadedDataSet.Tables[0].Rows[i]["SegmentNo"]);
                        string tempDateUploaded = Convert.ToString(dstIDMUploadedDataSet.Tables[0].Rows[i]["DateUploaded"]);
                        string FileType = Convert.ToString(dstIDMUploadedDataSet.Tables[0].Rows[i]["FileType"]).ToLower();

                        // Ids are joined with a trailing comma. For example, ids 12 and 15 give
                        // "12,15,", which is passed to UpdateIDMUploadedData at the end.
                        fileIds += Convert.ToString(dstIDMUploadedDataSet.Tables[0].Rows[i]["FileId"]) + ",";

                        // Returns null when the store is off or the PID yields nothing. Returns a
                        // record with only ErrorMessage for "IDMDown" or "DocumentDeleted".
                        FilesUserData objFileUserData = GetIDMFilebyPid(tempStrIDMResponse, tempserviceOrder, tempserviceOrdersegment, tempDateUploaded, FileType, EmployeeTimeZone, strEmpID);
                        if (objFileUserData != null)
                        {
                            // A found file is returned as is. An error builds a pending entry from
                            // the row, and null also builds one. A non-null result with neither
                            // URL nor error adds nothing.
                            if (!string.IsNullOrEmpty(objFileUserData.FileUrl))
                            {
                                lstFiles.Add(objFileUserData);
                            }
                            else if (!string.IsNullOrEmpty(objFileUserData.ErrorMessage))
                            {
                                /*If file not found in IDM and response is either IDMDown or DocumentDeleted then the files would be showed as Pending Uploads.*/
                                
                                FilesUserData objFileUserData1 = GetUserData(strEmpID, EmployeeTimeZone, tempStrIDMResponse, tempserviceOrder, tempserviceOrdersegment, tempDateUploaded, FileType);
                                objFileUserData1.ErrorMessage = objFileUserData.ErrorMessage;
                                lstFiles.Add(objFileUserData1);
                            }
                        }
                        else
                        {
                            FilesUserData objPendingFileUserData = GetUserData(strEmpID, EmployeeTimeZone, tempStrIDMResponse, tempserviceOrder, tempserviceOrdersegment, tempDateUploaded, FileType);
                            lstFiles.Add(objPendingFileUserData);
                        }
                    }
                    
                }
                // The second table, when present, holds the total across all pages. It is copied
                // onto every returned entry for paging.
                if (dstIDMUploadedDataSet != null && dstIDMUploadedDataSet.Tables!=null && dstIDMUploadedDataSet.Tables.Count > 1 && dstIDMUploadedDataSet.Tables[1]!=null && dstIDMUploadedDataSet.Tables[1].Rows.Count > 0)
                {
                   totalRecords= Convert.ToInt32(dstIDMUploadedDataSet.Tables[1].Rows[0]["RecordCount"]);

                }
                if (lstFiles != null && lstFiles.Count > 0)
                    lstFiles.ForEach(a => a.TotalRecords = totalRecords);
                // Runs even when no rows were found, in which case fileIds is an empty string.
                UpdateIDMUploadedData(strEmpID, company, fileIds);
                if (enableTraceLog)
                {
                    LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (paramList == string.Empty) { paramList = "Parameters  strEmpID: " + strEmpID + Environment.NewLine + "companyName:" + company + "EmployeeTimeZone:" + EmployeeTimeZone; }
                LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }

            }
            catch (Exception)
            {
                throw;
            }
            return lstFiles;
        }
        private static FilesUserData GetUserData(string strEmpID, string EmployeeTimeZone, string idm_Pid, string SO, string Seg, string DateUploaded, string FileType)
        {
            FilesUserData itemFileData = new FilesUserData();
            DocumentDAL objDocumentDAL = new DocumentDAL();
            itemFileData.ServiceOrderNumber = SO;
            itemFileData.IDM_PID = idm_Pid;
            itemFileData.ServiceOrderSegment = Seg;
            // The stored upload time is parsed and passed through EmployeeManager.GetLocaltime
            // with the employee's zone. An empty date text makes Convert.ToDateTime throw
            // FormatException.
            itemFileData.DateUploaded = EmployeeManager.GetLocaltime(Convert.ToDateTime(DateUploaded), EmployeeTimeZone);
            itemFileData.FileType = FileType;
            itemFileData.EmployeeNo = strEmpID;
            return itemFileData;
        }

        //method to  idm uploaded all pid to IDMStaging DB
        public DataSet UpdateIDMUploadedData(string strEmpID, string company, string fileID)
        {
            string traceKey = className + ".UpdateIDMUploadedData";
            string paramList = string.Empty;
            DataSet objDataSet = null;

            try
            {
                //Checks whether trace log is notified and the employee no for which trace log need to be maintained.
                bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(strEmpID));
                if (enableTraceLog)
                {
                    paramList = "Parameters - strEmpID:" + strEmpID + Environment.NewLine + "companyName:" + company;
                    LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                }

                DocumentDAL objDocumentDAL = new DocumentDAL();

                // Sends the comma-joined id list built by GetIDMUploadedFiles straight to
                // DocumentDAL.
                objDocumentDAL.UpdateIDMUploadedCount(strEmpID, company, fileID);

                if (enableTraceLog)
                {
                    LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (paramList == string.Empty) { paramList = "Parameters - strEmpID:" + strEmpID + Environment.NewLine + "companyName:" + company; }
                LogUtility.AddLogDetails(strEmpID, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                throw;
            }
            return objDataSet;
        }
        public FilesUserData GetIDMFilebyPid(string Idm_Pid, string SO, string Seg, string DateUploaded, string FileType, string EmployeeTimeZone, string employeeNo)
        {
            string traceKey = className + ".GetIDMFilebyPid";
            string paramList = string.Empty;
            FilesUserData itemFileData = null;
            List<FilesUserData> lstFiles = new List<FilesUserData>();
            DataSet dstAnnotations = null;
            DocumentDAL objDocumentDAL = new DocumentDAL();
            string FileName = string.Empty;
            int Fileid = 0;
            string strIDMResponse = string.Empty;
            try
            {
                //Checks whether trace log is notified and the employee no for which trace log need to be maintained.
                bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
                if (enableTraceLog)
                {
                    paramList = "Parameters -Idm_Pid:" + Idm_Pid + "EmployeeTimeZone: " + EmployeeTimeZone;
                    LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
                }

                Dictionary<string, string> filesList = new Dictionary<string, string>();
                Dictionary<string, string> thumUrlList = new Dictionary<string, string>();
                Dictionary<string, string> mimeTypedList = new Dictionary<string, string>();
                Dictionary<string, string> fileSizeList = new Dictionary<string, string>();
                Dictionary<string, string> pidColumnList = new Dictionary<string, string>();
                if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
                {
                    IdmFileManager objIdmFileManager = new IdmFileManager();
                    string attributes = objIdmFileManager.getQueryMapping(employeeNo);
                    // With EnableIDM off, strIDMResponse stays empty and the method returns null.
                    strIDMResponse = objIdmFileManager.searchFilebyPID(Idm_Pid, employeeNo);
                }
                Item objIdmFilesDetails = new Item();
                if (strIDMResponse != "")
                {
                    // These two text responses mean the file could not be fetched. The result
                    // carries only the error text, which GetIDMUploadedFiles turns into a pending
                    // entry.
                    if (strIDMResponse.Equals("IDMDown") || strIDMResponse.Equals("DocumentDeleted"))
                    {
                        itemFileData = new FilesUserData();
                        itemFileData.ErrorMessage = strIDMResponse;
                    }
                    else {
                        // Any other response is read as a single item. As in GetFilesDetails, slot
                        // 0 gives the file and slot 3 the thumbnail.
                        objIdmFilesDetails = JSONHelper.JsonDeserialize<Item>(strIDMResponse);
                        if (objIdmFilesDetails != null)
                        {
                            if (!filesList.ContainsKey(objIdmFilesDetails.filename))
                            {
                                filesList.Add(objIdmFilesDetails.filename, objIdmFilesDetails.resrs.res[0].url);
                                thumUrlList.Add(objIdmFilesDetails.filename, objIdmFilesDetails.resrs.res[3].url);
                                mimeTypedList.Add(objIdmFilesDetails.filename, objIdmFilesDetails.resrs.res[0].mimetype);
                                fileSizeList.Add(objIdmFilesDetails.filename, objIdmFilesDetails.resrs.res[0].size);
                                pidColumnList.Add(objIdmFilesDetails.filename, objIdmFilesDetails.pid);
                            }
                        }
                    }

                  
                }
                //Getting existing file details for a particular file type.
                var kvps = filesList.ToList();
                // Built only when the response yielded a file. The upload time is converted to the
                // employee's local time like the pending entries.
                if (kvps != null && kvps.Count > 0)
                {
                    itemFileData = new FilesUserData();
                    string FilePath = kvps[0].Key.ToString();
                    string filext = Path.GetExtension(FilePath);
                    FileName = Path.GetFileNameWithoutExtension(FilePath);
                    itemFileData.FileUrl = kvps[0].Value.ToString();
                    itemFileData.FileName = FileName.Trim() + filext;
                    itemFileData.IDM_PID = pidColumnList != null && pidColumnList.Count > 0 && pidColumnList.ContainsKey(FilePath) ? pidColumnList[FilePath].ToString() : "";
                    itemFileData.ServiceOrderNumber = SO;
                    itemFileData.ServiceOrderSegment = Seg;
                    itemFileData.DateUploaded = EmployeeManager.GetLocaltime(Convert.ToDateTime(DateUploaded), EmployeeTimeZone);
                    itemFileData.FileType = FileType;

                    dstAnnotations = objDocumentDAL.GetAnnotationDetails(Fileid, employeeNo);
                    if (dstAnnotations != null && dstAnnotations.Tables != null && dstAnnotations.Tables[0].Rows.Count > 0)
                    {
                        int count = 0;
                        itemFileData.objAnnotationDetails = new AnnotationDetails[dstAnnotations.Tables[0].Rows.Count];
                        foreach (DataRow dr in dstAnnotations.Tables[0].Rows)
                        {
                            itemFileData.objAnnotationDetails[count] = new AnnotationDetails();
                            itemFileData.objAnnotationDetails[count].Comments = dr["Comments"].ToString();
                            itemFileData.objAnnotationDetails[count].AnnotationsDetailId = dr["AnnotationsDetailId"].ToString();
                            count++;
                        }
                    }
                    if (Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableIDM))
                    {
                        List<KeyValuePair<string, string>> thumbnails = thumUrlList.ToList();
                        // thumUrlList holds at most one entry here, filled together with
                        // filesList, so index 0 matches the file.
                        itemFileData.ThumbnailUrl = thumbnails[0].Value.ToString();
                    }
                }
                if (enableTraceLog)
                {
                    LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (paramList == string.Empty) { paramList = "Parameters Pid: " + Idm_Pid +", SO: " + SO +", Seg: " + Seg+", DateUploaded: " + DateUploaded +", FileType: "+FileType+", EmployeeTimeZone:" + EmployeeTimeZone; }
                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }

            }
            catch (IOException ex)
            {
                if (paramList == string.Empty) { paramList = "Parameters Pid: " + Idm_Pid +", SO: " + SO +", Seg: " + Seg+", DateUploaded: " + DateUploaded +", FileType: "+FileType+", EmployeeTimeZone:" + EmployeeTimeZone; }
                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                throw;
            }

            catch (Exception ex)
            {
                if (paramList == string.Empty) { paramList = "Parameters Pid: " + Idm_Pid +", SO: " + SO +", Seg: " + Seg+", DateUploaded: " + DateUploaded +", FileType: "+FileType+", EmployeeTimeZone:" + EmployeeTimeZone; }
                LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
                throw;
            }
            return itemFileData;
        }

		#region Reporting
		/// <summary>
		/// this method sends a push notification for the eForms report data.
		/// </summary>
		public void SendPushForEFormsReportData(string EmpNo,string Company, string ServiceOrder, string SegmentNo, string TransactionId, string TemplateName,string ActivityName, List<global::DataContracts.ServiceManager.DataContracts.DownloadUrl> ReportURL)
		{
			string traceKey = className + ".SendPushForEFormsReportData";
			string paramList = string.Empty;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo));
				if (enableTraceLog)
				{
					paramList = "Parameters - Company: " + Company + " ServiceOrder: " + ServiceOrder + " SegmentNO: " + SegmentNo + " TransactionId: " + TransactionId  + " TemplateName: " + TemplateName + " ActivityName: " + ActivityName;
					LogUtility.AddLogDetails(EmpNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				// Forwards the report data and URLs unchanged; trace and error logging are added
				// around the call.
				CM.SendPushForEFormsReport(EmpNo,Company, ServiceOrder, SegmentNo, TransactionId, TemplateName, ActivityName, ReportURL);

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(EmpNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception ex)
			{
				if (paramList == string.Empty) 
				{ 
					paramList = "Parameters - Company: " + Company + " ServiceOrder: " + ServiceOrder + " SegmentNO: " + SegmentNo + " TransactionId: " + TransactionId + " TemplateName: " + TemplateName + " ActivityName: " + ActivityName;
				}
				LogUtility.AddLogDetails(EmpNo, traceKey, LoggingConstants.MSG_METHOD_EXCEPTION, paramList, "", ex.Message, ex.StackTrace);
				throw;
			}
		}

		public int GetIDMWIPDocCount(string Company, string ServiceOrderNo, string SegmentNo, string FileType, string employeeNo)
		{
			string traceKey = className + ".GetIDMWIPDocCount";
			string paramList = string.Empty;
			int recordCount= 0;
			try
			{
				//Checks whether trace log is notified and the employee no for which trace log need to be maintained.
				bool enableTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo));
				if (enableTraceLog)
				{
					paramList = "Parameters - Company: " + Convert.ToString(Company) + ", ServiceOrderNo: " + Convert.ToString(ServiceOrderNo) + ", SegmentNo: " + Convert.ToString(SegmentNo) + ", FileType: " + Convert.ToString(FileType) + ", employeeNo: " + Convert.ToString(employeeNo);
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				}
				DocumentDAL objDocumentDAL = new DocumentDAL();
				 // Returns the DAL count as is; 0 stays the result if the call throws before
				 // assignment, though the exception is rethrown.
				 recordCount = objDocumentDAL.GetIDMWIPDocCount(Company,  ServiceOrderNo,  SegmentNo,  FileType,  employeeNo);

				if (enableTraceLog)
				{
					LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_END);
				}
			}
			catch (Exception)
			{
				if (paramList == string.Empty)
				{
					paramList = "Parameters - Company: " + Convert.ToString(Company) + ", ServiceOrderNo: " + Convert.ToString(ServiceOrderNo) + ", SegmentNo: " + Convert.ToString(SegmentNo) + ", FileType: " + Convert.ToString(FileType) + ", employeeNo: " + Convert.ToString(employeeNo);
				}
				LogUtility.AddLogDetails(employeeNo, traceKey, LoggingConstants.MSG_METHOD_START, paramList);
				throw;
			}
			return recordCount;
		}
		#endregion
		#endregion
	}


}
