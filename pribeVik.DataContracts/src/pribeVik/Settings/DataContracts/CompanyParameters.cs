/*
 * Defines settings carriers: per-request client context, localized resource entries, company-wide
 * parameters and per-service-center parameters. CompanyParameters mixes public fields that have
 * initializers with auto-properties. Its list and dictionary members start as empty collections,
 * so a fresh instance can be filled without null checks. ServiceCenterParameters nests an Address
 * from the ServiceTechManager data contracts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using pribeVik.ServiceTechManager.DataContracts;

namespace pribeVik.Settings.DataContracts
{
    [DataContract]
    public class CommonDataContract
    {
        [DataMember]
        public string CompanyName { get; set; }
        [DataMember]
        public string ApplicationServiceCenter { get; set; }
        [DataMember]
        public string ComputerName { get; set; }
        [DataMember]
        public System.DateTime ClientLocalStartTime { get; set; }
        [DataMember]
        public System.DateTime ClientLocalEndTime { get; set; }
        [DataMember]
        public int DiffInTime { get; set; }

        /// <summary>
        /// The acting employee is carried both as a number string and as an int ID, and nothing
        /// here keeps the two in step.
        /// </summary>
        [DataMember]
        public string CurrentEmployeeNumber { get; set; }
        [DataMember]
        public int CurrentEmployeeID { get; set; }
    }

    /// <summary>
    /// Holds one localized resource entry: a value stored under a resource type, a culture ID and a
    /// key.
    /// </summary>
    [DataContract]
    public class CustomeCultureInfo
    {
        [DataMember]
        public string ResourceType { get; set; }
        [DataMember]
        public string CultureID { get; set; }
        [DataMember]
        public string ResourceKey { get; set; }
        [DataMember]
        public string ResourceValue { get; set; }
    }

    public class CompanyParameters
    {
        #region Previous Parameters
        /// <summary>
        /// These fields start as null, false, 0 or RoundingType.None, so an instance that was never
        /// loaded reports every option off and every code absent.
        /// </summary>
        public string GeneralTaskCode = null;
        public string ClockInOutServiceOrderNo = null;
        public string ClockInOutServiceOrderSegmentNo = null;
        public string ClockInOutTaskCode = null;
        public bool MandatoryBreaks = false;
        public bool SendForApproval = false;
        public string CanActivateSegment = null;
        public bool AllowClockEdit = false;
        public bool AllowLunchEdit = false;
        public RoundingType SelectedRounding = RoundingType.None;
        public string NormalHLT = null;
        public string OverTimeHLT = null;
        public string PremiumHLT = null;
        public string OverTimePremiumHLT = null;
        public string SundayHLT = null;
        public string LaborCalculationType = null;
        public double LaborCalculationHour = 0;
        public bool AllowStartOtherServiceCenterOrder = false;
        public string MealIdleServiceCenter = null;
        /// <summary>
        /// This is a separate field from CommonDataContract.CompanyName, and the two are not
        /// linked.
        /// </summary>
        public string CompanyName = null;
        #endregion
        /// <summary>
        /// It decides whether to round the timing of operator before sending the information to approval
        /// or to send the actual time 
        /// </summary>
        [DataMember]
        public bool RoundedTimesApproval = false;
        /// <summary>
        /// Starts as an empty list rather than null, as EditedReasonCode does.
        /// </summary>
        [DataMember]
        public List<string> HLT = new List<string>();
        /// <summary>
        /// These auto-properties have no initializers, so they default to 0 or null.
        /// </summary>
        public int Culture { get; set; }
        public string ClientName { get; set; }
        public string EmployeeShiftType { get; set; }
        public int EmployeeShiftHrs { get; set; }
        public int SessionTimeOut { get; set; }
        public int TextSize { get; set; }
        public string ByTechnician { get; set; }
        [DataMember]
        public List<string> EditedReasonCode = new List<string>();
        [DataMember]
        public bool AllowSOCreation = false;
        [DataMember]
        public string SO_Model;
        [DataMember]
        public string SO_Manufacturer;
        [DataMember]
        public string SO_JobCode;
        /// <summary>
        /// The SO_ settings sit with AllowSOCreation; unset SO_ strings stay null, while the job
        /// code ID starts at 0.
        /// </summary>
        [DataMember]
        public int SO_JobCodeUniqueID = 0;
        [DataMember]
        public string SO_ActivityGroup;
        [DataMember]
        public string SO_ServiceType;
        [DataMember]
        public bool SO_AutoReleaseON = false;
        
        [DataMember]
        public bool eSchedulerAssignment = false;

        /// <summary>
        /// The folder paths are stored as given, with no checks in this class.
        /// </summary>
        [DataMember]
        public string ImageFolderPath { get; set; }
        [DataMember]
        public string VideoFolderPath { get; set; }
        [DataMember]
        public string OtherFolderPath { get; set; }
        [DataMember]
        public string SignOffFolderPath { get; set; }
        [DataMember]
        public string OriginalFolderPath { get; set; }
        [DataMember]
        public string TravelFolderPath { get; set; }
        [DataMember]
        public string WorkDays { get; set; }

        [DataMember]
        public bool IsSRTImplemented { get; set; }
        [DataMember]
        public string DefaultPassword;
        [DataMember]
        public bool ReasonCodeMandatory;

        /// <summary>
        /// Starts empty and uses the default ordinal, case-sensitive string comparer, so "A" and
        /// "a" are separate keys. Add throws on a duplicate key, while the indexer overwrites the
        /// existing value.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> PremiumCodes = new Dictionary<string, string>();
               
        [DataMember]
        public string DefaultMainScreen;
        [DataMember]
        public string Ixberia;
    }
    
    /// <summary>
    /// Describes one service center's working window and three activities, lunch, idle and
    /// clock-in, each given by a service order number, a segment number and a task code.
    /// </summary>
    [DataContract]
    public class ServiceCenterParameters
    {
        [DataMember]
        public string ServiceCenterName { get; set; }
        [DataMember]
        public System.DateTime StartTime { get; set; }
        [DataMember]
        public System.DateTime EndTime { get; set; }
        /// <summary>
        /// A DataMember name defaults to the member name, so the serialized names keep this
        /// lowercase "lunch" spelling.
        /// </summary>
        [DataMember]
        public string lunchServiceOrderNo { get; set; }
        [DataMember]
        public string lunchServiceOrderSegmentNo { get; set; }
        [DataMember]
        public string LunchTaskCode { get; set; }
        [DataMember]
        public string IdleServiceOrderNo { get; set; }
        [DataMember]
        public string IdleServiceOrderSegmentNo { get; set; }
        [DataMember]
        public string IdleTaskCode { get; set; }
        [DataMember]
        public string ClockinServiceOrderNo { get; set; }
        [DataMember]
        public string ClockinSegmentNo { get; set; }
        [DataMember]
        public string ClockinTaskCode { get; set; }
        /// <summary>
        /// The Address object is serialized as a nested member and stays null until it is assigned.
        /// </summary>
        [DataMember]
        public ServiceTechManager.DataContracts.Address ServiceCenterAddress { get; set; }
    }
}
