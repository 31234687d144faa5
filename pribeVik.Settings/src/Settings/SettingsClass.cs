namespace pribeVik.Settings
{
    using pribeVik.OrganisationManager.DataContracts;
    using pribeVik.SettingsDAL;
    using pribeVik.Settings.DataContracts;
    using pribeVik.Logging;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using pribeVik.Common;
    using pribeVik.ServiceTechManager.DataContracts;
    using TomTom_DataContracts = global::DataContracts.Settings;
    /// <summary>
    /// SettingsClass
    /// </summary>
    public static class SettingsClass
    {
        private static readonly object locker = new object();
        /// <summary>
        /// Prefix for the method names written to the log; each method appends its own name, so an
        /// entry reads for example "SettingsClass.GetTravelSetting". GetServiceCenters appends
        /// "GetServiceCenters_SettingsClass", so its entries carry that longer name.
        /// </summary>
        private static string className = "SettingsClass";

        /// <summary>
        /// Sets the currently applicable Company and Service Center.
        /// </summary>
        /// <param name="newServiceCenter">Desired new service Center (3-letter code).</param>
        /// <param name="newCompany">Desired new Company (3-letter code).</param>
        /// <param name="computerName">Windows machine's computer name.</param>
        /// <returns>Returns the modified settings.</returns>
        public static Settings SetCompanyServiceCenter(string newServiceCenter, string newCompany, string computerName)
        {
            // The new codes are persisted first, and then a complete Settings object is rebuilt
            // around them, so the returned object already reflects the chosen company and service
            // center. Both codes are set on objSettings before the private overload runs, so that
            // overload skips the lookup of defaults by computer name unless both arguments are
            // empty strings, in which case it reads back the defaults that were just saved.
            Settings objSettings = new Settings();
            string strClassMethod = className + ".SetCompanyServiceCenter";
            string strParam = string.Empty;

            try
            {
                // The logging switch is read once per call. When it is off, strParam stays empty
                // and no start or end entry is written; the catch block then builds the same
                // parameter text itself, so an exception entry names the arguments whether or not
                // tracing was on. The same pattern repeats in the other logging methods below.
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - newServiceCenter:" + newServiceCenter + Environment.NewLine + "newCompany:" + newCompany + Environment.NewLine + "computerName:" + computerName;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                // The default is saved before any settings are loaded. If a later step throws, the
                // new default is already stored for this computer name, and the exception is only
                // logged and rethrown; nothing here restores the previous default.
                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                objSettingsDAL.SaveDefaultServiceCenter(computerName, newServiceCenter, newCompany);
                objSettings.CompanyName = newCompany;
                objSettings.ApplicationServiceCenter = newServiceCenter;

                // Order matters. Company and service-center parameters for every company are
                // registered first. The private overload then fills company-level values and
                // content mappings into objSettings. Only after that are the segment IDs and the
                // system time zones copied in. GetSettings runs the same four steps in the same
                // order.
                InitializeApplicationConfigParameters();
                SetCompanyServiceCenter(computerName, objSettings);
                InitializeSegmentIDs(objSettings);
                GetTimeZones(objSettings);

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - newServiceCenter:" + newServiceCenter + Environment.NewLine + "newCompany:" + newCompany + Environment.NewLine + "computerName:" + computerName;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception type and stack trace for the caller
                // once the exception entry has been logged.
                throw;
            }

            return objSettings;
        }

        /// <summary>
        /// Gets the employee details based on employeeNo.
        /// </summary>
        /// <param name="EmployeeNo">Employee number.</param>
        /// <returns>Returns the value of employee details based on employeeNo.</returns>
        public static DataSet GetEmployeeNo(string Company, string EmployeeNo,string DataLanguage)
        {
            // Uses the static SettingsDALClass.GetEmployeeNo rather than an instance. The catch
            // only rethrows, so any DAL exception reaches the caller unchanged, nothing is logged
            // at this level, and a null DataSet from the DAL is returned as null.
            DataSet objDataSet = null;

            try
            {
                objDataSet = SettingsDALClass.GetEmployeeNo(Company,EmployeeNo,DataLanguage);
            }
            catch (Exception)
            {
                throw;
            }

            return objDataSet;
        }

        /// <summary>
        /// Gets the master employee details based on employeeNo.
        /// </summary>
        /// <param name="EmployeeNumber">Employee number.</param>
        /// <param name="password">Pin number.</param>
        /// <returns>Returns the value of master employee details based on employeeNo.</returns>
        public static string GetMasterConfiguration(string Company, string ServiceCentre, string EmployeeNumber, string password, string EmployeeName, string E_Employeenumber)
        {
            string strEmployeeNo = string.Empty;

            try
            {
                // Returns whatever string the DAL produces for the six arguments. This layer adds
                // no validation, no logging and no translation of exceptions; an empty string is
                // only the initial value and is replaced by the DAL result.
                strEmployeeNo = SettingsDALClass.GetMasterConfiguration(Company, ServiceCentre, EmployeeNumber, password, EmployeeName, E_Employeenumber);
            }
            catch (Exception)
            {
                throw;
            }

            return strEmployeeNo;
        }

        /// <summary>
        /// check the total number of masterdata.
        /// </summary>
        /// <returns>Returns the total number of masterdata.</returns>
        public static string CheckMasterData()
        {
            string strEmployeeNo = string.Empty;

            try
            {
                // Pass-through to the static DAL method. The returned string is handed back as is,
                // and the catch only rethrows.
                strEmployeeNo = SettingsDALClass.CheckMasterData();

            }
            catch (Exception)
            {
                throw;
            }

            return strEmployeeNo;
        }

        /// <summary>
        /// Gets the settings in the app.config file.
        /// </summary>
        /// <param name="computerName">Windows machine's computer name.</param>
        /// <param name="company">Company (3-letter code).</param>
        /// <param name="servicecenter">Service Center (3-letter code).</param>
        /// <returns>Returns the value of settings in app.config file.</returns>
        public static Settings GetSettings(string computerName, string company, string servicecenter)
        {
            // The Settings object starts from the company and service center supplied by the
            // caller. If both are empty strings, the private SetCompanyServiceCenter replaces them
            // with the defaults stored for computerName; if only one is empty, neither is replaced
            // and the company-level load is skipped.
            Settings objSettings = new Settings();
            try
            {
                objSettings.CompanyName = company;
                objSettings.ApplicationServiceCenter = servicecenter;
                // The three API keys, EnableStagingUpload, EnableSOCreationMenu and ShowAlarmCodes
                // are read through ToString on the raw value and have no fallback, so a missing
                // key throws NullReferenceException. A present boolean key whose text is not
                // "true" or "false" in any case throws FormatException from Convert.ToBoolean.
                objSettings.APIKeyWeb = ConfigurationManager.AppSettings["APIKeyWeb"].ToString();
                objSettings.APIKeyiOS = ConfigurationManager.AppSettings["APIKeyiOS"].ToString();
                objSettings.APIKeyAndroid = ConfigurationManager.AppSettings["APIKeyAndroid"].ToString();
                // The optional keys fall back to fixed values when absent: "false" for the two
                // display strings, "" for Environment, false for LoadImageCountMobile, true for
                // LoadTPOCountMobile and "none" for LoadImageCount. The two display flags stay
                // strings and are not parsed here, so any text the key holds is passed on
                // unchanged.
                objSettings.ShowOldDocumentManagment = ConfigurationManager.AppSettings["OldDocumentManagment"] != null ? (ConfigurationManager.AppSettings["OldDocumentManagment"]) : "false";
                objSettings.ShowSegmentTextPopup = ConfigurationManager.AppSettings["ShowSegmentTextPopup"] != null ? (ConfigurationManager.AppSettings["ShowSegmentTextPopup"]) : "false";
                objSettings.IsStagingUpload = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableStagingUpload"].ToString());
                objSettings.Environment = ConfigurationManager.AppSettings["Environment"] != null ? (ConfigurationManager.AppSettings["Environment"]) : "";
                objSettings.EnableSOCreationMenu = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableSOCreationMenu"].ToString());
                objSettings.ShowAlarmCodes = Convert.ToBoolean(ConfigurationManager.AppSettings["ShowAlarmCodes"].ToString());
                objSettings.LoadImageCountMobile = ConfigurationManager.AppSettings["LoadImageCountMobile"] != null ? Convert.ToBoolean(ConfigurationManager.AppSettings["LoadImageCountMobile"].ToString()) : false;
                objSettings.LoadTPOCountMobile = ConfigurationManager.AppSettings["LoadTPOCountMobile"] != null ? Convert.ToBoolean(ConfigurationManager.AppSettings["LoadTPOCountMobile"].ToString()) : true;
                objSettings.LoadImageCount = (ConfigurationManager.AppSettings["LoadImageCount"] != null ? ConfigurationManager.AppSettings["LoadImageCount"].ToString() : "none");
                // Same four-step load as the public SetCompanyServiceCenter. The app.config values
                // set above survive it, except IsStagingUpload, which BindSettings sets again from
                // the same key when the company has a configuration row and configuration-setup
                // rows exist.
                InitializeApplicationConfigParameters();
                SetCompanyServiceCenter(computerName, objSettings);
                InitializeSegmentIDs(objSettings);
                GetTimeZones(objSettings);
            }
            catch (Exception)
            {
                throw;
            }

            return objSettings;
        }

        /// <summary> 
        /// Gets the Service center name and the code based on company.
        /// </summary>
        /// <param name="companyName">Name of the Company.</param>
        /// <param name="EmployeeNo">Employee Number to filter servicecenters.</param>
        /// <param name="DataLanguage">Language in which want data to receive.</param>
        /// <returns>Returns the key value pair of service center names and code.</returns>
        public static Dictionary<string, string> GetServiceCenters(string companyName, string EmployeeNo, string DataLanguage)
        {
            Dictionary<string, string> dicServiceCenterList = null;
            string strClassMethod = className + ".GetServiceCenters_SettingsClass";
            string strParam = string.Empty;
            DataSet objDataSet = new DataSet();

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - companyName:" + companyName;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // The employee number and data language go straight to the DAL as filters.
                // GetActiveServiceCenter calls this method with an empty employee number to get
                // every center of the company.
                objDataSet = objSettingsDAL.GetServiceCenterList(companyName, EmployeeNo, DataLanguage);
                dicServiceCenterList = new Dictionary<string, string>();

                // A DataSet with no tables leaves the dictionary empty rather than null, so the
                // final ordering step always has a dictionary to work on and callers get an empty
                // result.
                if (objDataSet.Tables.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // Codes and names are trimmed, so "ABC " and "ABC" are the same key. Two
                        // rows whose trimmed codes match make Add throw ArgumentException, which
                        // the general catch logs and rethrows. A DBNull name becomes an empty
                        // string through ToString.
                        dicServiceCenterList.Add(dr["t_cwoc"].ToString().Trim(), dr["t_dsca"].ToString().Trim());
                    }
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - companyName:" + companyName;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                // Only an IndexOutOfRangeException raised inside the DataTableCollection indexer,
                // as when Tables[0] is read from a DataSet with no tables, is replaced by a
                // generic Exception with a fixed message; the test is a text search of the stack
                // trace. Any other index error is rethrown as is. The new exception has no inner
                // exception, so the original detail survives only in the log entry written just
                // above.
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - companyName:" + companyName;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Ordering by name and rebuilding with ToDictionary inserts the entries in ascending
            // name order without changing any key or value. For example, { "B01": "North", "A01":
            // "South" } is rebuilt with North first and South second.
            return dicServiceCenterList.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// GetERPCultureID
        /// </summary>
        /// <returns>DataSet </returns>
        public static DataSet GetERPCultureID()
        {
            DataSet objDataSet = null;
            try
            {
                SettingsDALClass SettingsDALClassObj = new SettingsDALClass();
                // Pass-through to the DAL instance method; the DataSet is returned unchanged, null
                // included, and exceptions are only rethrown.
                objDataSet = SettingsDALClassObj.GetERPCultureID();

            }
            catch (Exception)
            {
                throw;
            }

            return objDataSet;
        }

        /// <summary>
        /// Gets the Content Mapping.
        /// </summary>
        /// <param name="DictKey"></param>
        /// <returns>Returns the mapped content value for the key.</returns>
        public static string GetContMappByKey(string DictKey)
        {
            string DictValues = string.Empty;
            string strClassMethod = className + ".GetContMappByKey";
            string strParam = string.Empty;
            bool m_bLogDetails = LoggingConstants.EnableLog;
            try
            {
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - DictKey:" + DictKey;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }
                // Reads the mapping that BindSettings stores in the shared
                // ServiceSettings.cntMapp. Until a settings load has run BindSettings, the map can
                // be null, and the method then returns a fixed "Dictionary is NULL." text instead
                // of a translation.
                if (ServiceSettings.cntMapp != null)
                {
                    if (ServiceSettings.cntMapp.ContainsKey(DictKey))
                    {
                        DictValues = ServiceSettings.cntMapp[DictKey];
                    }
                    else
                    {
                        // An unknown key comes back unchanged: a caller asking for "btnSave" with
                        // no mapping gets "btnSave", not an empty string. A null key makes
                        // ContainsKey throw ArgumentNullException when the map exists; the catch
                        // logs and rethrows it.
                        DictValues = DictKey;
                    }
                }
                else
                {
                    DictValues = "Dictionary is NULL.";
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - DictKey:" + DictKey;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            return DictValues;
        }

        /// <summary>
        /// Get Cultures
        /// </summary>
        /// <returns>Returns the collection of cultures.</returns>
        public static Dictionary<int, string> GetCultures()
        {

            // Culture IDs come from the DAL's culture rows. When the DataSet is null or its first
            // table has no rows, the single entry 1 → "US English" is returned, so callers get at
            // least one culture. A DataSet with no tables throws from Tables[0] and is reported
            // through the translated database exception.
            Dictionary<int, string> objDictionaryCultures = new Dictionary<int, string>();
            SettingsDALClass objSettingsDAL = new SettingsDALClass();

            try
            {
                DataSet objDataSet = objSettingsDAL.GetCultures();
                if (objDataSet != null && objDataSet.Tables[0] != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // CultureID must convert to Int32. A repeated ID makes Add throw
                        // ArgumentException, which the general catch rethrows unchanged.
                        objDictionaryCultures.Add(Convert.ToInt32(dr["CultureID"]), dr["CultureDescription"].ToString());
                    }
                }
                else
                {
                    objDictionaryCultures.Add(1, "US English");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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


            return objDictionaryCultures;
        }

        /// <summary>
        /// Get Erp data Cultures
        /// </summary>
        /// <returns>Returns the collection of cultures.</returns>
        public static Dictionary<string, string> GetERPDataCultures()
        {

            // Reads the same DAL culture rows as GetCultures, but keys them by the ErpDataLang
            // text instead of the numeric ID.
            Dictionary<string, string> objDictionaryCultures = new Dictionary<string, string>();
            SettingsDALClass objSettingsDAL = new SettingsDALClass();

            try
            {
                DataSet objDataSet = objSettingsDAL.GetCultures();
                if (objDataSet != null && objDataSet.Tables[0] != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // Rows whose ErpDataLang is DBNull or empty are skipped, since
                        // Convert.ToString turns DBNull into "". A table in which no row has a
                        // language therefore yields an empty dictionary; the "en_US" entry is used
                        // only when there are no rows at all. A repeated language code makes Add
                        // throw ArgumentException.
                        if (dr["ErpDataLang"] != null && Convert.ToString(dr["ErpDataLang"]) != "")
                        {
                            objDictionaryCultures.Add(Convert.ToString(dr["ErpDataLang"]), Convert.ToString(dr["CultureDescription"]));
                        }
                    }
                }
                else
                {
                    objDictionaryCultures.Add("en_US", "US English");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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


            return objDictionaryCultures;
        }

        /// <summary>
        /// Gets the Culture Information.
        /// </summary>
        /// <param name="cultureID">Culture ID.</param>
        /// <param name="key">Culture Info Key.</param>
        /// <returns>Returns the culture resource value.</returns>
        public static string GetCultureInfo(int cultureID, string key)
        {
            string strCultureInfo = string.Empty;
            try
            {
                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                DataSet objDataSet = objSettingsDAL.GetCultureInfo(cultureID, key);

                if (objDataSet != null && objDataSet.Tables != null && objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Only the first row's ResourceValue is used; any further rows for the same
                    // culture and key are ignored.
                    strCultureInfo = objDataSet.Tables[0].Rows[0]["ResourceValue"].ToString();
                }
                else
                {
                    // With no row, the text after the first underscore of the key stands in for
                    // the resource: "lbl_Save" gives "Save", and "a_b_c" gives "b". A key without
                    // an underscore makes [1] throw IndexOutOfRangeException; its stack trace does
                    // not mention DataTableCollection, so it is rethrown rather than translated. A
                    // null key throws NullReferenceException.
                    strCultureInfo = key.Split('_')[1];
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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

            return strCultureInfo;
        }

        /// <summary>
        /// Gets the All Culture Information.
        /// </summary>
        /// <param name="cultureID">Culture ID.</param> 
        public static CustomeCultureInfo[] GetAllCultureInfo(int cultureID)
        {
            // Returns null, not an empty array, when the query yields no rows, so callers must
            // test for null before iterating.
            CustomeCultureInfo[] objCultureInfo = null;
            try
            {
                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                DataSet objDataSet = objSettingsDAL.GetAllCultureInfo(cultureID);

                if (objDataSet != null && objDataSet.Tables != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    // The array is sized from the row count and filled through a running index,
                    // one element per row in table order. Every field, CultureID included, is
                    // copied as text through ToString, so DBNull values become empty strings.
                    objCultureInfo = new CustomeCultureInfo[objDataSet.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        objCultureInfo[i] = new CustomeCultureInfo();
                        objCultureInfo[i].CultureID = dr["CultureID"].ToString();
                        objCultureInfo[i].ResourceKey = dr["ResourceKey"].ToString();
                        objCultureInfo[i].ResourceType = dr["ResourceType"].ToString();
                        objCultureInfo[i].ResourceValue = dr["ResourceValue"].ToString();
                        i++;

                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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

            return objCultureInfo;
        }

        /// <summary>
        /// Gets the Active Service Centers For a company.
        /// </summary>
        /// <param name="company">Company Name.</param>
        /// <param name="activeFlag">Flag Condition for Active and In Active.</param>
        /// <param name="DataLanguage">DataLanguage.</param>
        /// <returns>Returns a Active Service Center For a company.</returns>
        public static List<ServiceCenter> GetActiveServiceCenter(string company, bool activeFlag, string DataLanguage)
        {
            List<ServiceCenter> lstServiceCenter = new List<ServiceCenter>();
            SettingsDALClass objSettingsDAL = new SettingsDALClass();
            string strClassMethod = className + ".GetActiveServiceCenter";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - companyName:" + company;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");

                }
                // The inactive codes are fetched once, before either branch. A null array is
                // allowed and means that no center is inactive.
                string[] inActiveServiceCenter = getInactiveServiceCenter();
                if (activeFlag)
                {
                    // With activeFlag true, only centers not listed as inactive are returned. The
                    // rows come straight from the DAL with an empty employee filter; Field<string>
                    // needs both columns to hold strings, and a DBNull code or name comes back
                    // null, so its Trim throws NullReferenceException.
                    lstServiceCenter = objSettingsDAL.GetServiceCenterList(company, string.Empty, DataLanguage).Tables[0].AsEnumerable().Select(r => new ServiceCenter
                    {
                        ServiceCenterCode = r.Field<string>("t_cwoc").Trim(),
                        ServiceCenterName = r.Field<string>("t_dsca").Trim()
                    }).ToList();

                    if (inActiveServiceCenter != null)
                    {
                        foreach (string serviceCenterCD in inActiveServiceCenter)
                        {
                            // SingleOrDefault returns null when an inactive code is not among the
                            // company's centers, and List.Remove(null) then just returns false. If
                            // two centers share the same trimmed code, SingleOrDefault throws
                            // InvalidOperationException, which the general catch logs and
                            // rethrows.
                            ServiceCenter resultPair
                                       = lstServiceCenter.SingleOrDefault(pair => pair.ServiceCenterCode.ToString().Trim() == serviceCenterCD.Trim());
                            lstServiceCenter.Remove(resultPair);
                        }
                    }

                }
                else
                {

                    int cnt = 0;
                    // With activeFlag false, every center of the company is returned with Isactive
                    // set per center. It reuses GetServiceCenters, so the codes are already
                    // trimmed, the list arrives in name order, and a repeated code fails inside
                    // that method first.
                    Dictionary<string, string> dicServiceCenterList = GetServiceCenters(company, string.Empty, DataLanguage);

                    if (dicServiceCenterList != null)
                    {

                        foreach (KeyValuePair<string, string> keyValuePair in dicServiceCenterList)
                        {
                            ServiceCenter objServiceCenter = new ServiceCenter();
                            objServiceCenter.ServiceCenterCode = keyValuePair.Key.ToString().Trim();
                            objServiceCenter.ServiceCenterName = keyValuePair.Value.ToString().Trim();
                            objServiceCenter.Isactive = true;
                            // The ?? keeps the loop valid when no inactive list exists; every
                            // center then stays active. A match stops the scan: for inactive codes
                            // { "B01", "C01" }, center "B01" is marked inactive after the first
                            // comparison, and center "A01" stays active after both comparisons.
                            foreach (string inActiveCode in inActiveServiceCenter ?? Enumerable.Empty<string>())
                            {
                                if (keyValuePair.Key.ToString().Trim() == inActiveCode.ToString().Trim())
                                {
                                    objServiceCenter.Isactive = false;
                                    break;
                                }
                                else
                                {
                                    cnt++;
                                }
                            }
                            lstServiceCenter.Add(objServiceCenter);
                        }
                    }
                }
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - companyName:" + company;
                }
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - companyName:" + company;
                }
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Active centers come first, because ordering descending by a bool puts true above
            // false; each group is then ordered by name. For example, active "South", inactive
            // "Alpha" and active "North" come out as North, South, Alpha.
            return lstServiceCenter.OrderByDescending(x => x.Isactive).ThenBy(x => x.ServiceCenterName).ToList();
        }

        /// <summary>
        /// Gets the travel details with the monthly orders of the active service center.
        /// </summary>
        /// <param name="Company">Company Name.</param>
        /// <param name="strActiveSC">Active ServiceCenter.</param>
        /// <param name="lstServiceCenter">List of service centers.</param>
        /// <returns>Returns the travel details.</returns>
        public static TravelDetails TravelDetails(string Company, string strActiveSC, List<ServiceCenter> lstServiceCenter)
        {

            TravelDetails objTravelDetails = null;
            List<MWOforHours> objMWOforHoursList = new List<MWOforHours>();
            List<MWOforMiles> objMWOforMilesList = new List<MWOforMiles>();
            SettingsDALClass settingsDALClass = new SettingsDALClass();
            DataSet objDataSet = null;
            DataSet objDataSetForMile = null;
            bool currentCheckIsTravel = false;

            string strClassMethod = className + ".TravelDetails";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - Company" + Company + Environment.NewLine + "strActiveSC" + strActiveSC;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                } 
                // The returned object starts as the company-wide travel setting from
                // GetTravelSetting; this method only adds the monthly order lists for the given
                // service center and leaves the other fields as that method set them.
                objTravelDetails = GetTravelSetting();
                objDataSet = settingsDALClass.GetMappedMonthlyOrderfromSC(Company, strActiveSC, "HOURS");
                if (objDataSet != null && objDataSet.Tables.Count > 0 && objDataSet.Tables[0] != null)
                {
                    // The HOURS query runs every time, and its rows decide whether the MILES query
                    // runs. currentCheckIsTravel turns true when any row has TravelMode exactly
                    // "HOURS" or exactly "MILES". The comparison is case-sensitive, so rows with
                    // "hours" alone do not enable the MILES query, although they still join the
                    // hours list below through ToUpper.
                    if (objDataSet.Tables[0].AsEnumerable().Where(x => x.Field<string>("TravelMode") != null && x.Field<string>("TravelMode").Equals("HOURS")).Count() > 0
                            || objDataSet.Tables[0].AsEnumerable().Where(x => x.Field<string>("TravelMode") != null && x.Field<string>("TravelMode").Equals("MILES")).Count() > 0)
                    {
                        currentCheckIsTravel = true;
                    }

                    if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // A row goes to the hours list when its TravelMode is empty or equals
                            // "HOURS" in any case. A DBNull mode becomes "" through ToString and
                            // counts as empty.
                            if (string.IsNullOrEmpty(dr["TravelMode"].ToString()) || dr["TravelMode"].ToString().ToUpper() == "HOURS")
                            {
                                MWOforHours objMWOforHours = new MWOforHours();
                                objMWOforHours.Company = dr["Company"].ToString();
                                objMWOforHours.ServiceCenter = dr["ServiceCenter"].ToString();
                                // The display name is looked up in the caller's list by exact
                                // code, after trimming the row's value. No match leaves the name
                                // null, and two list entries with the same code make
                                // SingleOrDefault throw InvalidOperationException, which is logged
                                // and rethrown.
                                objMWOforHours.ServiceCenterName = lstServiceCenter.Where(x => x.ServiceCenterCode == objMWOforHours.ServiceCenter.Trim()).Select(r => r.ServiceCenterName).SingleOrDefault();

                                if (dr["MWONo"] != null)
                                {
                                    objMWOforHours.MWONo = dr["MWONo"].ToString();
                                }
                                if (dr["MWOSeg"] != null)
                                {
                                    // A segment of "0" is shown as an empty string: MWOSeg "0"
                                    // becomes "" while "3" stays "3". A DBNull segment also ends
                                    // up as "" through Convert.ToString.
                                    objMWOforHours.MWOSeg = Convert.ToString(dr["MWOSeg"]) == "0" ? "" : Convert.ToString(dr["MWOSeg"]);
                                }
                                if (dr["TravelMode"] != null)
                                {
                                    objMWOforHours.TravelMode = dr["TravelMode"].ToString();
                                }

                                objMWOforHoursList.Add(objMWOforHours);
                            }
                        }
                    }
                }

                if (currentCheckIsTravel)
                {
                    // The MILES query is skipped when the HOURS result showed neither travel mode,
                    // which leaves the miles list empty.
                    objDataSetForMile = settingsDALClass.GetMappedMonthlyOrderfromSC(Company, strActiveSC, "MILES");
                }

                if (currentCheckIsTravel && objDataSetForMile != null && objDataSetForMile.Tables.Count > 0 && objDataSetForMile.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSetForMile.Tables[0].Rows)
                    {
                        // Here a row joins the miles list when its mode is empty or "MILES" in any
                        // case. The field handling, including the name lookup and the "0" segment
                        // rule, mirrors the hours loop.
                        if (string.IsNullOrEmpty(dr["TravelMode"].ToString()) || dr["TravelMode"].ToString().ToUpper() == "MILES")
                        {
                            MWOforMiles objMWOforMiles = new MWOforMiles();
                            objMWOforMiles.Company = dr["Company"].ToString();
                            objMWOforMiles.ServiceCenter = dr["ServiceCenter"].ToString();
                            objMWOforMiles.ServiceCenterName = lstServiceCenter.Where(x => x.ServiceCenterCode == objMWOforMiles.ServiceCenter.Trim()).Select(r => r.ServiceCenterName).SingleOrDefault();
                            if (dr["MWONo"] != null)
                            {
                                objMWOforMiles.MWONo = dr["MWONo"].ToString();
                            }
                            if (dr["MWOSeg"] != null)
                            {
                                objMWOforMiles.MWOSeg = Convert.ToString(dr["MWOSeg"]) == "0" ? "" : Convert.ToString(dr["MWOSeg"]);
                            }
                            if (dr["TravelMode"] != null)
                            {
                                objMWOforMiles.TravelMode = dr["TravelMode"].ToString();
                            }
                            objMWOforMilesList.Add(objMWOforMiles);
                        }
                    }
                }

                // Both lists are sorted by service-center code in descending order, so "Z01" comes
                // before "A01", and are assigned to the object returned by GetTravelSetting.
                objTravelDetails.MonthlyWOHours = objMWOforHoursList.OrderByDescending(p => p.ServiceCenter).ToList();
                objTravelDetails.MonthlyWOMiles = objMWOforMilesList.OrderByDescending(p => p.ServiceCenter).ToList();

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - Company" + Company + Environment.NewLine + "strActiveSC" + strActiveSC;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return objTravelDetails;
        }

        /// <summary>
        /// Gets the Travel Settings for a particular company and the service center.
        /// </summary>
        /// <param name="Company">Company Name.</param>
        /// <param name="ServiceCenter">ServiceCenter.</param>
        /// <returns>Returns traval details.</returns>
        public static TravelDetails TravelDetailswithServiceCenter(string Company, string ServiceCenter)
        {

            TravelDetails objTravelDetails = null;
            List<MWOforHours> objMWOforHoursList = new List<MWOforHours>();
            List<MWOforMiles> objMWOforMilesList = new List<MWOforMiles>();
            SettingsDALClass settingsDALClass = new SettingsDALClass();
            DataSet dataSetForHour = null;
            DataSet dataSetForMile = null;
            bool currentCheckIsTravel = false;

            string strClassMethod = className + ".TravelDetailswithServiceCenter";
            string strParam = string.Empty;
            try
            {

                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - Company " + Company + "SC" + ServiceCenter;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                objTravelDetails = GetTravelSetting();
                dataSetForHour = settingsDALClass.GetMappedMonthlyOrderfromSC(Company, ServiceCenter, "HOURS");
                // Same enabling test as TravelDetails: any row of the HOURS result whose
                // TravelMode is exactly "HOURS" or "MILES". Tables[0] is read directly, so a
                // result with no tables throws IndexOutOfRangeException and surfaces as the
                // translated database exception after being logged.
                if (dataSetForHour.Tables[0].AsEnumerable().Where(x => x.Field<string>("TravelMode") != null && x.Field<string>("TravelMode").Equals("HOURS")).Count() > 0
                                 || dataSetForHour.Tables[0].AsEnumerable().Where(x => x.Field<string>("TravelMode") != null && x.Field<string>("TravelMode").Equals("MILES")).Count() > 0)
                {
                    currentCheckIsTravel = true;
                }

                if (currentCheckIsTravel)
                {
                    dataSetForMile = settingsDALClass.GetMappedMonthlyOrderfromSC(Company, ServiceCenter, "MILES");
                }

                // Unlike TravelDetails, each row of the HOURS result is tested for both lists, and
                // no service-center names are looked up. A row with an empty mode is added to the
                // hours list and to the miles list, and a "MILES" row in this result also reaches
                // the miles list.
                if (dataSetForHour != null && dataSetForHour.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSetForHour.Tables[0].Rows)
                    {
                        if (string.IsNullOrEmpty(dr["TravelMode"].ToString()) || dr["TravelMode"].ToString().ToUpper() == "HOURS")
                        {
                            MWOforHours objMWOforHours = new MWOforHours();
                            objMWOforHours.Company = dr["Company"].ToString();
                            objMWOforHours.ServiceCenter = dr["ServiceCenter"].ToString();
                            if (dr["MWONo"] != null)
                            {
                                objMWOforHours.MWONo = dr["MWONo"].ToString();
                            }
                            if (dr["MWOSeg"] != null)
                            {
                                objMWOforHours.MWOSeg = Convert.ToString(dr["MWOSeg"]) == "0" ? "" : Convert.ToString(dr["MWOSeg"]);
                            }
                            if (dr["TravelMode"] != null)
                            {
                                objMWOforHours.TravelMode = dr["TravelMode"].ToString();
                            }
                            objMWOforHoursList.Add(objMWOforHours);
                        }

                        // This second test runs on the same row as the hours test above, so one
                        // blank-mode row yields both an MWOforHours and an MWOforMiles object.
                        if (string.IsNullOrEmpty(dr["TravelMode"].ToString()) || dr["TravelMode"].ToString().ToUpper() == "MILES")
                        {
                            MWOforMiles objMWOforMiles = new MWOforMiles();
                            objMWOforMiles.Company = dr["Company"].ToString();
                            objMWOforMiles.ServiceCenter = dr["ServiceCenter"].ToString();
                            objMWOforMiles.MWONo = dr["MWONo"].ToString();
                            if (dr["MWOSeg"] != null)
                            {
                                objMWOforMiles.MWOSeg = Convert.ToString(dr["MWOSeg"]) == "0" ? "" : Convert.ToString(dr["MWOSeg"]);
                            }
                            if (dr["TravelMode"] != null)
                            {
                                objMWOforMiles.TravelMode = dr["TravelMode"].ToString();
                            }
                            objMWOforMilesList.Add(objMWOforMiles);
                        }
                    }
                }

                // Rows from the MILES query are appended after those taken from the HOURS query,
                // so the miles list combines both sources before the final sort.
                if (currentCheckIsTravel && dataSetForMile != null && dataSetForMile.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSetForMile.Tables[0].Rows)
                    {
                        if (string.IsNullOrEmpty(dr["TravelMode"].ToString()) || dr["TravelMode"].ToString().ToUpper() == "MILES")
                        {
                            MWOforMiles objMWOforMiles = new MWOforMiles();
                            objMWOforMiles.Company = dr["Company"].ToString();
                            objMWOforMiles.ServiceCenter = dr["ServiceCenter"].ToString();
                            if (dr["MWONo"] != null)
                            {
                                objMWOforMiles.MWONo = dr["MWONo"].ToString();
                            }
                            if (dr["MWOSeg"] != null)
                            {
                                objMWOforMiles.MWOSeg = Convert.ToString(dr["MWOSeg"]) == "0" ? "" : Convert.ToString(dr["MWOSeg"]);
                            }
                            if (dr["TravelMode"] != null)
                            {
                                objMWOforMiles.TravelMode = dr["TravelMode"].ToString();
                            }
                            objMWOforMilesList.Add(objMWOforMiles);
                        }
                    }
                }

                // Both lists are sorted by service-center code, descending, as in TravelDetails.
                objTravelDetails.MonthlyWOHours = objMWOforHoursList.OrderByDescending(p => p.ServiceCenter).ToList();
                objTravelDetails.MonthlyWOMiles = objMWOforMilesList.OrderByDescending(p => p.ServiceCenter).ToList();

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - Company " + Company + "SC" + ServiceCenter;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - Company " + Company + "SC" + ServiceCenter;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return objTravelDetails;
        }

        /// <summary>
        /// Get the travel details.
        /// </summary>
        /// <returns>Returns the travel details.</returns>
        public static TravelDetails GetTravelSetting()
        {
            TravelDetails objTravelDetails = new TravelDetails();
            SettingsDALClass dalObject = new SettingsDALClass();
            DataSet dataSet = null;

            string strClassMethod = className + ".GetTravelSetting";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");

                }

                // When the settings table has rows, every row overwrites the same fields, so the
                // last row wins. With no rows, the object keeps its constructor defaults, and
                // IsTravel is not set here.
                dataSet = dalObject.GetTravelSetting();
                if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        // IsTravel and IsTravelinHours are set to true whenever a settings row
                        // exists; of the travel modes, only miles comes from the data.
                        objTravelDetails.IsTravel = true;
                        objTravelDetails.IsTravelinHours = true;
                        // The flag columns are numeric: Convert.ToInt32 followed by
                        // Convert.ToBoolean maps 0 to false and any other number to true, so 1 and
                        // 2 both give true. A DBNull flag throws InvalidCastException, which the
                        // general catch logs and rethrows.
                        objTravelDetails.IsTravelinMiles = Convert.ToBoolean(Convert.ToInt32(dr["IsTravelinMiles"]));
                        // Text columns are trimmed, and a DBNull value becomes "" through
                        // ToString. DistanceUnit below is copied without trimming.
                        objTravelDetails.TravelTaskCode = dr["TravelTaskCode"] != null ? dr["TravelTaskCode"].ToString().Trim() : string.Empty;
                        objTravelDetails.TravelTaskDesc = dr["TravelTaskDesc"] != null ? dr["TravelTaskDesc"].ToString().Trim() : string.Empty;
                        objTravelDetails.CostCompCode = dr["CostCompCode"] != null ? dr["CostCompCode"].ToString().Trim() : string.Empty;
                        objTravelDetails.CostCompDesc = dr["CostCompDesc"] != null ? dr["CostCompDesc"].ToString().Trim() : string.Empty;
                        objTravelDetails.IsHoursWOS = Convert.ToBoolean(Convert.ToInt32(dr["IsHoursWOS"]));
                        objTravelDetails.IsHoursMOS = Convert.ToBoolean(Convert.ToInt32(dr["IsHoursMOS"]));
                        objTravelDetails.IsMilesWOS = Convert.ToBoolean(Convert.ToInt32(dr["IsMilesWOS"]));
                        objTravelDetails.IsMilesMOS = Convert.ToBoolean(Convert.ToInt32(dr["IsMilesMOS"]));
                        objTravelDetails.DistanceUnit = Convert.ToString(dr["DistanceUnit"]);
                        objTravelDetails.IsDefaultEquipmentAddress = Convert.ToBoolean(Convert.ToInt32(dr["IsDefaultEquipmentAddress"]));
                        objTravelDetails.defaultWeatherUnit = dr["DefaultWeatherUnit"] != null ? dr["DefaultWeatherUnit"].ToString().Trim() : string.Empty;
                    }
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);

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
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            return objTravelDetails;
        }

        /// <summary>
        /// Get break code setting.
        /// </summary>
        /// <returns>string value.</returns>
        public static string GetBreakCOde()
        {
            string strBreaktaskcode = string.Empty;
            SettingsDALClass dalObject = new SettingsDALClass();
            DataSet dataSet = null;

            try
            {
                dataSet = dalObject.GetBreakcode();
                if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        // If several rows come back, the last row's BreakTaskCode is kept; with no
                        // rows the result stays an empty string.
                        strBreaktaskcode = dr["BreakTaskCode"] != null ? dr["BreakTaskCode"].ToString().Trim() : string.Empty;
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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

            // The value was already trimmed in the loop, so this Trim only matters for the empty
            // initial string, which it leaves empty.
            return strBreaktaskcode.Trim();
        }


        /// <summary>
        /// Saves the active state of the given service centers.
        /// </summary>
        /// <param name="InactiveServiceCenter">Service centers to save.</param>
        public static void SetInactiveServiceCenter(List<ServiceCenter> InactiveServiceCenter)
        {
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();

                // Despite the name, every non-null entry is written with its own Isactive flag,
                // active or not, so one call can both deactivate and reactivate centers. A null
                // list writes nothing, and null entries are skipped.
                if (InactiveServiceCenter != null)
                {
                    for (int i = 0; i < InactiveServiceCenter.Count; i++)
                    {
                        if (InactiveServiceCenter[i] != null)
                        {
                            // One DAL call per entry; if a call throws, the entries after it are
                            // not written, while the earlier ones have already been passed to the
                            // DAL.
                            dalObject.SetInactiveServiceCenter(InactiveServiceCenter[i].ServiceCenterCode, InactiveServiceCenter[i].ServiceCenterName, InactiveServiceCenter[i].Isactive);                           
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Gets the codes of the inactive service centers.
        /// </summary>
        /// <returns>Array of service center codes.</returns>
        public static string[] getInactiveServiceCenter()
        {
            string[] lstInActiveServiceCenter = null;
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                // Pass-through. The array may be null, which GetActiveServiceCenter treats as "no
                // inactive centers".
                lstInActiveServiceCenter = dalObject.getInactiveServiceCenter();              

            }
            catch (Exception)
            {
                throw;
            }


            return lstInActiveServiceCenter;
        }

        /// <summary>
        /// Get Role details.
        /// </summary>
        /// <param name="RoleName">RoleName.</param>
        /// <param name="objEmployee">objEmployee.</param>
        /// <returns>Returns the List of RoleDetails.</returns>
        public static List<RoleDetails> GetRoleDetails(Employee objEmployee, string RoleName)
        {
            List<RoleDetails> roleDetails = new List<RoleDetails>();
            SettingsDALClass dalObject = new SettingsDALClass();
            DataSet dataSet = new DataSet();
            int count = 0;

            string strClassMethod = className + ".GetRoleDetails";
            string strParam = string.Empty;

            try
            {
                // Tracing here also depends on LogUtility.GetEmpForTraceLog for this employee, and
                // entries are written under that employee's number rather than the fixed
                // "employee" id used elsewhere. objEmployee must not be null, since its fields are
                // read both here and in the catch blocks.
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(objEmployee.EmployeeNo);
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - RoleName" + RoleName;
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");

                }

                dataSet = dalObject.GetRoleDetails(RoleName);

                if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
                {
                    // The array is sized to the row count, and each element is also added to
                    // roleDetails; count is the shared index into the array.
                    RoleDetails[] role = new RoleDetails[dataSet.Tables[0].Rows.Count];
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        role[count] = new RoleDetails();
                        role[count].RoleName = dr["RoleName"].ToString();
                        role[count].RoleDescription = dr["RoleDesc"] != null ? dr["RoleDesc"].ToString() : string.Empty;
                        // CreatedOn is converted with CurrentContext.GetLocaltime, using the
                        // employee's number, company, service center and time zone. A DBNull
                        // CreatedOn makes Convert.ToDateTime throw InvalidCastException, which is
                        // logged and rethrown.
                        role[count].CreatedOn = CurrentContext.GetLocaltime(Convert.ToDateTime(dr["CreatedOn"]), objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone);
                        // A DBNull ModifiedOn is replaced by DateTime.Now, the server's local
                        // time, and does not pass through GetLocaltime.
                        role[count].ModifiedOn = dr["ModifiedOn"] != null && dr["ModifiedOn"] != DBNull.Value ? CurrentContext.GetLocaltime(Convert.ToDateTime(dr["ModifiedOn"]), objEmployee.EmployeeNo, objEmployee.Company, objEmployee.ServiceCenter, objEmployee.EmployeeTimeZone) : DateTime.Now;
                        roleDetails.Add(role[count]);
                        count++;
                    }
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails(objEmployee.EmployeeNo, strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - RoleName" + RoleName;
                }
                LogUtility.AddLogDetails(objEmployee.EmployeeNo, strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - RoleName" + RoleName;
                }

                LogUtility.AddLogDetails(objEmployee.EmployeeNo, strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Roles are returned sorted by RoleName, whatever order the DAL used.
            return roleDetails.OrderBy(x => x.RoleName).ToList();
        }

        /// <summary>
        /// Gets the features based on role.
        /// </summary>
        /// <param name="RoleName">Name of the Role.</param>
        /// <returns>Returns the key value pair of FeatureName and IsActive.</returns>
        public static Dictionary<string, bool> GetFeaturesDetails(string RoleName)
        {
            Dictionary<string, bool> dicFeaturesDetails = new Dictionary<string, bool>();
            SettingsDALClass dalSettingsClass = new SettingsDALClass();
            DataSet objDataSet = new DataSet();
            DataTable dtMasterFeatureList = new DataTable();
            DataTable dtActiveFeatureList = new DataTable();

            string strClassMethod = className + ".GetFeaturesDetails";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters -RoleName" + RoleName;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }
                objDataSet = dalSettingsClass.GetFeaturesDetails(RoleName);
                // The DAL result must hold two tables: the master feature list first and the
                // features active for the role second. With fewer tables, the indexer throws and
                // the error is reported as the translated database exception.
                dtMasterFeatureList = objDataSet.Tables[0];
                dtActiveFeatureList = objDataSet.Tables[1];

                if (objDataSet != null)
                {
                    // An empty or null role name marks every master feature as active, and the
                    // active-feature table is not consulted.
                    if (string.IsNullOrEmpty(RoleName))
                    {
                        foreach (DataRow drmasterfeature in dtMasterFeatureList.Rows)
                        {
                            dicFeaturesDetails.Add(drmasterfeature["MasterFeatureName"].ToString().Trim(), true);
                        }
                    }
                    else
                    {
                        // For a named role, each master feature starts as false and turns true
                        // when a row of the active list has the same trimmed name. Example: master
                        // A, B, C with active B gives A false, B true, C false. A repeated master
                        // name makes Add throw ArgumentException.
                        foreach (DataRow drmasterfeature in dtMasterFeatureList.Rows)
                        {
                            dicFeaturesDetails.Add(drmasterfeature["MasterFeatureName"].ToString().Trim(), false);
                            foreach (DataRow dractivefeatue in dtActiveFeatureList.Rows)
                            {
                                if (dractivefeatue["ActiveFeatureName"].ToString().Trim() == drmasterfeature["MasterFeatureName"].ToString().Trim())
                                {
                                    dicFeaturesDetails[drmasterfeature["MasterFeatureName"].ToString().Trim()] = true;
                                    break;
                                }
                            }
                        }


                    }
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters -RoleName" + RoleName;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {

                    strParam = "Parameters - RoleName " + RoleName;

                }
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            return dicFeaturesDetails;
        }

        /// <summary>
        /// Saves the features and roles.
        /// </summary>
        /// <param name="RoleName">Name of the Role.</param>
        /// <param name="RoleDesc">Role Description.</param>
        /// <param name="CreatedDate">Created Date.</param>
        /// <param name="ModifiedDate">Modified Date.</param>
        /// <param name="FeatureNames">Feature Name.</param>
        /// <param name="isEdit">To check whether it is for editing or adding.</param>
        public static void SaveFeaturesWithRole(string RoleName, string RoleDesc, DateTime CreatedDate, DateTime ModifiedDate, string FeatureNames, bool isEdit)
        {
            SettingsDALClass dalObject = new SettingsDALClass();

            try
            {
                dalObject.SaveFeaturesWithRole(RoleName, RoleDesc);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the roles.
        /// </summary>
        /// <param name="RoleName">Role Names.</param>
        public static void DeleteRole(string[] RoleName)
        {

            SettingsDALClass dalObject = new SettingsDALClass();

            try
            {
                // One DAL call per name, in array order. If a call throws, the names after it are
                // not passed on; a null array throws NullReferenceException at the foreach.
                foreach (string rolename in RoleName)
                {
                    dalObject.DeleteRole(rolename);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Update the existing roles name to the roles table old name field.
        /// </summary>
        public static void UpdateExistingRole()
        {
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                dalObject.UpdateExistingRole();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Save the Settings.
        /// </summary>
        /// <param name="ADCheck">ADCheck.</param>
        /// <param name="LDAPPath">LDAPPath.</param>
        /// <param name="ADUser">ADUser.</param> 
        /// <param name="ADpwd">ADpwd.</param>
        /// <param name="LDAPValidateBy">LDAPValidateBy.</param>
        /// <returns>Returns True if the setting is saved.</returns> 
        public static bool SaveADUser(string ADCheck, string LDAPPath, string ADUser, string ADpwd, string LDAPValidateBy)
        {
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                // Returns the DAL's result directly; every argument, including the password, is
                // handed on as given.
                return dalObject.SaveADUserDetails(ADCheck, LDAPPath, ADUser, ADpwd, LDAPValidateBy);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Validates if the token is generated within the valid time.
        /// </summary>
        /// <param name="TokenTime">TokenTime.</param>
        /// <returns>Returns True if Token Time is valid</returns>
        public static bool ValidateToken(DateTime TokenTime)
        {
            bool result = false;
            try
            {
                // TokenTime is compared with UtcNow, so it must be in UTC. A token 30 minutes old
                // gives 30 < 90 and true, one 95 minutes old gives false, and exactly 90 minutes
                // also gives false because the test is strict. A TokenTime in the future makes the
                // difference negative, which counts as valid.
                if (DateTime.UtcNow.Subtract(TokenTime).TotalMinutes < 90d)
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Save the Settings.
        /// </summary>
        /// <param name="Company">Company Name.</param>
        /// <param name="ServiceCenter">ServiceCenter.</param>
        /// <param name="IsMOWHours">IsMOWHours.</param>
        /// <param name="IsMOWMiles">IsMOWMiles.</param>
        /// <param name="travelDetails">Traval Details.</param>
        /// <returns>Returns True if the setting is saved.</returns> 
        public static bool SaveTravelDetails(string Company, string ServiceCenter, bool IsMOWHours, bool IsMOWMiles, TravelDetails travelDetails)
        {
            bool result;

            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                // The travel setting is saved first; the monthly orders are written only when that
                // save returns true, otherwise false is returned at once.
                result = dalObject.SaveTravelSetting(travelDetails);

                if (result == true)
                {
                    // travelDetails.MonthlyWOHours must not be null when IsMOWHours is true, and
                    // likewise MonthlyWOMiles for IsMOWMiles, because Count is read before each
                    // loop.
                    if (IsMOWHours == true && travelDetails.MonthlyWOHours.Count > 0)
                    {
                        foreach (MWOforHours MonthlyOrder in travelDetails.MonthlyWOHours)
                        {
                            // result is overwritten by each save, so it reflects only the last
                            // order written: three hour orders returning true, false, true give
                            // true, and a following miles loop replaces that value again.
                            result = dalObject.SaveMonthlyOrderforHours(MonthlyOrder);
                        }
                    }

                    if (IsMOWMiles == true && travelDetails.MonthlyWOMiles.Count > 0)
                    {
                        foreach (MWOforMiles MonthlyOrder in travelDetails.MonthlyWOMiles)
                        {
                            result = dalObject.SaveMonthlyOrderforMiles(MonthlyOrder);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// To check if the task scheduler is running or not.
        /// </summary>       
        /// <returns>Returns true if Task Scheduler is running.</returns> 
        public static bool CheckTaskRunningStatus()
        {

            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                return dalObject.CheckTaskRunningStatus();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Save Break Task Code setting.
        /// </summary>
        /// <param name="Breaktaskcode">Breaktaskcode.</param>      
        /// <returns>Returns True if the setting is saved.</returns> 
        public static bool SaveBreakTaskCode(string Breaktaskcode)
        {
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                return dalObject.SaveBreaktaskcode(Breaktaskcode);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Saves each key in dictionary order and returns the result of the last save; an empty
        /// dictionary returns true without any DAL call. For the key "IsAutoWorkProgress" (exact,
        /// case-sensitive), a successful save is followed by SaveWorkProgressSettingSshedular with
        /// the same key and value. The non-short-circuit &amp; evaluates both operands, which here
        /// only costs the Equals call.
        /// </summary>
        public static bool SaveConfigurationSetup(Dictionary<string, string> configurations)
        {
            bool result = true;
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                foreach (KeyValuePair<string, string> keyvalue in configurations)
                {

                    result = dalObject.SaveConfigurationSetup(keyvalue.Key, keyvalue.Value);
                    if ((keyvalue.Key.Equals("IsAutoWorkProgress")) &
                        (result == true)
                        )
                    {
                        dalObject.SaveWorkProgressSettingSshedular(keyvalue.Key, keyvalue.Value);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return result;


        }
        /// <summary>
        /// Returns the configuration-setup rows as MasterKey → Attrib1 text, or null when there are
        /// none; BindSettings reads its many switches from this dictionary. Keys are
        /// case-sensitive, and a repeated MasterKey makes Add throw ArgumentException, which is
        /// rethrown unchanged.
        /// </summary>
        public static Dictionary<string, string> GetConfigurationSetup()
        {
            Dictionary<string, string> configsetup = null;
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                DataSet dataSet = dalObject.GetConfigurationSetup();
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    configsetup = new Dictionary<string, string>();
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        // Values are stored as text; a DBNull Attrib1 becomes an empty string
                        // through ToString.
                        configsetup.Add(dr["MasterKey"].ToString(), dr["Attrib1"].ToString());
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
            return configsetup;

        }
        /// <summary>
        /// Builds a dictionary whose key and value are the same DateFormat string. It is null when
        /// there are no rows, and a repeated format makes Add throw ArgumentException, rethrown
        /// unchanged.
        /// </summary>
        public static Dictionary<string, string> GetDateFormat()
        {
            Dictionary<string, string> objTimeZone = null;
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                DataSet dataSet = dalObject.GetDateFormat();
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    objTimeZone = new Dictionary<string, string>();
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        objTimeZone.Add(dr["DateFormat"].ToString(), dr["DateFormat"].ToString());
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
            return objTimeZone;
        }
        /// <summary>
        /// Pass-through: the group names reach the DAL as one string, in whatever form the caller
        /// built it.
        /// </summary>
        public static void SaveADGroups(string ADGroupsName)
        {
            try
            {
                SettingsDALClass dalObject = new SettingsDALClass();
                dalObject.SaveADGroups(ADGroupsName);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Turns the first row of the AD data table into column name → value pairs, then always
        /// adds an "Environment" entry from app.config ("" when the key is absent). Only row 0 is
        /// read. With no rows, the result holds only Environment; if the table already has a column
        /// named Environment, the second Add throws ArgumentException.
        /// </summary>
        public static Dictionary<string, string> GetADData()
        {
            Dictionary<string, string> ADData = new Dictionary<string, string>();
            SettingsDALClass dalsettingsObj = new SettingsDALClass();

            try
            {
                DataSet dsAD = dalsettingsObj.GetADData();
                if (dsAD != null && dsAD.Tables[0] != null && dsAD.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsAD.Tables[0].Columns.Count; i++)
                    {
                        string columnName = dsAD.Tables[0].Columns[i].ColumnName;
                        string columnValue = dsAD.Tables[0].Rows[0][columnName].ToString();

                        // Values are copied as text, so a DBNull column becomes "" and numbers or
                        // dates use the current culture's ToString form.
                        ADData.Add(columnName, columnValue);

                    }
                }
                string env = ConfigurationManager.AppSettings["Environment"] != null ?ConfigurationManager.AppSettings["Environment"] : "";
                ADData.Add("Environment", env);
            }
            catch (IndexOutOfRangeException ex)
            {
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new System.Exception("Error: Failed to fetch the data from the database");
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

            return ADData;
        }

        /// <summary>
        /// Direct DAL pass-through with no try block: exceptions, including a missing table, reach
        /// the caller untranslated and unlogged.
        /// </summary>
        public static DataSet GetADGroups()
        {
            SettingsDALClass dalsettingsObj = new SettingsDALClass();
            return dalsettingsObj.GetADGroups();
        }

        /// <summary>
        /// Sets the currently applicable Company and Service Center.
        /// </summary>
        /// <param name="computerName">Windows machine's computer name.</param>
        /// <param name="objSettings">object of Settings class.</param>
        private static void SetCompanyServiceCenter(string computerName, Settings objSettings)
        {
            string strClassMethod = className + ".SetCompanyServiceCenter";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - computerName:" + computerName + Environment.NewLine + "Settings:" + objSettings.ToString();
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }


                // Only when both codes are exactly empty strings are the defaults stored for
                // computerName looked up; the DAL array must hold the company at index 0 and the
                // service center at index 1. A null code does not equal "" and skips this step.
                if (objSettings.CompanyName == "" && objSettings.ApplicationServiceCenter == "")
                {
                    SettingsDALClass objSettingsDAL = new SettingsDALClass();

                    string[] arrCompanyServiceCenter = objSettingsDAL.DefaultCompanyServiceCenter(computerName);

                    objSettings.CompanyName = arrCompanyServiceCenter[0];
                    objSettings.ApplicationServiceCenter = arrCompanyServiceCenter[1];
                }

                // The company-level load runs only with both codes set. A null code also passes,
                // because null != string.Empty. If the codes are still empty after the lookup,
                // objSettings keeps only what the caller put there, plus what the later steps of
                // the chain add.
                if (objSettings.CompanyName != string.Empty && objSettings.ApplicationServiceCenter != string.Empty)
                {
                    GetHourlyLabourType(objSettings);
                    BindSettings(objSettings);
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - computerName:" + computerName + Environment.NewLine + "Settings:" + objSettings.ToString();
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Binds the service settings with respect to Company & Service Center.
        /// </summary>
        /// <param name="objSettings">object of Settings class.</param>
        private static void BindSettings(Settings objSettings)
        {
            string strClassMethod = className + ".BindSettings";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // Company-level options come from row 0 of GetConfigSettings for the company,
                // called with an empty second argument, and the configuration-setup dictionary is
                // loaded alongside it. When the company has no row, the whole block below is
                // skipped, including the shared CompanyParameters update. The remaining steps
                // still run: hourly labour types, the service-center table, themes, content
                // mappings, reason codes and premium codes.
                DataSet objDataSet = objSettingsDAL.GetConfigSettings(objSettings.CompanyName,string.Empty);
                Dictionary<string, string> configsetup = GetConfigurationSetup();

                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Each boolean column goes through Convert.ToBoolean on the raw value, so a
                    // bit column or an integer 0/1 works, while DBNull throws InvalidCastException
                    // and aborts the whole load through the outer catch.
                    objSettings.CanActivateSegment = objDataSet.Tables[0].Rows[0]["LaborRecordingOption"].ToString();
                    objSettings.SendForApproval = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["Approved"]);
                    objSettings.DefaultMainScreen = objDataSet.Tables[0].Rows[0]["DefaultMainScreen"].ToString();
                    objSettings.MandatoryBreaks = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["MandatoryBreaks"]);
                    objSettings.AllowClockEdit = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["AllowEditClockTime"]);
                    objSettings.AllowLunchEdit = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["AllowEditLunch"]);
                    objSettings.DefaultPassword = objDataSet.Tables[0].Rows[0]["DefaultPassword"].ToString();
                    objSettings.ReasonCodeMandatory = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["ReasonCode"]);
                    objSettings.AllowStartOtherServiceCenterOrder = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["CanWorkonAnySCOrder"]);
                    objSettings.MealIdleServiceCenter = objDataSet.Tables[0].Rows[0]["MealIdleServiceCenter"].ToString();

                    // SessionTimeOut is copied only when ServiceSettings.AppSettings has an entry
                    // for the company; otherwise the property keeps its previous value.
                    if (ServiceSettings.AppSettings != null && ServiceSettings.AppSettings[objSettings.CompanyName] != null)
                    {
                        objSettings.SessionTimeOut = ServiceSettings.AppSettings[objSettings.CompanyName].SessionTimeOut;
                    }

                    // These app.config switches go through Convert.ToBoolean, ToInt32 or ToDecimal
                    // of a string that may be null. A missing key yields false or 0, while a
                    // present but malformed value throws FormatException. AutoClockIn also treats
                    // an empty value as false, and the string settings are copied as they are,
                    // null included.
                    objSettings.IgnoreServiceCenter_AssignedOrder = Convert.ToBoolean(ConfigurationManager.AppSettings["IgnoreServiceCenter_AssignedOrder"]);
                    objSettings.TechnicianAcrossTheCompanies = Convert.ToBoolean(ConfigurationManager.AppSettings["TechnicianAcrossTheCompanies"]);
                    objSettings.PartSegmentLength = Convert.ToInt32(ConfigurationManager.AppSettings["PartSegmentLength"]);
                    objSettings.eXtendPrefixLength = Convert.ToInt32(ConfigurationManager.AppSettings["eXtendPrefixLength"]);
                    objSettings.IxberiaViewStateID = ConfigurationManager.AppSettings["IxberiaViewStateID"];
                    // ServerTimeZoneID records the time zone of the machine running this code, not
                    // a company or employee zone.
                    objSettings.ServerTimeZoneID = TimeZoneInfo.Local.Id;
                    objSettings.OverTime = Convert.ToBoolean(ConfigurationManager.AppSettings["OverTime"]);
                    objSettings.MaintainExtendShift = Convert.ToBoolean(ConfigurationManager.AppSettings["MaintainExtendShift"]);
                    objSettings.AutoClockIn = ConfigurationManager.AppSettings["AutoClockIn"] != null && ConfigurationManager.AppSettings["AutoClockIn"] != "" ? Convert.ToBoolean(ConfigurationManager.AppSettings["AutoClockIn"]) : false;
                    objSettings.NotificationMiles = Convert.ToDecimal(ConfigurationManager.AppSettings["NotificationMiles"]);
                    objSettings.ServiceAssistanceURL = Convert.ToString(ConfigurationManager.AppSettings["ServiceAssistanceURL"]);
                    objSettings.ServiceAssistanceEncryptionURL = Convert.ToString(ConfigurationManager.AppSettings["ServiceAssistanceEncryptionURL"]);
                    objSettings.ChecklistFormServiceURL = Convert.ToString(ConfigurationManager.AppSettings["ChecklistFormServiceURL"]);
                    objSettings.ChecklistFormTemplateName = Convert.ToString(ConfigurationManager.AppSettings["ChecklistFormTemplateName"]);
                    objSettings.SendSmS = Convert.ToBoolean(ConfigurationManager.AppSettings["SendSms"]);
                    objSettings.TravelDelayEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["TravelDelayEnabled"]);
                    objSettings.SendLaborData = Convert.ToBoolean(ConfigurationManager.AppSettings["SendLaborData"]);
                    objSettings.AllTechInSignoff = Convert.ToString(ConfigurationManager.AppSettings["AllTechInSignoff"]);
                    objSettings.WorkDays = objDataSet.Tables[0].Rows[0]["WorkDays"].ToString();

                    // A fresh CompanyParameters is filled from the same row and passed below to
                    // ApplicationParameters.Instance.SetCompanyParameters under the company name.
                    // InitializeApplicationConfigParameters stored one under the same name earlier
                    // in the same load.
                    CompanyParameters objCompanyParameters = new CompanyParameters();
                    objCompanyParameters.MandatoryBreaks = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["MandatoryBreaks"]);
                    objCompanyParameters.AllowClockEdit = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["AllowEditClockTime"]);
                    objCompanyParameters.AllowLunchEdit = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["AllowEditLunch"]);
                    objSettings.IsWebAppEnabled = (ConfigurationManager.AppSettings["IsWebAppEnabled"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsWebAppEnabled"])) ? true : false;
                    objCompanyParameters.SendForApproval = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["Approved"]);
                    objCompanyParameters.CanActivateSegment = objDataSet.Tables[0].Rows[0]["LaborRecordingOption"].ToString();
                    objCompanyParameters.ClockInOutTaskCode = objDataSet.Tables[0].Rows[0]["ClockInOutTask"].ToString();
                    objCompanyParameters.GeneralTaskCode = objDataSet.Tables[0].Rows[0]["GeneralTask"].ToString();
                    objCompanyParameters.NormalHLT = objDataSet.Tables[0].Rows[0]["NormalHlT"].ToString();
                    objCompanyParameters.OverTimeHLT = objDataSet.Tables[0].Rows[0]["OverTimeHLT"].ToString();
                    objCompanyParameters.PremiumHLT = objDataSet.Tables[0].Rows[0]["PremiumHLT"].ToString();
                    objCompanyParameters.OverTimePremiumHLT = objDataSet.Tables[0].Rows[0]["OverTimePremiumHLT"].ToString();
                    objCompanyParameters.SundayHLT = objDataSet.Tables[0].Rows[0]["SundayHLT"].ToString();
                    objCompanyParameters.MealIdleServiceCenter = objDataSet.Tables[0].Rows[0]["MealIdleServiceCenter"].ToString();
                    objCompanyParameters.CompanyName = objDataSet.Tables[0].Rows[0]["CompanyName"].ToString().Trim();
                    // RoundedTimesApproval is true only when the column's text is exactly "1";
                    // "True", "2" or DBNull all give false.
                    objCompanyParameters.RoundedTimesApproval = (objDataSet.Tables[0].Rows[0]["RoundedTimesApproval"].ToString() == "1" ? true : false);
                    // Ixberia here, and eVAAPIBaseURL and the three extension lists below, are
                    // read through ToString with no fallback. Each key must be present in
                    // app.config, or a NullReferenceException aborts the load.
                    objCompanyParameters.Ixberia = ConfigurationManager.AppSettings["Ixberia"].ToString();
                    objCompanyParameters.ByTechnician = objDataSet.Tables[0].Rows[0]["ByTechnician"].ToString();

                    objSettings.EVAAPIBaseURL = ConfigurationManager.AppSettings["eVAAPIBaseURL"].ToString();
                    objSettings.IsSRTImplemented = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsSRTImplemented"]);
                    objSettings.ImagesExt = ConfigurationManager.AppSettings["imagesext"].ToString();
                    objSettings.VideosExt = ConfigurationManager.AppSettings["videosext"].ToString();
                    objSettings.OthersExt = ConfigurationManager.AppSettings["othersext"].ToString();
                    objSettings.EnableIDM = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableIDM"]);

                    // The configuration-setup switches are read only when setup rows exist. Every
                    // key read through the plain indexer must exist, or KeyNotFoundException
                    // aborts the load through the outer catch. Only showPartCode,
                    // showLaborSummary, showLaborDetails and showOtherDetails may be absent,
                    // because they are guarded by ContainsKey; lookups are case-sensitive, so
                    // "ShowPartCode" would not match.
                    if (configsetup != null && configsetup.Count > 0)
                    {
                        objSettings.IsWorkProgress = configsetup["IsAutoWorkProgress"];
                        objSettings.IsCustomerSignRequired = configsetup["IsSignRequired"];
                        objSettings.DefaultDateRangeSetup = configsetup["DefaultAssignedOrderDateRange"];
                        objSettings.TravelDelayGraceTime = configsetup["TravelDelayGraceTime"];
                        objSettings.DisplayDateTimeFormat = configsetup["DisplayDateTimeFromat"];
                        // Boolean switches stored as text must read "true" or "false" in any case;
                        // "1" or "yes" throws FormatException from Convert.ToBoolean.
                        objSettings.isSegmentTextCaps = Convert.ToBoolean(configsetup["AllSegmentTextCaps"]);
                        objSettings.SegmentTextSetup = configsetup["SegmentTextSetup"];
                        objSettings.isImageCount = Convert.ToBoolean(configsetup["isImageCount"]);
                        objSettings.ImageCount = configsetup["ImageCount"];
                        objSettings.ImageCountWarning = configsetup["ImageCountRestriction"];
                        objSettings.FormSelectionOnSignOff = configsetup["FormSelectionOnSignOff"];
                        objSettings.ShowAllServiceCenter = configsetup["ShowAllServiceCenter"];
                        objSettings.MaxFormsSelect = configsetup["MaxFormsSelect"];
                        objSettings.ApproveLaborPageSize = configsetup["ApproveLaborPageSize"];
                        objSettings.ShowStopButton = configsetup["ShowStopButton"];
                        objSettings.ShowTravelMap = configsetup["ShowTravelMap"];
                        objSettings.AddBreakInConsolidatedTime = configsetup["AddBreakInConsolidatedTime"];
                        // IsStagingUpload is taken from app.config here, not from the setup rows.
                        // A missing key gives false here, whereas GetSettings throws on the same
                        // missing key before this point is reached.
                        objSettings.IsStagingUpload = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableStagingUpload"]);
                        objSettings.eSchedulerAssignment = Convert.ToBoolean(configsetup["eSchedulerAssignment"]);
                        objSettings.ShowDurationInTime = configsetup["ShowDurationInTime"];
                        if (configsetup.ContainsKey("SegmentTextSetup"))
                        {
                            objSettings.SegmentTextSetup = configsetup["SegmentTextSetup"];
                        }
                        if (configsetup.ContainsKey("showPartCode"))
                        {
                            objSettings.ShowPartCode = Convert.ToBoolean(configsetup["showPartCode"]);
                        }
                        if (configsetup.ContainsKey("showLaborSummary"))
                        {
                            objSettings.ShowLaborSummary = Convert.ToBoolean(configsetup["showLaborSummary"]);
                        }
                        if (configsetup.ContainsKey("showLaborDetails"))
                        {
                            objSettings.ShowLaborDetails = Convert.ToBoolean(configsetup["showLaborDetails"]);
                        }
                        if (configsetup.ContainsKey("showOtherDetails"))
                        {
                            objSettings.ShowOtherDetails = Convert.ToBoolean(configsetup["showOtherDetails"]);
                        }
                        // These reads still go through the indexer, which throws
                        // KeyNotFoundException for an absent key before the ?? is evaluated, so
                        // each of these keys must exist as well.
                        objSettings.LicenseType = configsetup["LicenseType"] ?? string.Empty;
                        objSettings.LMS_NewUserKey = configsetup["LMS_NewUserKey"] ?? string.Empty;
                        objSettings.LMS_ChangeLicenseType = configsetup["LMS_ChangeLicenseType"] ?? string.Empty;
                        objSettings.LMS_InActivateUser = configsetup["LMS_InActivateUser"] ?? string.Empty;
                        objSettings.DealerCode = configsetup["DealerCode"] ?? string.Empty;
                        objSettings.BDESourceApp = configsetup["BDESourceApp"] ?? string.Empty;
                        objSettings.EnvironmentCode = configsetup["EnvironmentCode"] ?? string.Empty;
                        objSettings.LMSURL = configsetup["LMSURL"] ?? string.Empty;
                        objSettings.REVERTLMSURL = configsetup["REVERTLMSURL"] ?? string.Empty;
                        objSettings.AssignedOrderDateRangeForOfflineDownload = configsetup["AssignedOrderDateRangeForOfflineDownload"] ?? string.Empty;
                        objSettings.ShowDateEmpInSegmentText = configsetup["ShowDateEmpInSegmentText"] ?? string.Empty;
                        objSettings.SeparatePartSearch = configsetup["IsSeparatePartSearch"] ?? "false";
                        objSettings.eFormsTenantCode = configsetup["eFormsTenantCode"] ?? string.Empty;
                        objSettings.eFormsAPIURL = configsetup["eFormsAPIURL"] ?? string.Empty;
                        objSettings.eFormsClientId = configsetup["eFormsClientId"] ?? string.Empty;
                        objSettings.eFormsClientSecretKey = configsetup["eFormsClientSecretKey"] ?? string.Empty;
                        objSettings.HideCompletedOrders = Convert.ToBoolean(configsetup["HideCompletedOrders"] ??"false");
                        objSettings.DateFormat = configsetup["DateFormat"] ?? string.Empty;
                        objSettings.StoreSignatureOnMobile = Convert.ToBoolean(configsetup["StoreSignatureOnMobile"] ?? "false");
                        objSettings.AutoPopulatEmailonSignoff = Convert.ToBoolean(configsetup["AutoPopulatEmailonSignoff"] ?? "false");
                        objSettings.HideTravelMap = Convert.ToBoolean(configsetup["HideTravelMap"] ?? "false");
                        objSettings.HideEquipmentMap = Convert.ToBoolean(configsetup["HideEquipmentMap"] ?? "false");
                        objSettings.HideWorkSiteMap = Convert.ToBoolean(configsetup["HideWorkSiteMap"] ?? "false");
                        objSettings.IOSNotificationAPIKey = configsetup["IOSNotificationAPIKey"] ?? string.Empty;
                        objSettings.IOSNotificationSenderID = configsetup["IOSNotificationSenderID"] ?? string.Empty;
                        objSettings.IsPushIOSFCM = Convert.ToBoolean(configsetup["PushIOSFCM"] ?? "false");
                        objSettings.LDAPValidateBy = configsetup["LDAPValidateBy"] ?? string.Empty;
                        objSettings.MaxDateRangeViewLaborDetails = configsetup["MaxDateRangeViewLaborDetails"] ?? string.Empty;
                        objSettings.PaidBreakTaskCode = configsetup["BreakTaskCode"] ?? string.Empty;
                        objSettings.ConfirmSegmentTextSave = configsetup["ConfirmSegmentTextSave"] ?? string.Empty;
                        objSettings.SeparateTaskSearch = configsetup["IsSeparateTaskSearch"] ?? "false";
                        objSettings.EnableTruckRouting = configsetup["EnableTruckRouting"] ?? "false";
                        // These three values are read through ToString and are stored as text;
                        // IsAutoAppUpdateEnabled is not parsed into a bool here.
                        objSettings.eToolsAPIBaseURL = configsetup["eToolsAPIBaseURL"].ToString();
                        objSettings.TomTomAPIKey = configsetup["TomTomAPIKey"].ToString();
                        objSettings.IsAutoAppUpdateEnabled = configsetup["IsAutoAppUpdateEnabled"].ToString();
                        // Chunk sizes must be integer text: "512" gives 512, and "" or "1.5"
                        // throws FormatException.
                        objSettings.ImagesChunkSize = Convert.ToInt32(configsetup["ImagesChunkSize"]);
                        objSettings.VideosChunkSize = Convert.ToInt32(configsetup["VideosChunkSize"]);
                        objSettings.OthersChunkSize = Convert.ToInt32(configsetup["OthersChunkSize"]);
                        // The media limits are kept as text exactly as stored; no range or unit
                        // check is made here.
                        objSettings.VideoCompressionFromFileSizeWeb = configsetup["VideoCompressionFromFileSizeWeb"];
                        objSettings.MaxImageSelectionWeb = configsetup["MaxImageSelectionWeb"];
                        objSettings.MaxImageSelectionMobile = configsetup["MaxImageSelectionMobile"];
                        objSettings.MaxVideoSelectionWeb = configsetup["MaxVideoSelectionWeb"];
                        objSettings.MaxVideoSelectionMobile = configsetup["MaxVideoSelectionMobile"];
                        objSettings.MaxDocumentSelectionWeb = configsetup["MaxDocumentSelectionWeb"];
                        objSettings.MaxDocumentSelectionMobile = configsetup["MaxDocumentSelectionMobile"];
                        objSettings.MaxSizeOfVideoWeb = configsetup["MaxSizeOfVideoWeb"];
                        objSettings.MaxSizeOfVideoMobile = configsetup["MaxSizeOfVideoMobile"];
                        objSettings.MaxTimeForVideoMobile = configsetup["MaxTimeForVideoMobile"];
                        objSettings.MaxSizeOfImageWeb = configsetup["MaxSizeOfImageWeb"];
                        objSettings.MaxSizeOfImageMobile = configsetup["MaxSizeOfImageMobile"];
                        objSettings.MaxSizeOfDocumentWeb = configsetup["MaxSizeOfDocumentWeb"];
                        objSettings.MaxSizeOfDocumentMobile = configsetup["MaxSizeOfDocumentMobile"];
                        objSettings.MaxImageSelectionForUploadMobile = configsetup["MaxImageSelectionForUploadMobile"];
                        objSettings.MaxVideoSelectionForUploadMobile = configsetup["MaxVideoSelectionForUploadMobile"];
                        objSettings.MaxDocumentSelectionForUploadMobile = configsetup["MaxDocumentSelectionForUploadMobile"];
                    }
                    // The numeric RoundingType maps 0 → Default, 1 → TotalWithin, 2 → PerDay and
                    // 10 → ClockInOut; any other value, such as 5, also falls back to Default. A
                    // DBNull value throws InvalidCastException from Convert.ToInt16.
                    switch (Convert.ToInt16(objDataSet.Tables[0].Rows[0]["RoundingType"]))
                    {
                        case 0: objCompanyParameters.SelectedRounding = RoundingType.Default; break;
                        case 1: objCompanyParameters.SelectedRounding = RoundingType.TotalWithin; break;
                        case 2: objCompanyParameters.SelectedRounding = RoundingType.PerDay; break;
                        case 10: objCompanyParameters.SelectedRounding = RoundingType.ClockInOut; break;
                        default: objCompanyParameters.SelectedRounding = RoundingType.Default; break;
                    }


                    objCompanyParameters.ClockInOutServiceOrderNo = objDataSet.Tables[0].Rows[0]["ClockInOutOrder"].ToString();
                    objCompanyParameters.ClockInOutServiceOrderSegmentNo = objDataSet.Tables[0].Rows[0]["ClockInOutOrderSegment"].ToString();

                    // Dealer is stored lower-cased, or "" when absent, and the whole
                    // configuration-setup dictionary, possibly null, is attached as
                    // Configurations.
                    objSettings.Dealer = ConfigurationManager.AppSettings["Dealer"] != null ? ConfigurationManager.AppSettings["Dealer"].ToString().ToLower() : "";
                    objSettings.Configurations = configsetup;

                    // AllowSOCreation, and SO_AutoReleaseON below, are true only for the integer
                    // 1: 1 → true and 0 → false, and 2 → false too, because the ternary maps
                    // anything but 1 to 0 before Convert.ToBoolean.
                    objSettings.AllowSOCreation = Convert.ToBoolean(Convert.ToInt32(objDataSet.Tables[0].Rows[0]["AllowSOCreation"]) == 1 ? 1 : 0);
                    objCompanyParameters.AllowSOCreation = Convert.ToBoolean(Convert.ToInt32(objDataSet.Tables[0].Rows[0]["AllowSOCreation"]) == 1 ? 1 : 0);
                    objCompanyParameters.SO_Model = objDataSet.Tables[0].Rows[0]["SO_Model"].ToString();
                    objCompanyParameters.SO_Manufacturer = objDataSet.Tables[0].Rows[0]["SO_Manufacturer"].ToString();
                    objCompanyParameters.SO_JobCode = objDataSet.Tables[0].Rows[0]["SO_JobCode"].ToString();
                    objCompanyParameters.SO_ActivityGroup = objDataSet.Tables[0].Rows[0]["SO_ActivityGroup"].ToString();
                    objCompanyParameters.SO_ServiceType = objDataSet.Tables[0].Rows[0]["SO_ServiceType"].ToString();
                    // SO_JobCodeUniqueID must be integer text; DBNull becomes "" and throws
                    // FormatException.
                    objCompanyParameters.SO_JobCodeUniqueID = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["SO_JobCodeUniqueID"].ToString());
                    objCompanyParameters.SO_AutoReleaseON = Convert.ToBoolean(Convert.ToInt32(objDataSet.Tables[0].Rows[0]["SO_AutoReleaseON"]) == 1 ? 1 : 0);

                    pribeVik.Common.Core.ApplicationParameters.Instance.SetCompanyParameters(objSettings.CompanyName, objCompanyParameters);

                    // These three reads come after the setup-row block and need the dictionary to
                    // exist and to hold ImgScalingFactor, MinResolutionEdge and SignOffSignDays as
                    // integer text. The first two are stored back as normalised text, so "08"
                    // becomes "8".
                    objSettings.ImgScalingFactor = Convert.ToInt32(configsetup["ImgScalingFactor"]).ToString();
                    objSettings.MinResolutionEdge = Convert.ToInt32(configsetup["MinResolutionEdge"]).ToString();
                    objSettings.SignOffSignDays = Convert.ToInt32(configsetup["SignOffSignDays"]);
                }

                // Failures while loading hourly labour types or the service-center hashtable are
                // swallowed, so the rest of the load continues; objSettings may then lack those
                // values, or hold them only in part.
                try
                {
                    if (objSettings.ApplicationServiceCenter != null && objSettings.ApplicationServiceCenter != string.Empty)
                    {
                        GetHourlyLabourType(objSettings);
                    }
                    GetServiceCenterList(objSettings);

                }
                catch
                {
                }

                // Themes are rebuilt into a new Hashtable on every load, keyed by trimmed
                // ThemeColor. A repeated color makes Hashtable.Add throw ArgumentException, and a
                // result with no tables throws IndexOutOfRangeException; either one ends the load.
                DataSet dsthemelist = objSettingsDAL.GetThemeList();
                objSettings.htThemes = new Hashtable();
                foreach (DataRow dr in dsthemelist.Tables[0].Rows)
                {
                    objSettings.htThemes.Add(dr["ThemeColor"].ToString().Trim(), dr["ThemeValue"].ToString().Trim());
                }

                // Content mappings for the company's culture need ServiceSettings.AppSettings to
                // have an entry for the company at this point. For a repeated ResourceKey, the
                // first row's value is kept. The finished map replaces ServiceSettings.cntMapp as
                // a whole, and that map is shared by every caller of GetContMappByKey, so the last
                // company loaded decides the texts all callers see.
                DataSet dscntmap = objSettingsDAL.GetContentMappings(ServiceSettings.AppSettings[objSettings.CompanyName].Culture);
                Dictionary<string, string> cntMapp = new Dictionary<string, string>();
                foreach (DataRow dr in dscntmap.Tables[0].Rows)
                {
                    if (!cntMapp.ContainsKey(dr["ResourceKey"].ToString()))
                    {
                        cntMapp.Add(dr["ResourceKey"].ToString(), dr["ResourceValue"].ToString());
                    }
                }
                ServiceSettings.cntMapp = cntMapp;

                try
                {
                    // RemoveAll with an always-true predicate empties the reason-code list before
                    // it is refilled for the current service center and company. Any failure here
                    // is swallowed, which can leave the list empty or partly filled.
                    objSettings.EditedReasonCode.RemoveAll(s => { return true; });
                    DataSet dsReasoncodes = objSettingsDAL.GetReasonCodes(objSettings.ApplicationServiceCenter, objSettings.CompanyName);
                    if (dsReasoncodes != null && dsReasoncodes.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsReasoncodes.Tables[0].Rows)
                        {
                            objSettings.EditedReasonCode.Add(dr["ReasonCode"].ToString());
                        }
                    }
                }
                catch
                {
                }

                // Premium codes are loaded last; unlike the two guarded steps above, a failure
                // here aborts the load through the outer catch.
                GetPremiumCodes(objSettings);

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the Hourly Labour type.
        /// </summary>
        /// <param name="objSettings">object of Settings class.</param>
        private static void GetHourlyLabourType(Settings objSettings)
        {
            SettingsDALClass objSettingsDAL = new SettingsDALClass();
            string strClassMethod = className + ".GetHourlyLabourType";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                // Adds one HLT value per row to objSettings.HLT without clearing the list first,
                // so each call appends to what is already there. A result with no tables raises
                // the translated database exception.
                DataSet objDataSet = objSettingsDAL.GetHLT(objSettings.ApplicationServiceCenter, objSettings.CompanyName);
                foreach (DataRow dr in objDataSet.Tables[0].Rows)
                {
                    objSettings.HLT.Add(dr["HLT"].ToString());
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To get the List of ServiceCenter
        /// </summary>
        /// <param name="objSettings">object of Settings class.</param>
        private static void GetServiceCenterList(Settings objSettings)
        {
            string strClassMethod = className + ".GetServiceCenterList";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // Requests all centers of the company, with empty employee and language filters,
                // and stores them in a new Hashtable keyed by the raw t_cwoc value, without the
                // trimming GetServiceCenters applies. A repeated code makes Add throw
                // ArgumentException.
                DataSet objDataSet = objSettingsDAL.GetServiceCenterList(objSettings.CompanyName,string.Empty,string.Empty);
                objSettings.htServiceCenter = new Hashtable();
                foreach (DataRow dr in objDataSet.Tables[0].Rows)
                {
                    objSettings.htServiceCenter.Add(dr["t_cwoc"], dr["t_dsca"]);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Initializes the Service Center Parameters.
        /// </summary>
        /// <param name="companyName">Company Name</param>
        private static void InitializeServiceCenterParameters(string companyName)
        {
            SettingsDALClass objSettingsDAL = new SettingsDALClass();

            string strClassMethod = className + ".InitializeServiceCenterParameters";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - companyName:" + companyName;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                // One DAL call per company. Each row becomes a ServiceCenterParameters registered
                // under the company and the trimmed service-center code through
                // ServiceSettings.AddServiceCenterParameteres.
                DataSet objDataSet = objSettingsDAL.GetServiceCenterParameters(companyName);
                foreach (DataRow dr in objDataSet.Tables[0].Rows)
                {
                    string serviceCenter = dr["ServiceCenter"].ToString().Trim();
                    ServiceCenterParameters serviceCenterParameters = new ServiceCenterParameters();
                    serviceCenterParameters.ServiceCenterName = dr["ServiceCenterName"].ToString();
                    // A start or end time equal to 1900-01-01 00:00 counts as unset and is
                    // replaced by the ServiceCenterStartTime or ServiceCenterEndTime app setting,
                    // which must then exist. A time-only setting such as "08:00" parses to today's
                    // date at 08:00. A DBNull time becomes "" and throws FormatException, and
                    // parsing uses the current culture.
                    serviceCenterParameters.StartTime = Convert.ToDateTime(dr["StartTime"].ToString()) != Convert.ToDateTime("1900-01-01 00:00:00.000") ? Convert.ToDateTime(dr["StartTime"]) : Convert.ToDateTime(ConfigurationManager.AppSettings["ServiceCenterStartTime"].ToString());
                    serviceCenterParameters.EndTime = Convert.ToDateTime(dr["EndTime"].ToString()) != Convert.ToDateTime("1900-01-01 00:00:00.000") ? Convert.ToDateTime(dr["EndTime"]) : Convert.ToDateTime(ConfigurationManager.AppSettings["ServiceCenterEndTime"].ToString());
                    serviceCenterParameters.lunchServiceOrderNo = dr["MealOrder"].ToString();
                    serviceCenterParameters.lunchServiceOrderSegmentNo = dr["MealSegment"].ToString();
                    serviceCenterParameters.LunchTaskCode = dr["MealTask"].ToString();
                    serviceCenterParameters.IdleServiceOrderNo = dr["IdleOrder"].ToString();
                    serviceCenterParameters.IdleServiceOrderSegmentNo = dr["IdleSegment"].ToString();
                    serviceCenterParameters.IdleTaskCode = dr["IdleTask"].ToString();
                    serviceCenterParameters.ClockinServiceOrderNo = dr["ClockinServiceOrder"].ToString();
                    serviceCenterParameters.ClockinSegmentNo = dr["ClockinSegment"].ToString();
                    serviceCenterParameters.ClockinTaskCode = dr["ClockinTask"].ToString();



                    // A new Address is created per row; AddressCode, Name and AddressLine are the
                    // only parts set here, each copied as text.
                    serviceCenterParameters.ServiceCenterAddress = new Address();
                    serviceCenterParameters.ServiceCenterAddress.AddressCode = dr["SCAddressCode"].ToString();
                    serviceCenterParameters.ServiceCenterAddress.Name = dr["SCAddressName"].ToString();
                    serviceCenterParameters.ServiceCenterAddress.AddressLine = dr["SCAddress"].ToString();

                    ServiceSettings.AddServiceCenterParameteres(companyName, serviceCenter, serviceCenterParameters);
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - companyName:" + companyName;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - companyName:" + companyName;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Initializes the Application Config Parameters.
        /// </summary>
        private static void InitializeApplicationConfigParameters()
        {
            SettingsDALClass objSettingsDAL = new SettingsDALClass();
            string strClassMethod = className + ".InitializeApplicationConfigParameters";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                // Every company row is processed on each settings load, not just the requested
                // company. Its CompanyParameters go to the ApplicationParameters singleton, and
                // then InitializeServiceCenterParameters loads that company's centers, so N
                // companies cost 1 + N DAL calls.
                DataSet objDataSetCompany = objSettingsDAL.GetCompanyParameters();
                foreach (DataRow drCompany in objDataSetCompany.Tables[0].Rows)
                {
                    string company = drCompany["Company"].ToString();
                    CompanyParameters companyParameters = new CompanyParameters();
                    companyParameters.Culture = Convert.ToInt32(drCompany["Culture"]);
                    companyParameters.ClientName = drCompany["ClientName"].ToString();
                    companyParameters.SessionTimeOut = Convert.ToInt32(drCompany["SessionTimeOut"]);
                    // TextSize is the same app.config value for every company, or 0 when the key
                    // is absent; non-integer text throws FormatException and stops the loop.
                    companyParameters.TextSize = ConfigurationManager.AppSettings["TextSize"] != null ? Convert.ToInt32(ConfigurationManager.AppSettings["TextSize"].ToString()) : 0;
                    companyParameters.EmployeeShiftType = drCompany["EmployeeShiftType"].ToString();
                    companyParameters.EmployeeShiftHrs = Convert.ToInt32(drCompany["EmployeeShiftHrs"]);

                    pribeVik.Common.Core.ApplicationParameters.Instance.SetCompanyParameters(company, companyParameters);

                    InitializeServiceCenterParameters(company);
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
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
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Initializes the Segment ID's.
        /// </summary>
        /// <param name="objSettings">object of Settings class.</param>
        private static void InitializeSegmentIDs(Settings objSettings)
        {
            string strClassMethod = className + ".InitializeSegmentIDs";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }


                // Copies four segment IDs from the static ServiceSettings into objSettings; this
                // step does not query the database.
                objSettings.GeneralSegmentID = ServiceSettings.GeneralSegmentID;
                objSettings.LunchSegmentID = ServiceSettings.LunchSegmentID;
                objSettings.ClockInOutSegmentID = ServiceSettings.ClockInOutSegmentID;
                objSettings.IdleSegmentID = ServiceSettings.IdleSegmentID;



                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Gets the Time Zones.
        /// </summary>
        /// <param name="objSettings">object of Settings class.</param>
        private static void GetTimeZones(Settings objSettings)
        {
            try
            {
                // Adds every system time zone as ID → display name. Existing IDs are skipped, so a
                // second call on the same Settings object neither throws nor duplicates, and an ID
                // already present keeps its earlier display name.
                TimeZoneInfo[] timezones = TimeZoneInfo.GetSystemTimeZones().ToArray();
                if (objSettings.TimeZones == null)
                {
                    objSettings.TimeZones = new Dictionary<string, string>();
                }
                foreach (TimeZoneInfo timezone in timezones)
                {
                    if (!objSettings.TimeZones.ContainsKey(timezone.Id))
                    {
                        objSettings.TimeZones.Add(timezone.Id, timezone.DisplayName);
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Premium Codes.
        /// </summary>
        /// <param name="objSettings">object of Settings class.</param>
        public static void GetPremiumCodes(Settings objSettings)
        {
            Dictionary<string, string> premiumCodes = null;
            SettingsDALClass objSettingsDAL = new SettingsDALClass();

            string strClassMethod = className + ".GetPremiumCodes";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                // PremiumCodes is replaced on every call: with rows it becomes a new Premium_Code
                // → Description dictionary, and with no rows it is set to null, not to an empty
                // dictionary. A repeated code throws ArgumentException.
                DataSet objDataSet = objSettingsDAL.GetPremiumCodes(objSettings.CompanyName);

                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    premiumCodes = new Dictionary<string, string>();
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        premiumCodes.Add(dr["Premium_Code"].ToString(), dr["Description"].ToString());
                    }
                }

                objSettings.PremiumCodes = premiumCodes;
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
        }


        /// <summary>
        /// Gets Application configuration values
        /// </summary>
        public static AppConfig GetAppConfig()
        {
            AppConfig appConfig = null;

            string strClassMethod = className + ".GetAppConfig";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "NA";
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                // Scans the same DAL configuration-setup rows as GetConfigurationSetup for three
                // keys, compared in lower case, so "ADCheck", "DealerCode" and "LDAPValidateBy"
                // match whatever case they were stored in. Returns null when there are no rows; a
                // key not found leaves its AppConfig field at its default.
                bool isRequiredConfigExtracted = false, isTenantConfigExtracted = false, isLDAPConfigExtracted = false;
                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                DataSet objDataSet = objSettingsDAL.GetConfigurationSetup();
                if (objDataSet != null && objDataSet.Tables != null && objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                {
                    appConfig = new AppConfig();
                    // The early exit is tested only on a row that matches none of the three keys,
                    // once all three have been found, so the scan stops at the first unrelated row
                    // after the last match and otherwise reads to the end.
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        if (dr["MasterKey"].ToString().ToLower() == "adcheck")
                        {
                            // ADEnabled becomes the text "True" or "False": "true" gives "True",
                            // an empty value gives "False", and anything that does not parse as a
                            // boolean throws FormatException.
                            appConfig.ADEnabled = ((!string.IsNullOrEmpty(dr["Attrib1"].ToString()))
                                                    ? Convert.ToBoolean(dr["Attrib1"].ToString())
                                                    : false).ToString();
                            isRequiredConfigExtracted = true;
                        }
                        else if (dr["MasterKey"].ToString().ToLower() == "dealercode")
                        {
                            appConfig.TenantCode = dr["Attrib1"].ToString();
                            isTenantConfigExtracted = true;
                        }
                        else if (dr["MasterKey"].ToString().ToLower() == "ldapvalidateby")
                        {
                            appConfig.ValidateBy = dr["Attrib1"].ToString();
                            isLDAPConfigExtracted = true;
                        }
                        else if (isTenantConfigExtracted && isRequiredConfigExtracted && isLDAPConfigExtracted)
                            break;
                    }

                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "NA";
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            return appConfig;
        }

        public static TomTom_DataContracts.TomTomMasterData[] GetAllTomTomMasterData(string EmployeeNo, string CultureID)
        {
            // Maps the DAL's master-data rows for the given culture ID into the aliased contract
            // type, one element per row in table order, with every field copied as text; the
            // result is null when there are no rows. EmployeeNo appears only in the log text and
            // is not passed to the query.
            TomTom_DataContracts.TomTomMasterData[] tomTomMasterData = null;

            string strClassMethod = className + ".GetAllTomTomMasterData";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - EmployeeNo:" + EmployeeNo + Environment.NewLine + "DataLanguage:" + CultureID + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }
                


                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                DataSet objDataSet = objSettingsDAL.GetAllTomTomMasterData(CultureID);
                if (objDataSet != null && objDataSet.Tables != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    tomTomMasterData = new TomTom_DataContracts.TomTomMasterData[objDataSet.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        tomTomMasterData[i] = new TomTom_DataContracts.TomTomMasterData();
                        tomTomMasterData[i].GroupID = dr["GroupID"].ToString();
                        tomTomMasterData[i].GroupName = dr["GroupName"].ToString();
                        tomTomMasterData[i].MasterKey = dr["MasterKey"].ToString();
                        tomTomMasterData[i].MasterValue = dr["MasterValue"].ToString();
                        i++;

                    }
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - EmployeeNo:" + EmployeeNo + Environment.NewLine + "DataLanguage:" + CultureID + Environment.NewLine;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            
            return tomTomMasterData;
        }
        public static TomTom_DataContracts.AppVersionData[] GetAppVersion(string AppPlatform, Boolean IsActive)
        {
            // Each row becomes one version record. AppVersionId must be integer text, IsActive and
            // VersionMisMatch must render as "True" or "False", and UpdateDate must parse as a
            // date; otherwise the conversion throws and the general catch logs and rethrows it.
            // The result is null when there are no rows.
            TomTom_DataContracts.AppVersionData[] appVersionData = null;

            string strClassMethod = className + ".GetAppVersion";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog;
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - AppPlatform:" + AppPlatform + Environment.NewLine + "IsActive:" + Convert.ToString(IsActive) + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }


                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                DataSet objDataSet = objSettingsDAL.GetAppVersion(AppPlatform, IsActive);
                if (objDataSet != null && objDataSet.Tables != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    appVersionData = new TomTom_DataContracts.AppVersionData[objDataSet.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        appVersionData[i] = new TomTom_DataContracts.AppVersionData();
                        appVersionData[i].AppVersionId = Convert.ToInt32(dr["AppVersionId"].ToString());
                        appVersionData[i].AppPlatform = dr["AppPlatform"].ToString();
                        appVersionData[i].VersionId = dr["VersionId"].ToString();
                        appVersionData[i].BuildNo = dr["BuildNo"].ToString();
                        appVersionData[i].IsActive = Convert.ToBoolean(dr["IsActive"].ToString());
                        appVersionData[i].UpdateDate = Convert.ToDateTime(dr["UpdateDate"].ToString());
                        appVersionData[i].AppDownloadURL = dr["AppDownloadURL"].ToString();
                        appVersionData[i].VersionMisMatch = Convert.ToBoolean(dr["VersionMisMatch"].ToString());

                        i++;

                    }
                }

                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (IndexOutOfRangeException ex)
            {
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
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - AppPlatform:" + AppPlatform + Environment.NewLine + "IsActive:" + Convert.ToString(IsActive) + Environment.NewLine;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            return appVersionData;
        }

        /// <summary>
        /// Gets Application configuration values
        /// </summary>
        public static ServiceTechManager.DataContracts.MasterConfig[] GetApplicationConfiguration(string searchText = "")
        {
            string strParam = string.Empty;

            string strClassMethod = className + ".GetApplicationConfiguration";

            ServiceTechManager.DataContracts.MasterConfig[] configList = null;
            try
            {
                // Tracing is checked for the literal id "employee". strParam is never filled in
                // this method, so the start and exception entries carry an empty parameter text
                // even when searchText is set.
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // The DAL builds the MasterConfig array itself, so both the matching of searchText
                // and the result for an empty text are decided there.
                configList = objSettingsDAL.GetApplicationConfiguration(searchText);
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return configList;
        }

        public static int AddApplicationConfiguration(int ConfigurationId, string masterKey, string masterValue, string CreatedBy, string EntityType)
        {
            string strClassMethod = className + ".AddApplicationConfiguration";
            string strParam = string.Empty;

            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (m_bLogDetails == true)
                {
                    // The log text lists the configuration ID, key, creator and entity type, but
                    // not masterValue.
                    strParam = "Parameters - ConfigurationId:" + ConfigurationId.ToString() + Environment.NewLine + "masterKey: " + masterKey + Environment.NewLine + "CreatedBy: " + CreatedBy + Environment.NewLine + "EntityType: " + EntityType + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // The DAL's integer result is returned unchanged; this layer does not interpret
                // it.
                int intResult = objSettingsDAL.AddApplicationConfiguration(ConfigurationId, masterKey, masterValue, CreatedBy, EntityType);
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return intResult;
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - ConfigurationId:" + ConfigurationId.ToString() + Environment.NewLine + "masterKey: " + masterKey + Environment.NewLine + "CreatedBy: " + CreatedBy + Environment.NewLine + "EntityType: " + EntityType + Environment.NewLine;
                }

                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Gets the mobile application versions whose platform, version or build number contain the
        /// search text (all of them for an empty text); null when there are none.
        /// </summary>
        public static AppVersion[] GetApplicationVersionsConfig(string searchText = "")
        {
            string strClassMethod = className + ".GetApplicationVersionsConfig";
            string strParam = string.Empty;
            AppVersion[] appVersions = null;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - searchText:" + searchText;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // The array comes straight from the DAL's GetApplicationVersions; unlike
                // GetApplicationConfiguration, this method writes searchText into the start log
                // entry.
                appVersions = objSettingsDAL.GetApplicationVersions(searchText);
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return appVersions;
        }

        /// <summary>
        /// Adds (appVersionID 0), changes or, with EntityType "delete", removes a mobile application
        /// version; returns the DAL's count of rows written.
        /// </summary>
        public static int ApplicationVersionCRUD(string appVersionID, string appPlatForm, string VersionId, string BuildNo, string IsActive, string UpdateWarn, string UpdateManDate, string VersionMismatch, string DownLoadURL, string CreatedBy, string EntityType)
        {
            string strClassMethod = className + ".ApplicationVersionCRUD";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog("employee");
                if (m_bLogDetails == true)
                {
                    // Only the ID, platform, version, creator and entity type go into the log
                    // text.
                    strParam = "Parameters - appVersionID:" + appVersionID + Environment.NewLine + "appPlatForm: " + appPlatForm + Environment.NewLine + "VersionId: " + VersionId + Environment.NewLine + "CreatedBy: " + CreatedBy + Environment.NewLine + "EntityType: " + EntityType + Environment.NewLine;
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass objSettingsDAL = new SettingsDALClass();
                // A null or empty appVersionID is sent as 0; otherwise it must be integer text, so
                // "12" becomes 12, and "12a" throws FormatException before the DAL is called. The
                // other fields, including the flag and date ones, are handed on as strings without
                // parsing.
                int intResult = objSettingsDAL.ApplicationVersionCRUD(string.IsNullOrEmpty(appVersionID) ? 0 : Convert.ToInt32(appVersionID), appPlatForm, VersionId, BuildNo, IsActive, UpdateWarn, UpdateManDate, VersionMismatch, DownLoadURL, CreatedBy, EntityType);
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return intResult;
            }
            catch (Exception ex)
            {
                LogUtility.AddLogDetails("employee", strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves each master configuration key with its value (the configuration-setup save, by
        /// key); returns the number of keys saved.
        /// </summary>
        public static int SaveMasterConfig(Dictionary<string, string> masterconfigs, string employeeNo)
        {
            string strClassMethod = className + ".SaveMasterConfig";
            string strParam = string.Empty;
            // saved counts only the keys whose save returned true: with four keys, one of which
            // returns false, the result is 3. Unlike SaveConfigurationSetup, no second call is
            // made for IsAutoWorkProgress. An exception stops the loop after the earlier keys have
            // already been saved.
            int saved = 0;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (m_bLogDetails == true)
                {
                    // masterconfigs must not be null: Count is read here when tracing is on, and
                    // the foreach reads it in either case.
                    strParam = "Parameters - employeeNo:" + employeeNo + Environment.NewLine + "masterconfigcount:" + masterconfigs.Count.ToString();
                    LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }

                SettingsDALClass dalObject = new SettingsDALClass();
                foreach (KeyValuePair<string, string> keyvalue in masterconfigs)
                {
                    if (dalObject.SaveConfigurationSetup(keyvalue.Key, keyvalue.Value))
                    {
                        saved++;
                    }
                }
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            return saved;
        }

        /// <summary>
        /// Gets the key-vault setup of the application (company 0, product and environment of the
        /// BDESourceApp and Environment settings), decrypted; the one settings loading reads.
        /// </summary>
        public static TomTom_DataContracts.KeyVaultInfo GetAzureKVSetup(string employeeNo)
        {
            string strClassMethod = className + ".GetAzureKVSetup";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (m_bLogDetails == true)
                {
                    strParam = "Parameters - employeeNo:" + employeeNo;
                    LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }
                // BDESourceApp and Environment are read from app.config on each call, and a
                // missing key passes null on unchanged. The fixed "0" and the empty string are the
                // other lookup arguments AzureDataHelper receives.
                TomTom_DataContracts.KeyVaultInfo keyVaultInfo = new pribeVik.DataLibrary.AzureDataHelper().GetKeyVaultConfiguration(ConfigurationManager.AppSettings["BDESourceApp"], "0", ConfigurationManager.AppSettings["Environment"], string.Empty, employeeNo);
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return keyVaultInfo;
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - employeeNo:" + employeeNo;
                }
                LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Saves the key-vault setup of the application (see GetAzureKVSetup); the values are
        /// stored encrypted.
        /// </summary>
        public static bool SaveAzureKVSetup(string employeeNo, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy)
        {
            string strClassMethod = className + ".SaveAzureKVSetup";
            string strParam = string.Empty;
            try
            {
                bool m_bLogDetails = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (m_bLogDetails == true)
                {
                    // The client secret appears in the log text as four asterisks; every other
                    // argument is written out as given.
                    strParam = "Parameters - employeeNo:" + employeeNo + ", keyValueUrl:" + keyValueUrl + ", clientId:" + clientId + ", clientSecret:****, tenantId:" + tenantId + ", createdBy:" + createdBy + ", enableKeyVault:" + enableKeyVault.ToString();
                    LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_START, strParam, "", "", "");
                }
                // enableKeyVault is passed in its text form, "True" or "False". The method returns
                // true whenever SaveKeyVaultConfiguration completes without throwing, so it never
                // returns false, and a failure reaches the caller only as an exception.
                new pribeVik.DataLibrary.AzureDataHelper().SaveKeyVaultConfiguration(keyValueUrl, clientId, clientSecret, tenantId, ConfigurationManager.AppSettings["BDESourceApp"], ConfigurationManager.AppSettings["Environment"], createdBy, "0", string.Empty, enableKeyVault.ToString(), employeeNo);
                if (m_bLogDetails == true)
                {
                    LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                return true;
            }
            catch (Exception ex)
            {
                if (strParam == string.Empty)
                {
                    strParam = "Parameters - employeeNo:" + employeeNo + ", keyValueUrl:" + keyValueUrl + ", clientId:" + clientId + ", clientSecret:****, tenantId:" + tenantId + ", createdBy:" + createdBy + ", enableKeyVault:" + enableKeyVault.ToString();
                }
                LogUtility.AddLogDetails(employeeNo, strClassMethod, LoggingConstants.MSG_METHOD_EXCEPTION, strParam, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
