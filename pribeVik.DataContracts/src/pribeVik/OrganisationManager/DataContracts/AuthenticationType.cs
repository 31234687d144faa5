using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    /// <summary>
    /// Holds string constants, not an enum; stored or compared values must match these lowercase
    /// strings exactly.
    /// </summary>
    [DataContract]
    public class AuthenticationType
    {
        /// <summary>
        /// Local DB.
        /// </summary>
        public const string LocalDB = "localdb";

        /// <summary>
        /// Active directory local.
        /// </summary>
        public const string OnPremAD = "ad";

        /// <summary>
        /// Azure active directory.
        /// </summary>
        public const string AzureAD = "azuread";
    }
}
