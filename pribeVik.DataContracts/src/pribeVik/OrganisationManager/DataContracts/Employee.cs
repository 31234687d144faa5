/*
 * Holds one employee's record as a WCF data contract. Most members are plain auto-properties. A
 * few are worked out on read from other members: the shift number from CurrentShift, the imported
 * flag from EmployeeID, the clock-in state from ClockInTime, and the role text from the two role
 * flags. Those derived properties keep empty setters, so a value that arrives through
 * deserialization is dropped and recomputed on the next read. The name and service-center getters
 * trim the text they store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    /// <summary>
    /// This is the main datacontract that would save/load the values from the Employee DB.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Employee
    {
        /// <summary>
        /// These start as empty strings so the trimming getters of EmployeeName and ServiceCenter
        /// work on a new instance before anything is set.
        /// </summary>
        private string employeename = "";
        private string servicecenter = "";
        private string employeeforeman = "";

        #region public properties

        [DataMember]
        public int EmployeeID { get; set; }
        [DataMember]
        public string EmployeeNo { get; set; }
        [DataMember]
        public string EmployeeShift { get; set; }
        [DataMember]
        public string EmployeeForeman
        {
            get
            {
                return employeeforeman;
            }
            set
            {
                employeeforeman = value;
            }
        }


        [DataMember]
        public string EmployeeForemanName { get; set; }

        [DataMember]
        public int EmployeeShiftID
        {
            // Takes CurrentShift.ShiftName, trims and lowercases it, keeps the text from index 6
            // on, trims that and parses it as an integer. For example, "Shift 3" becomes "shift
            // 3", then "3", then 3. With no CurrentShift the getter reports 1.
            get
            {
                if (CurrentShift == null)
                    return 1;
                else
                    return Convert.ToInt32(CurrentShift.ShiftName.Trim().ToLower().Substring(6).Trim());
            }
            // The empty setter keeps the property writable for the DataContractSerializer, which
            // needs a set accessor on data members, but it ignores any incoming value. The other
            // derived properties here use the same pattern.
            set { }
        }
        [DataMember]
        public string EmployeeName
        {
            get
            {
                return employeename.Trim();
            }
            set
            {
                employeename = value;
            }
        }

        [DataMember]
        public string ServiceCenter
        {
            get
            {
                return servicecenter.Trim();
            }
            set
            {
                servicecenter = value;
            }
        }

        [DataMember]
        public string ServiceCenterName { get; set; }

        [DataMember]
        public string SelectedTheme { get; set; }
        [DataMember]
        public Shift CurrentShift { get; set; }
        [DataMember]
        public bool IsForeMan { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string ADUser { get; set; }
        [DataMember]
        public string ADCheck { get; set; }

        [DataMember]
        public bool IsImported 
        { 
            get 
            {
                // Any nonzero EmployeeID counts as imported, negatives included. A new instance,
                // whose EmployeeID is the default 0, reports false.
                if (this.EmployeeID != 0)
                    return true;
                else
                    return false;
            } 
            set { } 
        }
        [DataMember]
        public bool IsAdministrator { get; set; }

        [DataMember]
        public bool IsClockedIn
        {
            get
            {
                // Any ClockInTime at or before a fixed cutoff, parsed from a string with the
                // current culture on each read, counts as not clocked in. The initial value of
                // clockintime falls before the cutoff, so a new Employee reads false until
                // ClockInTime is set later.
                if (ClockInTime <= Convert.ToDateTime("1/2/1970 23:59:59"))
                    return false;
                else
                    return true;
            }
            set
            { }
        }
        /// <summary>
        /// Public backing field for ClockInTime. It is not a DataMember itself, so the data
        /// contract carries this value only through the property.
        /// </summary>
        public DateTime clockintime = Convert.ToDateTime("1/1/1900");
        [DataMember]
        public DateTime ClockInTime { get {
                return clockintime;
            }
            set
            {
                clockintime = value;
            } 
        }


        [DataMember]
        public DateTime CreatedDate { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }

        //to save image of user.
        [DataMember]
        public byte[] EmployeeImage { get; set; }

        [DataMember]
        public string EmployeeTimeZone { get; set; }

        [DataMember]
        public string ExtendServiceCenter { get; set; }

        [DataMember]
        public string ExtendServiceCenterName { get; set; }
        [DataMember]
        public string ClockInServiceCenter { get; set; }

        [DataMember]
        public bool ExtendStatus { get; set; }

        [DataMember]
        public string ClockInCompany { get; set; }
        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until a caller or deserialization sets it.
        /// </summary>
        [DataMember]
        public List<CompanyServiceCenterPair> MappedCompaniesServiceCenters { get; set; }

        [DataMember]
        public string EmployeeNameWithNo
        {
            get 
            { 
                // EmployeeName is already trimmed here. For example, EmployeeNo "E7" with a stored
                // name "  Tech " gives "E7 - Tech", and a null EmployeeNo adds nothing before the
                // dash.
                return EmployeeNo + " - " + EmployeeName; 
            }
            set 
            { }
        }

        [DataMember]
        public string Role
        {
            get
            {
                // The administrator flag is checked first, so an employee flagged as both
                // administrator and foreman reports the administrator text. With neither flag set,
                // the role is Technician.
                if (IsAdministrator)
                {
                    return "Admnistrator";
                }

                else if (IsForeMan)
                {
                    return "Foreman";
                }
                else
                {
                    return "Technician";
                }
            }
            set { }
        }

        [DataMember]
        public int CultureID { get; set; }
        [DataMember]
        public string ERPDataLang { get; set; }

        [DataMember]
        public bool AutoMealBreakEnabled { get; set; }
        [DataMember]
        public DateTime AutoMealBreakStartTime { get; set; }
        [DataMember]
        public DateTime AutoMealBreakEndTime { get; set; }

        [DataMember]
        public string IxberiaDistributerid { get; set; }
        [DataMember]
        public string IxberiaUserId { get; set; }

        [DataMember]
        public string AccessMode { get; set; }

        /// <summary>
        /// Helps to get time Zone off set from front end - timedifference in minutes between client timezone and server
        /// </summary>
        [DataMember]
        public int TimeZoneOffset { get; set; }

        [DataMember]
        public bool MobileView { get; set; }

        [DataMember]
        public string RoleName { get; set; }

        /// <summary>
        /// if n/a means availbility was not checked for this
        /// </summary>
        [DataMember]
        public string eXtendServiceCenterNotMapped { get; set; }
        [DataMember]
        public string ForemanStatus { get; set; }

        [DataContract]
        [Flags]
        public enum licenseType
        {
            [EnumMember]
            Inactive = 0,
            [EnumMember]
            Web = 1,
            [EnumMember]
            Mobile = 2,
            /// <summary>
            /// Both equals Web and Mobile combined (1 | 2 = 3). The members after it carry plain
            /// sequential numbers.
            /// </summary>
            [EnumMember]
            Both = 3,
            [EnumMember]
            Standard = 4,
            [EnumMember]
            Lite = 5,
            [EnumMember]
            LimitedOutage = 6,
            [EnumMember]
            Unknown = 7,
            [EnumMember]
            Ably = 8
        }
        [DataMember]
        public bool IsNonService { get; set; }
        [DataMember]
        public bool EnableIDM { get; set; }

        [DataMember]
        public string PremiumCode1 { get; set; }
        [DataMember]
        public string PremiumCode2 { get; set; }
        [DataMember]
        public string PremiumCode3 { get; set; }
        [DataMember]
        public string PremiumCode4 { get; set; }
        [DataMember]
        public string PremiumCode5 { get; set; }

        [DataMember]
        public string TraceModule { get; set; }

        /// <summary>
        /// A new instance starts with the default value 0, which is Inactive.
        /// </summary>
        [DataMember]
        public licenseType LicenseType { get; set; }
        [DataMember]
        public bool LicenseActiveStatus { get; set; }
        [DataMember]
        public string ForemanEmail { get; set; }

        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string AzureADUser { get; set; }

        [DataMember]
        public int TotalRecords { get; set; }

            #endregion

        }
}
