using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Caching;

namespace ServiceOrder
{
    /// <summary>
    /// Cache of page data (the orders lists) kept apart from the session state, under keys that
    /// the pages build per user, e.g. EmployeeNo + Company + ServiceCenter + "AllServiceOrder".
    /// Held in the application cache; an entry expires after 20 minutes without use, like a
    /// session. ClearSession drops every entry set through this class.
    /// </summary>
    public static class CacheManager
    {
        private const string KeyPrefix = "CacheManager:";
        private static readonly TimeSpan SlidingExpiration = TimeSpan.FromMinutes(20);

        public static object GetSession(string key)
        {
            return HttpRuntime.Cache.Get(KeyPrefix + key);
        }

        public static void SetSession(string key, object value)
        {
            if (value == null)
            {
                RemoveSession(key);
                return;
            }
            HttpRuntime.Cache.Insert(KeyPrefix + key, value, null, Cache.NoAbsoluteExpiration, SlidingExpiration);
        }

        public static void RemoveSession(string key)
        {
            HttpRuntime.Cache.Remove(KeyPrefix + key);
        }

        public static void ClearSession()
        {
            string[] keys = HttpRuntime.Cache.Cast<DictionaryEntry>().Select(entry => (string)entry.Key)
                .Where(key => key.StartsWith(KeyPrefix, StringComparison.Ordinal)).ToArray();
            foreach (string key in keys)
            {
                HttpRuntime.Cache.Remove(key);
            }
        }
    }
}
