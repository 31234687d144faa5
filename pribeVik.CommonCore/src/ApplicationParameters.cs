/*
 * Holds process-wide configuration: connection strings, a settings object, per-company parameters,
 * per-service-center parameters and a string map. Callers reach it through Instance, which builds
 * the single object on first use. The three Set methods insert or replace dictionary entries while
 * holding the same lock that guards instance creation. The AppConfigs and CompanySettings
 * dictionaries are created on first read of their properties. The service-center and map
 * dictionaries are created by the first call to their Set method, or by assigning them through
 * their property setters.
 */
using pribeVik.Settings.DataContracts;
using System;
using System.Collections.Generic;

namespace pribeVik.Common.Core
{
    /// <summary>
    /// A single shared instance. Most values sit in static fields, so they survive the instance and
    /// are shared process-wide. pribeVikConnectionString and ePriroRiaConnectionString are plain
    /// auto-properties on the instance.
    /// </summary>
    public sealed class ApplicationParameters
    {

        /// <summary>
        /// The Instance getter and all three Set methods lock this one object, so those setters
        /// never run at the same time as each other.
        /// </summary>
        private static readonly object lockObj = new object();
        private static ApplicationParameters _instance;
        private static pribeVik.Settings.DataContracts.Settings _appConfigs;
        private static Dictionary<string, CompanyParameters> _companySettings;
        public static Dictionary<string, ServiceCenterParameters> _SeviceCenterSettings;
        public static Dictionary<string, string> _cntMapp;

        private static string _eXtendConnectionString;
        private static string _eSchedulerConnectionString;
        private static string _NLogConnectionString;
        private static string _XIConnectionString;
        private static string _eServiceJobsConnectionString;
        /// <summary>
        /// This flag is static, so its value lasts for the whole process; in this class it changes
        /// only through the IsDataLoaded setter.
        /// </summary>
        private static bool _isDataLoaded;

        private ApplicationParameters() { }

        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            set => _isDataLoaded = value;
        }
        public string pribeVikConnectionString { get; set; }

        public string eXtendConnectionString
        {
            get => _eXtendConnectionString;
            set => _eXtendConnectionString = value;
        }

        public string eSchedulerConnectionString
        {
            get => _eSchedulerConnectionString;
            set => _eSchedulerConnectionString = value;
        }

        public string ePriroRiaConnectionString { get; set; }
        public string NLogConnectionString
        {
            get => _NLogConnectionString;
            set => _NLogConnectionString = value;
        }
        public string XIConnectionString
        {
            get => _XIConnectionString;
            set => _XIConnectionString = value;
        }
        public string eServiceJobsConnectionString
        {
            get => _eServiceJobsConnectionString;
            set => _eServiceJobsConnectionString = value;
        }
        public static ApplicationParameters Instance
        {
            get
            {
                // This is a double check. The outer test skips the lock once the instance exists.
                // The inner test stops a second thread that passed the outer test from building
                // another instance.
                if (_instance == null)
                {
                    lock (lockObj)
                    {
                        if (_instance == null)
                        {
                            _instance = new ApplicationParameters();
                        }
                    }
                }
                return _instance;
            }
        }
        public pribeVik.Settings.DataContracts.Settings AppConfigs
        {
            get
            {
                // On first read with nothing assigned, an empty Settings object is created and
                // kept. Assigning null through the setter makes the next read create a fresh one.
                if (null == _appConfigs)
                {
                    _appConfigs = new pribeVik.Settings.DataContracts.Settings();
                    return _appConfigs;
                }
                else
                {
                    return _appConfigs;
                }
            }
            set => _appConfigs = value;
        }
        public Dictionary<string, CompanyParameters> CompanySettings
        {
            get
            {
                // This works like AppConfigs: the first read with nothing assigned gives an empty
                // dictionary, and later Set calls fill it.
                if (null == _companySettings)
                {
                    _companySettings = new Dictionary<string, CompanyParameters>();
                    return _companySettings;
                }
                else
                {
                    return _companySettings;
                }
            }
            set => _companySettings = value;
        }
        public Dictionary<string, ServiceCenterParameters> SeviceCenterSettings
        {
            // This returns null until SetServiceCenterParameters runs or a dictionary is assigned
            // here.
            get => _SeviceCenterSettings;
            set => _SeviceCenterSettings = value;
        }
        public Dictionary<string, string> CntMapp
        {
            // This returns null until SetContMapp runs or a dictionary is assigned here.
            get => _cntMapp;
            set => _cntMapp = value;
        }
        public void SetCompanyParameters(string companyName, CompanyParameters cmpparam)
        {
            try
            {
                lock (lockObj)
                {
                    // Each company name is an insert-or-replace key, so the last call for a name
                    // wins. A null name makes the dictionary throw ArgumentNullException.
                    if (CompanySettings.ContainsKey(companyName))
                    {
                        CompanySettings[companyName] = cmpparam;
                    }
                    else
                    {
                        CompanySettings.Add(companyName, cmpparam);
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw passes the original exception and stack trace to the caller
                // unchanged.
                throw;
            }
        }
        public void SetServiceCenterParameters(string company, string seviceCenter, ServiceCenterParameters parameters)
        {
            try
            {
                lock (lockObj)
                {
                    if (_SeviceCenterSettings == null)
                    {
                        _SeviceCenterSettings = new Dictionary<string, ServiceCenterParameters>();
                    }
                    // The key is the company and center strings joined with no separator. For
                    // example, "ACME" and "01" give "ACME01", so readers must build the same
                    // joined string to find the entry.
                    if (_SeviceCenterSettings.ContainsKey(company + seviceCenter))
                    {
                        _SeviceCenterSettings[company + seviceCenter] = parameters;
                    }
                    else
                    {
                        _SeviceCenterSettings.Add(company + seviceCenter, parameters);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void SetContMapp(string key, string value)
        {
            try
            {
                lock (lockObj)
                {
                    if (_cntMapp == null)
                    {
                        _cntMapp = new Dictionary<string, string> { };
                    }
                    // The same key given twice keeps only the latest value, and the count of
                    // entries stays the same.
                    if (_cntMapp.ContainsKey(key))
                    {
                        _cntMapp[key] = value;
                    }
                    else
                    {
                        _cntMapp.Add(key, value);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
