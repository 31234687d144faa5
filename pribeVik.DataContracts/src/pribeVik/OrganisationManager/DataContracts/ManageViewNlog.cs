/*
 * Represents one log row for display: id, technician, date, origin, trace data and exception text,
 * all as strings. TotalCount sits on every row, not on a wrapper, so readers take it from any row.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class ManageViewNlog
    {
        [DataMember]
        public string LogID { get; set; }

        [DataMember]
        public string Technician { get; set; }

        [DataMember]
        public string LogDate { get; set; }

        [DataMember]
        public string LogOrigin { get; set; }

        [DataMember]
        public string TraceData { get; set; }

        [DataMember]
        public string Exception { get; set; }

        [DataMember]
        public long TotalCount { get; set; }
    }
}
