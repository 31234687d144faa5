/*
 * Data contract for one task on a service order segment: identifiers, labour details, start and
 * end times, flags and travel information. TaskStart is the key value. Any time up to the day
 * after the first of January 1900 counts as unset, which decides IsStarted, the time strings and,
 * through IsStarted, TaskStatus. Several members are computed on read and have empty setters:
 * TaskID, the time strings, IsStarted and TaskStatus. Incoming values for these are dropped, so on
 * the receiving side TaskID must be set through the public taskid field. ToString gives a short
 * multi-line summary for display or logging.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Only members marked [DataMember] are serialized; the public taskid field is not marked, so
    /// its value travels only through TaskID's getter.
    /// </summary>
    [DataContract()]
    public class Task
    {
        #region Private Variables       

        private string segmentid;

        #endregion Private Variables
        [DataMember()]
        public int TaskID
        {
            get
            {
                return taskid;
            }
            // Deliberately ignores the value, so a deserialized Task keeps taskid at 0 unless code
            // assigns the field directly.
            set
            {
            }
        }


        [DataMember()]
        public int TimeLogID
        {
            get;
            set;
        }
        [DataMember()]
        public string SONumber
        {
            get;
            set;
        }
        [DataMember()]
        public string SOSNumber
        {
            get;
            set;
        }
        [DataMember()]
        public string SegmentID
        {
             // Trims on every read; an unassigned segmentid reads as null, including when the
             // object is serialized.
             get
            {
                   return segmentid == null ? null : segmentid.Trim();
            }
            set
            {
                segmentid = value;
            }
        }
        [DataMember()]
        public double EstimatedHours
        {
            get;
            set;
        }
        [DataMember()]
        public double ActualHours { get; set; }
        [DataMember()]
        public string TaskCode
        {
            get;
            set;
        }
        [DataMember()]
        public string Description
        {
            get;
            set;
        }
        [DataMember()]
        public string LaborType
        {
            get;
            set;
        }
        [DataMember()]
        public string LaborRate
        {
            get;
            set;
        }
        [DataMember()]
        public string RateDescription
        {
            get;
            set;
        }
        [DataMember()]
        public string TaskComponentCode
        {
            get;
            set;
        }
        [DataMember()]
        public string TaskComponentDescription
        {
            get;
            set;
        }
        [DataMember()]
        public string TaskShift
        {
            get;
            set;
        }
        [DataMember()]
        public string TaskStartedServiceCenter
        {
            get;
            set;
        }
        [DataMember()]
        public DateTime TaskStart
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
        public int OtherLineNO
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime TaskEnd
        {
            get;
            set;
        }
        /// <summary>
        /// Time-only view of TaskStart; the empty setter drops incoming values.
        /// </summary>
        [DataMember()]
        public String TaskStartString
        {
            get
            {    
                // Both the parameterless constructor's DateTime.MinValue and the other
                // constructor's 1900 value fall at or below this cutoff, so an unstarted task
                // reads "".
                if(TaskStart <= Convert.ToDateTime("1/2/1900 23:59:59"))
                {
                    return "";
                }
                else
                {
                    // Shows only the time of day in the current culture's format; the date part is
                    // dropped.
                    return TaskStart.ToShortTimeString();
                }
            }
            set
            {
            }

        }

        [DataMember()]
        public String TaskEndString
        {
            get
            {
                if (TaskEnd <= Convert.ToDateTime("1/2/1900 23:59:59"))
                {
                    return "";
                }
                else
                {
                    return TaskEnd.ToShortTimeString();
                }
            }
            set
            {
            }

        }
        [DataMember()]
        public double TimeSpent
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsEdited { get; set;}

        [DataMember()]
        public string EditedReason
        {
            get;
            set;
        }

        /// <summary>
        /// Computed from TaskStart alone; the setter drops incoming values.
        /// </summary>
        [DataMember()]
        public bool IsStarted
        {
            get
            {
                // Uses the same 1900 cutoff as TaskStartString, so a task that shows a start time
                // reads as started.
                if (TaskStart >= Convert.ToDateTime("1/2/1900 23:59:59"))    
                    return true;
                else
                    return false;
            }
            set
            {
            }
        }

        [DataMember()]
        public bool IsCompleted
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsApproved
        {
            get;
            set;
        }


        /// <summary>
        /// Computed on read from IsCompleted, IsApproved and IsStarted; the empty setter drops
        /// incoming values.
        /// </summary>
        [DataMember()]
        public string TaskStatus
        {
            get
            {
                // Checked first, so a completed but unapproved task reads "COMPLETED" even if
                // started; a completed and approved task with a start time falls through to "WIP",
                // and one without a start time reads a single space.
                if (IsCompleted && !IsApproved)
                    return "COMPLETED";
                else if (IsStarted)
                    return "WIP";
                else return " ";
            }
            set
            {
            }
        }

        [DataMember()]
        public DateTime EstimatedStartTime
        {
            get;
            set;
        }
        
        [DataMember()]
        public DateTime EstimatedEndTime
        {
            get;
            set;
        }

        [DataMember()]
        public float CompletionPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Backing store for TaskID; the only way to give a task an ID.
        /// </summary>
        public int taskid;

        /// <summary>
        /// Leaves TaskStart and TaskEnd at DateTime.MinValue and all strings null.
        /// </summary>
        public Task()
        {
        }

        /// <summary>
        /// Creates a new instance of the Task class for the service center.
        /// </summary>
        public Task(string applicationServiceCenter)
            : this()
        {
            // Puts both times at the 1900 value, below the cutoff, so the task reads as not
            // started with empty time strings.
            TaskStart = Convert.ToDateTime("1/1/1900");
            TaskEnd = Convert.ToDateTime("1/1/1900");
            EstimatedHours = 0;
            TaskComponentCode = string.Empty;
            TaskComponentDescription = string.Empty;            
            LaborType = string.Empty;
            LaborRate = string.Empty;
            RateDescription = string.Empty;           

        }


        #region Public Methods


        /// <summary>
        /// Overrides the ToString() method for the Task instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds four lines, each ending in a newline; null values appear as empty text after
            // their labels.
            StringBuilder taskSummary = new StringBuilder();
            taskSummary.AppendLine("SO # : " + this.SONumber);
            taskSummary.AppendLine("Seg # : " + this.SOSNumber);
            taskSummary.AppendLine("Task Description : " + this.Description);
            taskSummary.AppendLine("Task Code : " + this.TaskCode);
            return taskSummary.ToString();
        }

        #endregion Public Methods

        [DataMember()]
        public Travelinfo travelinfo { get; set; }

        [DataMember()]
        public Boolean isSignoffReportTask { get; set; }


    }
}
