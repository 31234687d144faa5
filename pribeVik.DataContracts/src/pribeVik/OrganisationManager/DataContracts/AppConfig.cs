/*
 * Holds tenant settings as three strings; ADEnabled is a string rather than a bool, so callers
 * compare its text.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class AppConfig
    {
        [DataMember]
        public string TenantCode { get; set; }

        [DataMember]
        public string ADEnabled { get; set; }

        [DataMember]
        public string ValidateBy { get; set; }


    }
}
