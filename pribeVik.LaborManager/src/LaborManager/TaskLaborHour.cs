/*
 * Holds one labor slice with its raw and rounded times and an hour type.
 */
using System;

namespace pribeVik.LaborManager
{
    public class TaskLaborHour
    {
        public DateTime Start;
        public DateTime End;
        public DateTime RoundedStart;
        public DateTime RoundedEnd;
        public String HourLaborType;
        /// <summary>
        /// Hours uses only the raw Start and End, so 90 minutes gives 1.5 even when the rounded
        /// times differ.
        /// </summary>
        public double Hours
        {
            get
            {
                return Math.Round(this.End.Subtract(this.Start).TotalMinutes / 60, 2);
            }
        }

        public TaskLaborHour(DateTime start, DateTime end, String surtype, DateTime roundstart, DateTime roundend)
        {
            Start = start;
            End = end;
            HourLaborType = surtype;
            RoundedStart = roundstart;
            RoundedEnd = roundend;
        }
    }
}
