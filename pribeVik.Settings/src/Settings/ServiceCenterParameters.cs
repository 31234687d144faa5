/*
 * Holds a service center's name and start and end times, which only this assembly can set.
 */
using System;


namespace pribeVik.Settings
{
    public class ServiceCenterParameters
    {

        public string ServiceCenterName { get; internal set; }

        public DateTime StartTime { get; internal set; }

        public DateTime EndTime { get; internal set; }

        /// <summary>
        /// These six fields stay public and writable from any code, unlike the properties above.
        /// </summary>
        public string lunchServiceOrderNo;
        public string lunchServiceOrderSegmentNo;
        public string LunchTaskCode;
        public string IdleServiceOrderNo;
        public string IdleServiceOrderSegmentNo;
        public string IdleTaskCode;


    }
}
