using System.Runtime.Serialization;

namespace pribeVik.Settings.Settings
{
    /// <summary>
    /// ADuserdetails configuration settings
    /// </summary>
    [DataContract]
    public static class ADUserDetails
    {
        /// <summary>
        ///     Gets or sets a value indicating whether to check resource in AD server
        /// </summary>
        [DataMember]
        public static string ADCheck { get; set; }
        /// <summary>
        ///     Gets or sets a value indicating whether to ad ldappath
        /// </summary>
        [DataMember]
        public static string LDAPPath { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to check ad user
        /// </summary>
        [DataMember]
        public static string ADUser { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to password
        /// </summary>
        [DataMember]
        public static string ADpwd { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to validateby
        /// </summary>
        [DataMember]
        public static string ValidateBy { get; set; }
        /// <summary>
        ///     Gets or sets a value indicating whether to ADRoot
        /// </summary>
        [DataMember]
        public static string ADRoot { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to ADFilter
        /// </summary>
        [DataMember]
        public static string ADFilter { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azServiceName
        /// </summary>
        [DataMember]
        public static string AzServiceName { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azTenantName
        /// </summary>
        [DataMember]
        public static string AzTenantName { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azTenantId
        /// </summary>
        [DataMember]
        public static string AzTenantId { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azAppName
        /// </summary>
        [DataMember]
        public static string AzAppName { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azDomain
        /// </summary>
        [DataMember]
        public static string AzDomain { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to AzClientId
        /// </summary>
        [DataMember]
        public static string AzClientId { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azInstanceUrl
        /// </summary>
        [DataMember]
        public static string AzInstanceUrl { get; set; }
        /// <summary>
        ///     Gets or sets a value indicating whether to azClientSecretID
        /// </summary>
        [DataMember]
        public static string AzClientSecretId { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azClientSecretValue
        /// </summary>
        [DataMember]
        public static string AzClientSecretValue { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azRedirectUriWeb
        /// </summary>
        [DataMember]
        public static string AzRedirectUriWeb { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azRedirectUriiOS
        /// </summary>
        [DataMember]
        public static string AzRedirectUriiOS { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to azMSALConfigAndroid
        /// </summary>
        [DataMember]
        public static string AzMSALConfigAndroid { get; set; }
    }
}
