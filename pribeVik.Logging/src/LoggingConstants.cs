/*
 * Shared message-type labels for log entries, plus a switch that decides whether methods write
 * begin and end entries.
 */
using pribeVik.Common.Core;
using System;

namespace pribeVik.Logging
{
    public static class LoggingConstants
    {
        public static readonly string MSG_METHOD_START = "begin";
        public static readonly string MSG_METHOD_END = "end";
        public static readonly string MSG_METHOD_EXCEPTION = "exception";
        public static readonly string MSG_METHOD_OTHERINFO = "other";
        /// <summary>
        /// A missing or empty setting defaults to true. Otherwise the text is parsed as a boolean.
        /// </summary>
        public static bool EnableLog = !string.IsNullOrEmpty(ApplicationParameters.Instance.AppConfigs.EnableNlog) ? Convert.ToBoolean(ApplicationParameters.Instance.AppConfigs.EnableNlog) : true;
    }
}
