/*
 * Holds one company's settings: id and name, overtime calculation type and hours, culture, client
 * name and session timeout. OTCalHours and Culture are strings, so callers convert them before
 * use.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class CompanyConfig
    {
     
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string OTCalType { get; set; }

        [DataMember]
        public string OTCalHours { get; set; }

        [DataMember]
        public string Culture { get; set; }

        [DataMember]
        public string ClientName { get; set; }

        /// <summary>
        /// The session timeout is an int; its unit is not fixed by this type.
        /// </summary>
        [DataMember]
        public int SessionTimeOut { get; set; }


    }
}
