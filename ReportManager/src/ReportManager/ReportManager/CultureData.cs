/*
 * Resolves localized label text through one process-wide cache keyed by culture code joined to a
 * resource key. GetCultureInfo bulk-loads every resource of the static Culture into the shared
 * Hashtable. GetContMappByKey serves a single key and reads the database only on a cache miss,
 * storing what it finds. Both lock the same Hashtable instance while reading or adding entries,
 * and both turn an index failure from the DataSet's table collection into a generic database
 * error.
 */
using pribeVik.SettingsDAL;
using pribeVik.ServiceTextBOI;
using System;
using System.Collections;
using System.Data;

namespace ReportManager.ReportManager
{
    static class CultureData
    {
        public static string Culture { get; set; }
        public static Hashtable I18NResourceHashTable { get; set; }

        /// <summary>
        /// Culture must hold an integer string before this call, because it is passed through
        /// Convert.ToInt32 and also used as the key prefix. Keys already cached are skipped, so
        /// repeating this call, or calling it after single-key lookups, does not make Hashtable.Add
        /// throw on a duplicate key.
        /// </summary>
        public static void GetCultureInfo()
        {
            SettingsDALClass objSettingDAL = new SettingsDALClass();
            DataSet dsCultureInfo = objSettingDAL.GetAllCultureInfo(Convert.ToInt32(Culture));
            try
            {
                if (dsCultureInfo != null && dsCultureInfo.Tables != null && dsCultureInfo.Tables[0] != null && dsCultureInfo.Tables[0].Rows.Count > 0)
                {
                    if (I18NResourceHashTable == null)
                    {
                        I18NResourceHashTable = new Hashtable();
                    }
                    lock (I18NResourceHashTable)
                    {
                        foreach (DataRow dr in dsCultureInfo.Tables[0].Rows)
                        {
                            if (!I18NResourceHashTable.ContainsKey((Culture + dr["ResourceKey"].ToString())))
                            {
                                I18NResourceHashTable.Add(Culture + dr["ResourceKey"].ToString(), dr["ResourceValue"].ToString());
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException iOutOfRange)
            {
                // Only an index failure raised inside DataTableCollection's indexer, as when the
                // DataSet comes back with no tables, is replaced by the generic message; any other
                // index error is rethrown unchanged.
                if (iOutOfRange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
        /// Falls back to the resource key itself when neither the cache nor the database has a
        /// value, so a missing translation prints its key on the report.
        /// </summary>
        public static string GetContMappByKey(string culture, string resorucekey)
        {

            string textValue = resorucekey;
            try
            {
                // The table is created here if no culture load has created it yet.
                if (I18NResourceHashTable == null)
                {
                    I18NResourceHashTable = new Hashtable();
                }

                lock (I18NResourceHashTable)
                {
                    // Entries are stored under culture + key, so culture "1" with key "_Date_" is
                    // cached as "1_Date_".
                    if (I18NResourceHashTable.ContainsKey(culture + resorucekey))
                    {
                        textValue = I18NResourceHashTable[culture + resorucekey].ToString();
                    }
                    else
                    {
                        SettingsDALClass objSettingDAL = new SettingsDALClass();
                        DataSet dsCultures = objSettingDAL.GetCultureInfo(Convert.ToInt32(culture), resorucekey);
                        if (dsCultures != null && dsCultures.Tables != null && dsCultures.Tables[0] != null && dsCultures.Tables[0].Rows.Count > 0)
                        {
                            textValue = dsCultures.Tables[0].Rows[0]["ResourceValue"].ToString();
                            I18NResourceHashTable.Add(culture + resorucekey, dsCultures.Tables[0].Rows[0]["ResourceValue"].ToString());
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException iOutOfRange)
            {
                if (iOutOfRange.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
            return textValue;
        }
    }
}
