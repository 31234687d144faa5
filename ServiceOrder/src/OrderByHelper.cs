using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ServiceOrder
{
    /// <summary>
    /// Orders a list by a "column direction" text as the grids keep it, e.g. "EmployeeNo Ascending"
    /// (SortingColumnName + " " + SortDirection). The column is a public property of the items,
    /// or a dotted path of properties; the direction "Descending" or "Desc" (any case) sorts
    /// descending, anything else ascending. Equal keys keep their order.
    /// </summary>
    public static class OrderByHelper
    {
        public static IEnumerable<T> OrderBy<T>(this IEnumerable<T> source, string orderBy)
        {
            string[] parts = (orderBy ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return source;
            }
            string[] path = parts[0].Split('.');
            bool descending = parts.Length > 1 &&
                (parts[1].Equals("Descending", StringComparison.OrdinalIgnoreCase) || parts[1].Equals("Desc", StringComparison.OrdinalIgnoreCase));
            Func<T, object> key = item => PropertyValue(item, path);
            return descending ? Enumerable.OrderByDescending(source, key, Comparer<object>.Default)
                              : Enumerable.OrderBy(source, key, Comparer<object>.Default);
        }

        private static object PropertyValue(object item, string[] path)
        {
            object value = item;
            foreach (string name in path)
            {
                if (value == null)
                {
                    return null;
                }
                PropertyInfo property = value.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    throw new ArgumentException("No property '" + name + "' on " + value.GetType().Name + " to order by.");
                }
                value = property.GetValue(value, null);
            }
            return value;
        }
    }
}
