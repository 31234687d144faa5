/*
 * Data contract for one service order segment as the service technician side sees it. The
 * estimated start and end times live in public fields that the IsRequired properties wrap. Several
 * read-only members are computed from those fields on every read: the display strings,
 * AssignedDuration and IsAssignedOrder. The constructor sets both times to the first of January
 * 1970, which those members treat as "not scheduled". The computed members have empty setters, so
 * values sent by a client for them are dropped on deserialization and worked out again from the
 * fields. PromiseDate is the one setter with logic: it normalizes any input to a short date string
 * or to empty.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract()]
    public class ServiceOrder
    {
        #region Service Order Properties
        [DataMember()]
        public string ServiceOrderNo
        {
            get;
            set;
        }

        [DataMember()]
        public string ServiceOrderSegmentNo
        {
            get;
            set;
        }

        [DataMember()]
        public string ServiceOrderDescription
        {
            get;
            set;
        }

        [DataMember()]
        public decimal WorkProgress
        {
            get;
            set;
        }
        /// <summary>
        /// IsRequired makes deserialization fail when this member is absent from the incoming data;
        /// the value is stored in the public estimatedstarttime field used by the computed members.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime EstimatedStartTime
        {
            get { return estimatedstarttime; }
            set { estimatedstarttime = value; }
        }

        /// <summary>
        /// Same required rule as the start time, backed by estimatedendtime.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime EstimatedEndTime
        {
            get { return estimatedendtime; }
            set { estimatedendtime = value; }
        }
        [DataMember()]
        public String Errormessage
        {
            get;
            set;

        }
        /// <summary>
        /// A second start/end pair with its own fields; nothing here keeps it in step with
        /// EstimatedStartTime/EstimatedEndTime.
        /// </summary>
        [DataMember()]
        public System.DateTime EstStartTime
        {
            get { return estStartTime; }
            set { estStartTime = value; }
        }
        [DataMember()]
        public System.DateTime EstEndTime
        {
            get { return estEndTime; }
            set { estEndTime = value; }
        }
        /// <summary>
        /// Read-only in effect: the getter derives text from estimatedstarttime, and the empty
        /// setter ignores any value given.
        /// </summary>
        [DataMember()]
        public String EstimatedStartTimeString
        {
            get {
                // Any time up to the end of the 1970 cutoff day counts as unset, which covers the
                // constructor's 1970 value, so a new order reads "".
                if( estimatedstarttime <= Convert.ToDateTime("1/2/1970 23:59:59"))
                {
                    return "";
                }
                else
                {
                    // Uses the parameterless ToString, so the date and time format follows the
                    // current culture.
                    return estimatedstarttime.ToString();

                }
            }
            set
            {
            }

        }

        [DataMember()]
        public String EstimatedEndTimeString
        {
            get
            {
                if (estimatedendtime <= Convert.ToDateTime("1/2/1970 23:59:59"))
                {
                    return "";
                }
                else
                {
                    return estimatedendtime.ToString();
                }
            }
            set
            {
            }

        }
        /// <summary>
        /// Stores only text: a normalized short date or "".
        /// </summary>
        [DataMember()]
        public String PromiseDate
        {
            get
            {
                return promisedate;
            }
            set
            {
                // This start value is always overwritten, because TryParse assigns its out
                // argument even when it fails.
                DateTime tempDate = Convert.ToDateTime("1/1/1970");
                DateTime.TryParse(value, out tempDate);
                // A failed parse leaves DateTime.MinValue, so null, empty and unparsable input all
                // end up here, along with real dates on or before 1970.
                if (value == "" || tempDate <= Convert.ToDateTime("1/1/1970"))
                {
                    promisedate = "";
                }
                else
                {
                    // Parses the input a second time and keeps only the date part in the current
                    // culture's short date format, dropping any time.
                    promisedate = Convert.ToDateTime(value).ToShortDateString();
                }
            }
        }
        /// <summary>
        /// Computed from the two estimated times; the empty setter drops incoming values.
        /// </summary>
        [DataMember()]
        public int AssignedDuration
        {
            get
            {
                // Whole minutes between start and end, truncated toward zero: 09:00 to 10:30 gives
                // 90, both at the 1970 default gives 0, and an end before the start gives a
                // negative number.
                return (int)EstimatedEndTime.Subtract(EstimatedStartTime).TotalMinutes;
            }
            set
            {

            }
        }

        [DataMember()]
        public string ServiceType
        {
            get;
            set;
        }

        [DataMember()]
        public string ServiceDescription
        {
            get;
            set;
        }
        [DataMember()]
        public string SegmentType
        {
            get;
            set;
        }
        [DataMember()]
        public string Status
        {
            get;
            set;
        }
        
        #region Private Variables
        public bool issegmentstarted;
        public bool issegmentcompleted;
        public bool issegmentapproved;
        public bool istravelstarted;
        /// <summary>
        /// Backing storage for EstimatedStartTime/EstimatedEndTime, read directly by the string,
        /// duration and assigned-order members.
        /// </summary>
        public System.DateTime estimatedstarttime;
        public System.DateTime estimatedendtime;
        public System.DateTime estStartTime;
        public System.DateTime estEndTime;
        /// <summary>
        /// Public travel time fields without [DataMember], so they are never serialized.
        /// </summary>
        public System.DateTime travelestimatedstarttime;
        public System.DateTime travelestimatedendtime;
        private bool isassignedorder;

        #endregion Private Variables
        #endregion Service Order Properties
        
        // new props for segment view
        [DataMember()]
        public string JobCode { get; set; }
        [DataMember()]
        public string JobDescription { get; set; }
        [DataMember()]
        public string UnitNo { get; set; }
        [DataMember()]
        public string SerialNo { get; set; }
        [DataMember()]
        public string ComponentCode { get; set; }
        [DataMember()]
        public string ComponentDescription { get; set; }
        [DataMember()]
        public string ModelNo { get; set; }
        [DataMember()]
        public string ModelDescription { get; set; }
        [DataMember()]
        public string Customer { get; set; }
        [DataMember()]
        public string CustomerContact { get; set; }
        [DataMember()]
        public string ContactName { get; set; }
        [DataMember()]
        public string Priorty { get; set; }
        [DataMember()]
        public string CustUnit { get; set; }
        [DataMember()]
        public string JobWar { get; set; }
        [DataMember()]
        public string WarBP { get; set; }
        [DataMember()]
        public string WarCode { get; set; }
        [DataMember()]
        public string OrderForeman { get; set; }
        [DataMember()]
        public string ServiceCenter { get; set; }

        [DataMember()]
        public string ServiceCenterName { get; set; }
        [DataMember()]
        public Nullable<OrderStatus> ServiceOrderStatus
        {
            get;
            set;
        }
        [DataMember()]
        public bool IsPending
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsSegmentStarted
        {
            get
            {
                return issegmentstarted;
            }
            set
            {
                issegmentstarted = value;
            }
        }

        [DataMember()]
        public bool IsSegmentApproved
        {
            get
            {
                return issegmentapproved;
            }
            set
            {
                issegmentapproved = value;
            }
        }


        [DataMember()]
        public bool IsSegmentCompleted
        {
            get
            {
                return issegmentcompleted;
            }
            set
            {
                issegmentcompleted = value;
            }
        }

        [DataMember()]
        public bool IsTravelStarted
        {
            get
            {
                return istravelstarted;
            }
            set
            {
                istravelstarted = value;
            }
        }

        /// <summary>
        /// Derived only from the two estimated times; the empty setter ignores incoming values.
        /// </summary>
        [DataMember()]
        public bool IsAssignedOrder
        {
            get
            {
                // False only when both times sit at or near the 1970 default; the end-time cutoff
                // is one day earlier than the start-time cutoff, and if either time is later the
                // order counts as assigned.
                if (estimatedstarttime <= Convert.ToDateTime("1/2/1970 23:59:59")
                     && estimatedendtime <= Convert.ToDateTime("1/1/1970 23:59:59"))
                {
                    return false;
                }
                else
                    return true;
            }
            set
            {
            }
        }

        [DataMember()]
        public string TaskStartedServiceCenter
        {
            get;
            set;
        }
        [DataMember()]
        public string Company { get; set; }
        [DataMember()]
        public string CompanyName { get; set; }
        [DataMember()]
        public bool OverTime
        {
            get;
            set;
        }
        [DataMember()]
        public int NoOfFilesAttached
        {
            get;
            set;
        }
        [DataMember()]
        public string CustomerCode { get; set; }
        [DataMember()]
        public string CustomerCurrency
        {
            get;
            set;
        }
        [DataMember()]
        public int TotalRecords
        {
            get;
            set;
        }

        [DataMember()]
        public int TaskCount
        {
            get;
            set;
        }
        [DataMember()]
        public int PartCount
        {
            get;
            set;
        }
        [DataMember()]
        public int OthersCount
        {
            get;
            set;
        }
        [DataMember()]
        public EmployeeAction Action
        {
            get;
            set;
        }
        [DataMember()]
        public int LineNo
        {
            get;
            set;
        }

        [DataMember()]
        public Address WorksiteAddress
        {
            get;
            set;
        }

        [DataMember()]
        public string DisplayWorksiteAddress
        {
            get;
            set;
        }
        [DataMember()]
        public decimal EstimatedMiles
        {
            get;
            set;
        }

        [DataMember()]
        public string CheckList
        {
            get;
            set;
        }
        [DataMember()]
        public string ManufacturerCode
        {
            get;
            set;
        }
        [DataMember()]
        public string Manufacturer
        {
            get;
            set;
        }
        [DataMember()]
        public string JobGroup
        {
            get;
            set;
        }
        [DataMember()]
        public int JobCodeUniqueID
        {
            get;
            set;
        }

        [DataMember()]
        public OrderCreationAction OrderCreationAction
        {
            get;
            set;
        }

        [DataMember()]
        public string SegmentStatus
        {
            get;
            set;
        }
        [DataMember()]
        public string AssignSegmentFromErp
        {
            get;
            set;
        }

        [DataMember()]
        public string AllSoSegmentNo
        {
            get;
            set;
        }
        [DataMember()]
        public bool IsRedAlarmCode
        {
            get;
            set;
        }
        [DataMember()]
        public bool IsYellowAlarmCode
        {
            get;
            set;
        }
        [DataMember()]
        public bool IsGreenAlarmCode
        {
            get;
            set;
        }
        [DataMember()]
        public bool IsGreyAlarmCode
        {
            get;
            set;
        }
        [DataMember()]
        public int AlarmCount
        {
            get;
            set;
        }
        [DataMember()]
        public bool AllowUnitsMulConfigurations
        {
            get;
            set;
        }
        [DataMember()]
        public string InterfaceID
        {
            get;
            set;
        }
        [DataMember()]
        public string PaymentTermsCode
        {
            get;
            set;
        }
        [DataMember()]
        public string PaymentTermsDesc
        {
            get;
            set;
        }
        [DataMember()]
        public string CustomerMachineNo
        {
            get;
            set;
        }
        [DataMember()]
        public string WarrantyCode
        {
            get;
            set;
        }
        [DataMember()]
        public string WarrantyDesc
        {
            get;
            set;
        }
        [DataMember()]
        public string OEMCode
        {
            get;
            set;
        }
        [DataMember()]
        public string OEMDesc
        {
            get;
            set;
        }
        [DataMember()]
        public string ChargeableDept
        {
            get;
            set;
        }
        [DataMember()]
        public string ChargeableDeptCode
        {
            get;
            set;
        }
        [DataMember()]
        public bool IsInternalBP
        {
            get;
            set;
        }

        #region Public Functions

        /// <summary>
        /// Sets the listed string properties to "" so they serialize as empty text rather than
        /// null; other strings stay null.
        /// </summary>
        public ServiceOrder()
        {
            ServiceType = "";
            ServiceDescription = "";
            JobCode = "";
            JobDescription = "";
            UnitNo = "";
            SerialNo = "";
            ComponentCode = "";
            ComponentDescription = "";
            ModelNo = "";
            ModelDescription = "";
            OrderForeman = "";
            // Puts both times at the 1970 value that the computed members read as unscheduled, so
            // a new order has empty time strings, zero duration and IsAssignedOrder false.
            estimatedstarttime = Convert.ToDateTime("1/1/1970");
            estimatedendtime = Convert.ToDateTime("1/1/1970");
        }

        #endregion Public Functions

        /// <summary>
        /// Backing field for PromiseDate; it starts as "" because the setter never runs for a new
        /// object.
        /// </summary>
        public string promisedate = "";
        [DataMember()]
        public string EEMSPAPIKey { get; set; }        
        [DataMember()]
        public string TotalActHours { get; set; }
        [DataMember()]
        public string CustomerPO { get; set; }
    }
}
