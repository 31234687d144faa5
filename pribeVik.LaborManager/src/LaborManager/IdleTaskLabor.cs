/*
 * Holds one idle period for labor: its start and end times plus a service center and an HLT value,
 * all set by the constructor into public fields.
 */
using pribeVik.LaborManager.DataContracts;
using System;

namespace pribeVik.LaborManager
{
    public class IdleTaskLabor
    {
        public DateTime Start;

        public DateTime End;

        public string ServiceCenter;
        public string HLT;

        public IdleTaskLabor(DateTime start, DateTime end, string ServiceCenter, string HLT)
        {
            Start = start;
            End = end;
            this.ServiceCenter = ServiceCenter;
            this.HLT = HLT;
        }

    }
}
