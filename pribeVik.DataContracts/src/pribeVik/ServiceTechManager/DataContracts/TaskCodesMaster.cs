/*
 * Data contract for one task code entry linked to a segment by an integer ID, with a computed
 * display label.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract()]
    public class TaskCodesMaster
    {
        [DataMember()]
        public int SegmentID
        {
            get;
            set;
        }

        [DataMember()]
        public string TaskCode
        {
            get;
            set;
        }

        [DataMember()]
        public string TaskDescription
        {
            get;
            set;
        }
        /// <summary>
        /// Computed on read from the description and code; the empty setter ignores incoming
        /// values.
        /// </summary>
        [DataMember()]
        public string TaskDescriptionView
        {
            get
            {
                // Trims both parts, e.g. " Inspect " and "T01 " give "Inspect (T01)"; a null
                // description or code throws NullReferenceException.
                return this.TaskDescription.Trim() + " (" + this.TaskCode.Trim() + ")";
            }
            set { }
        }
    }
}
