using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    /// <summary>
    /// This is the main datacontract that would save/load the values from the Shift DB.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Shift
    {
        /// <summary>
        /// These fields are not linked to the ShiftID property, and the private constructor leaves
        /// ServiceCentername null.
        /// </summary>
        protected int shiftID = -1;
        private DateTime shiftStart;
        private DateTime shiftEnd;
        /// <summary>
        /// Starts as an empty list; the EmployeeBreaks setter replaces it with the list it is given.
        /// </summary>
        private List<pribeVik.OrganisationManager.DataContracts.Break> employeeBreaks = new List<pribeVik.OrganisationManager.DataContracts.Break>();

        private Shift() { }

        /// <summary>
        /// Overloaded constructor for Shift
        /// </summary>
        /// <param name="applicationServiceCenter">The ServiceCenter for the application</param>
        public Shift(string applicationServiceCenter)
        {
            this.ServiceCentername = applicationServiceCenter;
        }

        #region public properties

        [DataMember]
        public int ShiftID { get; set; }

        [DataMember]
        public string ShiftName { get; set; }

        [DataMember]
        public DateTime ShiftStart
        {
            get
            {
                return shiftStart;
            }
            set
            {
                // Rebuilt from date, hour and minute, so seconds and milliseconds are dropped;
                // 08:30:45 is stored as 08:30. The text is parsed with the current culture.
                shiftStart = Convert.ToDateTime(value.ToShortDateString() + " " + value.Hour.ToString() + ":" + value.Minute.ToString());
            }
        }

        [DataMember]
        public DateTime ShiftEnd
        {
            get
            {
                return shiftEnd;
            }
            set
            {
                // Truncated to the minute in the same way as ShiftStart.
                shiftEnd = Convert.ToDateTime(value.ToShortDateString() + " " + value.Hour.ToString() + ":" + value.Minute.ToString());
            }
        }


        [DataMember]
        public string ServiceCentername { get; set; }

        /// <summary>
        /// Derived from ShiftStart; the empty setter keeps it read-only in effect while still
        /// taking part in serialization.
        /// </summary>
        [DataMember]
        public TimeSpan ShiftStartTime
        {
            get
            {
                return shiftStart.TimeOfDay;
            }
            set { }
        }

        [DataMember]
        public TimeSpan ShiftEndTime
        {
            get
            {
                return shiftEnd.TimeOfDay;
            }
            set { }
        }


        /// <summary>
        /// Formatted with the current culture's short time pattern, so the text varies with the
        /// server's culture.
        /// </summary>
        [DataMember]
        public string ShiftStartTimeString { get { return this.ShiftStart.ToShortTimeString(); } set { } }

        [DataMember]
        public string ShiftEndTimeString { get { return this.ShiftEnd.ToShortTimeString(); } set { } }

        /// <summary>
        /// Deserialization can set this property, and the setter keeps the list it gets.
        /// </summary>
        [DataMember]
        public List<pribeVik.OrganisationManager.DataContracts.Break> EmployeeBreaks
        {
            get
            {
                return this.employeeBreaks;
            }
            set
            {
                this.employeeBreaks = value;
            }
        }

        #endregion
    }
}
