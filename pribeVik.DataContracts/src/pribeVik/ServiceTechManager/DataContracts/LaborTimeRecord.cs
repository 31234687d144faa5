/*
 * Carries one technician labor-time entry across a data-contract boundary. It combines the entry's
 * own timing and edit fields with service-order, segment, task, component and allowance details.
 * Five DateTime values live in public backing fields that the constructor sets to 1 January 1900,
 * and the matching properties read and write those fields directly. Duration, HLTDescription and
 * the two LaborComponent members work out their value in the getter and discard anything written
 * to them. Clone gives a field-by-field copy, and ToString prints a short order, segment and task
 * summary.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class LaborTimeRecord : ICloneable 
    {
        /// <summary>
        /// Members run 1 through 5 with no zero member. A LaborRecordStatus left at its default
        /// therefore holds 0, which equals none of the named values.
        /// </summary>
        [DataContract]
        [Flags]
        public enum LaborStatus
        {
            [EnumMember]
            NotApplicable = 1,
            [EnumMember]
            Open = 2,
            [EnumMember]
            Administered = 3,
            [EnumMember]
            Reviewed = 4,
            [EnumMember]
            Processed = 5
        }
        
        /// <summary>
        /// Starts at -1 until a caller assigns an ID; LaborTimeRecordID reads and writes this field
        /// directly.
        /// </summary>
        public int laborTimeRecordID = -1;
        /// <summary>
        /// Starts as an empty string rather than null, so EditedReason reads "" on a new record
        /// until something is assigned; its setter can still store null.
        /// </summary>
        public String editedReason = "";
        public String segmenttype = "";

        /// <summary>
        /// Backing fields for StartTime, EndTime, RegistrationDate, TaskStart and TaskEnd; the
        /// constructor replaces their DateTime.MinValue default.
        /// </summary>
        public DateTime startTime;
        public DateTime endTime;
        public DateTime registrationDate;
        public DateTime taskStart;
        public DateTime taskEnd;

        /// <summary>
        /// Month and day in "1/1/1900" are both 1, so the parse gives 1 January 1900 under both
        /// month-first and day-first cultures. RoundedStartTime, RoundedEndTime, EstimatedStartTime
        /// and EstimatedEndTime are auto-properties and are not set here, so they keep
        /// DateTime.MinValue.
        /// </summary>
        public LaborTimeRecord()
        {
            startTime = Convert.ToDateTime("1/1/1900");
            endTime = Convert.ToDateTime("1/1/1900");
            registrationDate = Convert.ToDateTime("1/1/1900");
            taskStart = Convert.ToDateTime("1/1/1900");
            taskEnd = Convert.ToDateTime("1/1/1900");
        }

        [DataMember]
        public int LaborTimeRecordID { get { return laborTimeRecordID; } set { laborTimeRecordID = value; } }
        [DataMember]
        public DateTime StartTime { get { return startTime; } set { startTime = value; } }
        [DataMember]
        public DateTime EndTime { get { return endTime; } set { endTime = value; } }
        [DataMember]
        public DateTime RoundedStartTime { get; set; }
        [DataMember]
        public DateTime RoundedEndTime { get; set; }
        /// <summary>
        /// The getter returns StartTime through DateTime.ToString, so the text follows the current
        /// culture's date and time pattern.
        /// </summary>
        [DataMember]
        public string Start { get { return StartTime.ToString(); } set { StartTime = Convert.ToDateTime(this.RegistrationDate.ToShortDateString() + " " + RegistrationDate.ToShortTimeString()); } }
        [DataMember]
        public string End { get { return EndTime.ToString(); } set { EndTime = Convert.ToDateTime(this.RegistrationDate.ToShortDateString() + " " + RegistrationDate.ToShortTimeString()); } }
        [DataMember]
        public double Duration
        {
            get
            {

                // Only the seconds component is removed from each end before subtracting. For
                // example, 08:00:50 to 09:30:10 becomes 08:00 to 09:30, which is 90 minutes and
                // returns 1.5.
                DateTime startTime = this.StartTime.AddSeconds(this.StartTime.Second * -1);
                DateTime endTime = this.EndTime.AddSeconds(this.EndTime.Second * -1);

                // When the End text equals "11:59 PM" exactly, one minute is added before
                // dividing. In that branch 119 minutes becomes 120 and returns 2.0.
                if (this.End == "11:59 PM")
                    return Math.Round(((endTime.Subtract(startTime).TotalMinutes + 1) / 60), 2) > 0 ? Math.Round(((endTime.Subtract(startTime).TotalMinutes + 1) / 60), 2) : 0;
                else
                {
                    // Minutes are divided by 60 and rounded to two places with Math.Round's
                    // default round-half-to-even. A result of zero or below returns 0, so an end
                    // before the start never yields negative hours. For example, 20 minutes is
                    // 0.3333 and returns 0.33.
                    return Math.Round(((endTime.Subtract(startTime).TotalMinutes) / 60), 2) > 0 ? Math.Round(((endTime.Subtract(startTime).TotalMinutes) / 60), 2) : 0;
                }
            }
            // The setter discards any value, so a deserialized Duration is recomputed from
            // StartTime and EndTime whenever it is read.
            set
            {
            }
        }
        [DataMember]
        public double DisplayDuration { get; set; }
        [DataMember]
        public double RoundedDuration { get; set; }
        [DataMember]
        public DateTime RegistrationDate { get { return registrationDate; } set { registrationDate = value; } }
        [DataMember]
        public String HLT { get; set; }
        /// <summary>
        /// Always returns a single space and discards any assigned value.
        /// </summary>
        [DataMember]
        public String HLTDescription { get { return " "; } set { } }
        [DataMember]
        public String Shift { get; set; }
        [DataMember]
        public String EditedReasonCode { get; set; }
        /// <summary>
        /// Single quotes are doubled on set; a null value is stored as null.
        /// </summary>
        [DataMember]
        public String EditedReason { get { return editedReason; } set { editedReason = value == null ? null : value.Replace("'", "''"); } }
        [DataMember]
        public String CreatedBy { get; set; }
        [DataMember]
        public bool isapproved { get; set; }
        [DataMember]
        public String SegmentType { get; set; }
        /// <summary>
        /// Prefers the task component when it has non-blank text, else falls back to ComponentCode;
        /// a null TaskComponentCode also falls back.
        /// </summary>
        [DataMember]
        public String LaborComponentCode { get { if (TaskComponentCode != null && TaskComponentCode.Trim() != "") return TaskComponentCode; else return ComponentCode; } set { } }
        /// <summary>
        /// Same rule as LaborComponentCode but for descriptions: a null or whitespace-only
        /// TaskComponentDescription falls back to ComponentDescription, and writes are discarded.
        /// </summary>
        [DataMember]
        public String LaborComponentDescription { get { if (TaskComponentDescription != null && TaskComponentDescription.Trim() != "") return TaskComponentDescription; else return ComponentDescription; } set { } }
        [DataMember]
        public String ErrorDescription { get; set; }
        [DataMember]
        public String PremiumCode1 { get; set; }
        [DataMember]
        public String PremiumCode2 { get; set; }
        [DataMember]
        public String PremiumCode3 { get; set; }
        [DataMember]
        public String PremiumCode4 { get; set; }
        [DataMember]
        public String PremiumCode5 { get; set; }
        /// <summary>
        /// A 64-bit ID, unlike the 32-bit LaborTimeRecordID.
        /// </summary>
        [DataMember]

        public Int64 IdleLaborTimeRecordID { get; set; }
        [DataMember]
        public String Days { get; set; }
        [DataMember]
        public bool Field { get; set; }
        [DataMember]
        public bool Travel { get; set; }
        [DataMember]
        public String DistanceTravelled { get; set; }
        [DataMember]
        public String DistanceUnit { get; set; }
        [DataMember]
        public bool PerDiem { get; set; }
        [DataMember]
        public bool LivingOutAllowance { get; set; }
        [DataMember]
        public bool FieldWithCustTransport { get; set; }
        [DataMember]
        public bool LeadHand { get; set; }
        [DataMember]
        public bool ChargeHand { get; set; }
        [DataMember]
        public bool FirstAid { get; set; }
        [DataMember]
        public bool ConfinedSpace { get; set; }
        [DataMember]
        public bool InjuryFree { get; set; }
        [DataMember]
        public String InjuryComments { get; set; }
        [DataMember]
        public bool IncidentFree { get; set; }
        [DataMember]
        public String IncidentComments { get; set; }
        [DataMember]
        public String BankedTime { get; set; }
        [DataMember]
        public bool Painter { get; set; }
        [DataMember]
        public bool ToolCrib { get; set; }
        [DataMember]
        public bool Warehouse { get; set; }
        [DataMember]
        public string TimeZone { get; set; }

        [DataMember]
        public String ServiceOrderNo { get; set; }
        [DataMember]
        public String ServiceOrderSegmentNo { get; set; }
        [DataMember]
        public DateTime EstimatedStartTime { get; set; }
        [DataMember]
        public DateTime EstimatedEndTime { get; set; }
        [DataMember]
        public String PromiseDate { get; set; }
        [DataMember]
        public String ServiceType { get; set; }
        [DataMember]
        public String ServiceDescription { get; set; }
        [DataMember]
        public String JobCode { get; set; }
        [DataMember]
        public String JobDescription { get; set; }
        [DataMember]
        public String UnitNo { get; set; }
        [DataMember]
        public String SerialNo { get; set; }
        [DataMember]
        public String ComponentCode { get; set; }
        [DataMember]
        public String ComponentDescription { get; set; }
        [DataMember]
        public String ModelNo { get; set; }
        [DataMember]
        public String ModelDescription { get; set; }
        [DataMember]
        public String OrderForeman { get; set; }

        [DataMember]
        public String ServiceCenter { get; set; }

        [DataMember]
        public String ServiceCenterName { get; set; }

        [DataMember]
        public String Company { get; set; }

        [DataMember]
        public bool IsStarted { get; set; }

        [DataMember]
        public int TimeStatus { get; set; }
        [DataMember]
        public int TaskID { get; set; }
        [DataMember]
        public int TimeLogID { get; set; }
        [DataMember]
        public String SONumber { get; set; }
        [DataMember]
        public String SOSNumber { get; set; }
        [DataMember]
        public String SegmentID { get; set; }
        [DataMember]
        public double EstimatedHours { get; set; }
        [DataMember]
        public String TaskCode { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public String TaskComponentCode { get; set; }
        [DataMember]
        public String TaskComponentDescription { get; set; }
        [DataMember]
        public String LaborType { get; set; }
        [DataMember]
        public String LaborRate { get; set; }
        [DataMember]
        public String RateDescription { get; set; }
        [DataMember]
        public DateTime TaskStart { get { return taskStart; } set { taskStart = value; } }
        [DataMember]
        public DateTime TaskEnd { get { return taskEnd; } set { taskEnd = value; } }
        [DataMember]
        public String TaskStartedServiceCenter { get; set; }
        [DataMember]
        public Decimal EstimatedMiles { get; set; }

        [DataMember]
        public Int32 OtherLineNO { get; set; }
        [DataMember]
        public int SegID { get; set; }

        [DataMember]
        public LaborStatus LaborRecordStatus { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field. All fields here are strings, numbers, bools,
        /// DateTimes or the enum, so the copy holds nothing that changes in place through the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Builds four lines, each ended with Environment.NewLine by AppendLine. A null member
        /// leaves only its label, for example "SO # : ".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SO # : " + this.ServiceOrderNo);
            sb.AppendLine("Seg # : " + this.ServiceOrderSegmentNo);
            sb.AppendLine("Task Description : " + this.Description);
            sb.AppendLine("Task Code : " + this.TaskCode);
            return sb.ToString();
        }
    }
}
