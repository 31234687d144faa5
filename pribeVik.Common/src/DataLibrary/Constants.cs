using System;
using pribeVik.Common.Core;

namespace pribeVik.DataLibrary
{
    /// <summary>
    /// Values shared by the data-access classes.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Prefix of the parameter list in a log entry ("Parameters - name:value...").
        /// </summary>
        public const string STR_PARAMETERS = "Parameters - ";

        /// <summary>
        /// Timeout in milliseconds of the ERP (BDE) SOAP calls: the BDETimeout master setting.
        /// </summary>
        public static int BDETimeout
        {
            get { return Convert.ToInt32(ApplicationParameters.Instance.AppConfigs.BDETimeout); }
        }
    }
}
