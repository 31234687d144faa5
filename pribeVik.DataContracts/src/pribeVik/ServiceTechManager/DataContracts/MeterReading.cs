/*
 * Records two meter readings for one service order segment, each kept in a parallel set of members
 * suffixed 1 and 2: type, sequence, current, total and last reading, the reading as text, and a
 * replace flag. A set that is not filled stays at its defaults: 0 for numbers, false for flags and
 * null for strings.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class MeterReading
    {
        [DataMember]
        public string MeterType1 { get; set; }
        [DataMember]
        public string MeterType2 { get; set; }
        [DataMember]
        public int MeterSeq1 { get; set; }
        [DataMember]
        public int MeterSeq2 { get; set; }
        [DataMember]
        public double CurrentMeterReading1 { get; set; }
        [DataMember]
        public double CurrentMeterReading2 { get; set; }
        [DataMember]
        public double TotalMeterReading1 { get; set; }
        [DataMember]
        public double TotalMeterReading2 { get; set; }
        [DataMember]
        public string ServiceOrderNo { get; set; }
        [DataMember]
        public int SegNo { get; set; }
        [DataMember]
        public string MeterReading1 { get; set; }
        [DataMember]
        public string MeterReading2 { get; set; }
        [DataMember]
        public bool IsReplace1 { get; set; }
        [DataMember]
        public bool IsReplace2 { get; set; }
        [DataMember]
        public double MLastReading1 { get; set; }
        [DataMember]
        public double MLastReading2 { get; set; }

    }
}
