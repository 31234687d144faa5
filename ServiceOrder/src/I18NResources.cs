using System;
using System.ServiceModel;
using System.Collections;
using System.Web;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// Translated text is cached per session in a Hashtable, keyed by culture and key string.
    /// </summary>
    public class I18NResources
    {

 
#region Private Members

        /// <summary>
        /// ServiceOrder.SettingsService.SettingsClient
        /// </summary>
        static ServiceOrder.SettingsService.SettingsClient proxySettings;

        /// <summary>
        /// Locking Object for Multi-Threading issues
        /// </summary>
        static object _sync = new object();

#endregion
      

#region Public Properties

        /// <summary>
        /// Creates and stores an empty table on first access in a session; requires a current
        /// HttpContext with session state.
        /// </summary>
        public static Hashtable I18NResourceHashTable
        {
            get
            {
                Hashtable _I18NResourceHashTable = null;
                if (HttpContext.Current.Session["I18NResourceHashTable"] != null)
                {
                    _I18NResourceHashTable = (Hashtable)HttpContext.Current.Session["I18NResourceHashTable"];
                }
                else
                {
                    _I18NResourceHashTable = new Hashtable();
                    HttpContext.Current.Session["I18NResourceHashTable"] = _I18NResourceHashTable;
                }

                return _I18NResourceHashTable;
            }
            set
            {
                HttpContext.Current.Session["I18NResourceHashTable"] = value;
            }
        }

		
#endregion


        /// <summary>
        /// function will retrieve the language specific data from the hashtable. If from the setting service
        /// to retrieve it. 
        /// </summary>
        /// <param name="culture">Culture ID</param>
        /// <param name="key">Keyword</param>
        /// <returns>Retrieved Value from Hashtable or Database</returns>
        public static string GetContMappByKey(int culture, string key)
        {
            try
            {
                string cacheKey = culture + "|" + key;
                if (I18NResourceHashTable.ContainsKey(cacheKey))
                {
                    return I18NResourceHashTable[cacheKey].ToString();
                }
                else
                {
                    string val = "";
                    // One shared settings client serves all sessions, so its open, call and close
                    // must run under the lock.
                    lock (_sync)
                    {
                         if (proxySettings == null || proxySettings.State != CommunicationState.Opened)
                        {
                            proxySettings = new ServiceOrder.SettingsService.SettingsClient();
                            proxySettings.Open();
                        }
                        val = proxySettings.GetCultureInfo(culture, key);
                        if (proxySettings != null && proxySettings.State != CommunicationState.Closed)
                        {
                            proxySettings.Close();
                        }
                    }
                    // Add throws if another request of the same session stored the key meanwhile;
                    // the catch then returns the exception message as the text.
                    I18NResourceHashTable.Add(cacheKey, val);
                    return val;
                }
            }
            catch (Exception ex)
            {
                // Failures are returned as display text, not rethrown, and are not cached, so the
                // next call retries.
                return ex.Message;
            }
        }

        /// <summary>
        /// TThis function will call teh service and get the values from settings service and will add it to hash table 
        /// if already exists it will return from hashtable
        /// </summary>
        /// <param name="key">Keyword</param>
        /// <returns>Retrieved Value from Hashtable or Database</returns>
        public static string GetContMappByKey(string key)
        {
            // Signed-in users always use their CultureID; only anonymous users take it from the
            // browser's first language: ja gives 4, fr-ca (or fr-CA server culture) 2, es-mx 5,
            // otherwise 1.
            int culture = 0;
            string[] userlanguages = HttpContext.Current.Request.UserLanguages;
            string soculture = (userlanguages != null && userlanguages.Length > 0 && userlanguages[0] != null) ? userlanguages[0].ToLowerInvariant().Trim() : "";
            string currentculture = System.Globalization.CultureInfo.CurrentCulture.Name.ToString();
            // Overwritten right after by the CurrentUser check, so the later anonymous checks
            // decide the value.
            if (soculture == "ja")
                culture = 4;
            if (Authentication.CurrentUser == null)
                culture = 1;
            else
                culture = Authentication.CurrentUser.CultureID;
            if (Authentication.CurrentUser == null && soculture == "ja")
                culture = 4;
            if (Authentication.CurrentUser == null)
                if (currentculture == "fr-CA" || soculture == "fr-ca")
                    culture = 2;
            if (Authentication.CurrentUser == null && soculture == "es-mx")
                culture = 5;
            try
            {
                string cacheKey = culture + "|" + key;
                if (I18NResourceHashTable.ContainsKey(cacheKey))
                {
                    return I18NResourceHashTable[cacheKey].ToString();
                }
                else
                {
                    string val = "";
                    lock (_sync)
                    {
                        if (proxySettings == null || proxySettings.State != CommunicationState.Opened)
                        {
                            proxySettings = new ServiceOrder.SettingsService.SettingsClient();
                            proxySettings.Open();
                        }
                        val = proxySettings.GetCultureInfo(culture, key);
                        if (proxySettings != null && proxySettings.State != CommunicationState.Closed)
                        {
                            proxySettings.Close();
                        }
                    }
                    I18NResourceHashTable.Add(cacheKey, val);
                    return val;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Clear the Resources on the Hashtable. This only needs to be called after the local Resource name changes
        /// </summary>
        public static void ClearResources()
        {
            try
            {
                I18NResourceHashTable.Clear();                
            }
            catch
            {
                throw;
            }            
        }        
    }
}
