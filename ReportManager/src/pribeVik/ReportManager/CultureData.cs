/*
 * Caches localized resource strings in one shared hashtable whose key is the culture id joined
 * directly to the resource key. GetCultureInfo bulk-loads every row for the current Culture, while
 * GetContMappByKey answers a single lookup and, on a miss, queries the database for that one key
 * and caches any value found. Culture must hold an integer string, because both paths convert the
 * id with Convert.ToInt32. Both methods lock on the table instance while they read or add entries.
 */
using pribeVik.SettingsDAL;
using System;
using System.Collections;

namespace pribeVik.ReportManager
{
    #region "CLASS:CultureData"
    /// <summary>
    /// Cache globalization resource files
    /// </summary>
    static class CultureData
    {
        /// <summary>
        /// Culture ID passed
        /// </summary>
        public static string Culture
        {
            get;
            set;
        }

        /// <summary>
        /// Hashtable to store global resource strings
        /// </summary>
        public static Hashtable I18NResourceHashTable
        {
            get;
            set;
        }

        /// <summary>
        /// get culture information based on culture id from database
        /// </summary>
        public static void GetCultureInfo()
        {
            // The database call sits before the try, so its own exceptions reach the caller
            // unchanged; a null Culture converts to 0 and a non-numeric one throws
            // FormatException.
            System.Data.DataSet ds = (new SettingsDALClass()).GetAllCultureInfo(Convert.ToInt32(Culture));
            try
            {
                // A dataset with no tables makes Tables[0] throw IndexOutOfRangeException, which
                // the handler below turns into a database fetch error; an empty first table leaves
                // the cache untouched.
                if (ds != null && ds.Tables != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    //populate hashtable
                    if (I18NResourceHashTable == null)
                    {
                        I18NResourceHashTable = new Hashtable();
                    }

                    lock (I18NResourceHashTable)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // Existing keys are skipped, so a repeated load or duplicate rows keep
                            // the first value instead of making Hashtable.Add throw.
                            if (!I18NResourceHashTable.ContainsKey(Culture + dr["ResourceKey"].ToString()))
                            {
                                I18NResourceHashTable.Add(Culture + dr["ResourceKey"].ToString(), dr["ResourceValue"].ToString());
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // The missing-table case is recognised by the DataTableCollection indexer in the
                // stack trace; any other index error is rethrown with its original trace.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// get information by key
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="resorucekey"></param>
        /// <returns></returns>
        public static string GetContMappByKey(string culture, string resorucekey)
        {
            // When no translation exists, callers get the key text itself back.
            string returnResourceValue = resorucekey; //default set as resourcekey
            try
            {
                // The table is created here if no culture load has created it yet.
                if (I18NResourceHashTable == null)
                {
                    I18NResourceHashTable = new Hashtable();
                }

                lock (I18NResourceHashTable)
                {
                    // For example, culture "1033" with key "Title" looks up "1033Title".
                    if (I18NResourceHashTable.ContainsKey(culture + resorucekey))
                    {
                        returnResourceValue = I18NResourceHashTable[culture + resorucekey].ToString();
                    }
                    else
                    {
                        System.Data.DataSet ds = (new SettingsDALClass()).GetCultureInfo(Convert.ToInt32(culture), resorucekey);

                        if (ds != null && ds.Tables != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            returnResourceValue = ds.Tables[0].Rows[0]["ResourceValue"].ToString();
                            // Only found values are cached, so a key missing from the database is
                            // queried again on every call.
                            I18NResourceHashTable.Add(culture + resorucekey, ds.Tables[0].Rows[0]["ResourceValue"].ToString());
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                string.Format("culture: {0}, resorucekey: {1}", culture, resorucekey);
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
                string.Format("culture: {0}, resorucekey: {1}", culture, resorucekey);
                throw;
            }
            return returnResourceValue;
        }
    }
    #endregion
}
