/*
 * Carries one technician's current status: employee and service center, clock-in time, work order
 * numbers, task start, task details, foreman and a total record count. ClockInString and
 * TaskStartString are computed from the DateTime members. Any value written to them is thrown
 * away, so on the receiving side they keep showing what the getter computed.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [DataContract]
    public class TechnicianStatus
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string EmployeeName { get; set; }

        [DataMember]
        public string ServiceCenter { get; set; }

        [DataMember]
        public DateTime ClockIn { get; set; }

        [DataMember]
        public string ClockInString
        {
            get
            {
                // Any time on or before the cutoff counts as unset and gives an empty string. For
                // example, default(DateTime), which is 1 January 0001, gives "". The literal
                // "1/2/1970" is parsed with the current culture, so the cutoff date follows the
                // day and month order of that culture.
                if (ClockIn <= Convert.ToDateTime("1/2/1970"))
                {
                    return string.Empty;
                }
                // Formats with the current culture's default date and time pattern.
                return this.ClockIn.ToString();
            }
            // The setter is empty so that deserialization can assign the member without changing
            // ClockIn.
            set { }
        }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string SONumber { get; set; }

        [DataMember]
        public string SOSNumber { get; set; }

        [DataMember]
        public DateTime TaskStart { get; set; }

        [DataMember]
        public string TaskStartString
        {
            get
            {
                // Uses the same cutoff rule as ClockInString: a default or pre-1970 TaskStart
                // gives an empty string.
                if (TaskStart <= Convert.ToDateTime("1/2/1970"))
                {
                    return string.Empty;
                }
                return this.TaskStart.ToString();
            }
            // Any assigned value is thrown away; the string always comes from TaskStart.
            set { }
        }

        [DataMember]
        public string TaskCode { get; set; }

        [DataMember]
        public string TaskDecription { get; set; }

        [DataMember]
        public string Foreman { get; set; }

        [DataMember]
        public string ForemanName { get; set; }

        [DataMember]
        public string ExtendForemanStatus { get; set; }

        [DataMember]
        public string LocalForemanStatus { get; set; }

        /// <summary>
        /// Repeated on every row, so readers take the total from any row.
        /// </summary>
        [DataMember]
        public int TotalRecords { get; set; }
    }
}
