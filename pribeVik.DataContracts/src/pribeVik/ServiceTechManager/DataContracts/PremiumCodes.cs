/*
 * Holds five integer premium codes in fixed slots one to five, and an unused slot stays 0. Marked
 * both [Serializable] and [DataContract].
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class PremiumCodes
    {

        [DataMember]
        public int PremiumCode1 { get; set; }

        [DataMember]
        public int PremiumCode2 { get; set; }

        [DataMember]
        public int PremiumCode3 { get; set; }

        [DataMember]
        public int PremiumCode4 { get; set; }

        [DataMember]
        public int PremiumCode5 { get; set; }

    }
}
