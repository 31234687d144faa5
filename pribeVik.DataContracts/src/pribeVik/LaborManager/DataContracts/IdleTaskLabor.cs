/*
 * Holds one idle labor interval for WCF serialization: start and end times plus service center,
 * HLT and company strings.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.LaborManager.DataContracts
{
    [DataContract]
    public class IdleTaskLabor
    {
        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }

        [DataMember]
        public string ServiceCenter { get; set; }

        [DataMember]
        public string HLT { get; set; }

        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// Stores each argument as given, so null strings stay null and an end before start is
        /// kept.
        /// </summary>
        public IdleTaskLabor(DateTime start, DateTime end, string ServiceCenter, string HLT, string company)
        {
            this.Start = start;
            this.End = end;
            this.ServiceCenter = ServiceCenter;
            this.HLT = HLT;
            this.Company = company;
        }
    }
}
