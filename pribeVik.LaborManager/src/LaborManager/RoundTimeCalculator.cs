/*
 * Rounds clock times to quarter hours and turns start/end pairs into decimal hours according to
 * one RoundingType fixed at construction. Round adjusts single timestamps, while RoundDuration
 * measures a span and may itself round the minutes. GetLaborRecords rounds the start and end first
 * and then passes the rounded pair to RoundDuration.
 */
using System;
using pribeVik.Settings.DataContracts;
namespace pribeVik.LaborManager
{
    public class RoundTimeCalculator
    {
        /// <summary>
        /// Set once in the constructor, so an instance applies the same rounding mode to every
        /// call.
        /// </summary>
        private RoundingType selectedType;
        static string className = "RoundTimeCalculator";
        public RoundTimeCalculator(RoundingType roundtype)
        {
            selectedType = roundtype;
        }// end of constructor

        /// <summary>
        /// None and Hoursfromrecordedtime both leave the time as it is; any value not listed also
        /// falls through unchanged.
        /// </summary>
        public DateTime Round(System.DateTime datetime, RoundDateType value)
        {
            switch (selectedType)
            {
                case RoundingType.None:
                    {
                        return datetime;
                    }
                case RoundingType.Round7_8:
                    {
                        return Round7_8(datetime, value);
                    }
                case RoundingType.Round15:
                    {
                        return Round15(datetime, value);
                    }
                case RoundingType.Hoursfromrecordedtime:
                    {
                        return datetime;
                    }
                default:
                    return datetime;
            }//end of switch
        }

        /// <summary>
        /// Rounds to the nearest quarter hour, whatever the value argument says: 9:07 becomes 9:00
        /// and 9:08 becomes 9:15.
        /// </summary>
        private DateTime Round7_8(System.DateTime date, RoundDateType value)
        {
            System.DateTime d = new System.DateTime();
            try
            {
                int seconds = date.TimeOfDay.Seconds;
                //Remove seconds
                date = date.AddSeconds(seconds * -1);

                // Find the minutes
                int minutes = date.TimeOfDay.Minutes;
                // Reduces the minutes in steps of 15; for example, 52 goes to 37, then 22, then 7,
                // so 9:52 rounds down to 9:45, while 53 leaves 8 and rounds up to 10:00.
                while(minutes>15)
               //Remove any hours days in minutes to provide remainng minutes
                    minutes = minutes - 15;
                //find the remainder after division by 15 = remaining minutes
                int remainder = Convert.ToInt32(minutes % 15);

                //Check if remainder is less than 8 or not
                if (remainder < 8)
                {
                    d = date.AddMinutes(remainder * -1);
                }
                else
                {
                    //Round to nearest 15 minutes interval
                    d = date.AddMinutes(15 - remainder);
                }

            }// end of try
            catch (Exception e)
            {
                String paramdata = "date:" + date.ToString() +
                                   "value: " + value.ToString() ;

                throw;
            }//end of catch

            return d;

        }

        /// <summary>
        /// Start times round down and end times round up to the quarter hour, so 9:07 becomes 9:00
        /// as a start and 9:15 as an end.
        /// </summary>
        private DateTime Round15(System.DateTime date, RoundDateType value)
        {
            System.DateTime d = new System.DateTime();
            try
            {

                int seconds = date.TimeOfDay.Seconds;
                //Remove seconds
                date = date.AddSeconds(seconds * -1);
                // Find the minutes
                int minutes = date.TimeOfDay.Minutes;

                // Times already on a quarter hour, after whole seconds are removed, come back
                // unchanged whatever the value argument is.
                if (minutes % 15 == 0)
                {
                    d = date;
                } // end of if
                else
                {
                    if (value == (RoundDateType.StartTime))
                    {
                        d = date.AddMinutes(-Convert.ToInt32(minutes % 15));

                    }// end of if
                    else if (value == (RoundDateType.EndTime))
                    {
                        int remainingMinutes = 15 - Convert.ToInt32(minutes % 15);
                        d = date.AddMinutes(remainingMinutes);
                    }
                    else
                    {
                        // Any RoundDateType other than StartTime or EndTime has no rounding
                        // direction here, so an off-quarter time with it is rejected.
                        throw new Exception("Rounding Time Exception");
                    }
                }

            }// end of trye
            catch (Exception e)
            {

                String paramdata = "date:" + date.ToString() +
                                   "value: " + value.ToString();

                throw;
            }//end of catch

            return d;


        }
        /// <summary>
        /// Every mode except Hoursfromrecordedtime returns the plain minute difference in hours;
        /// Hoursfromrecordedtime also snaps the minutes to quarter hours.
        /// </summary>
        public double RoundDuration(DateTime startTime, DateTime endTime)
        {
            switch (selectedType)
            {
                case RoundingType.None:
                    {
                        return (roundedHoursFromStartTimeAndEndTime(startTime,endTime));
                    }
                case RoundingType.Round7_8:
                    {

                        return (roundedHoursFromStartTimeAndEndTime(startTime, endTime));
                    }
                case RoundingType.Round15:
                    {
                        return (roundedHoursFromStartTimeAndEndTime(startTime, endTime));
                    }
                case RoundingType.Hoursfromrecordedtime:
                    {
                        return (roundedFixedDuration(startTime, endTime));
                    }
                default:
                    return (roundedHoursFromStartTimeAndEndTime(startTime, endTime));
            }//end of switch
        }

        private double roundedHoursFromStartTimeAndEndTime(DateTime startTime, DateTime endTime)
        {
            DateTime startTmNew = startTime.AddSeconds(startTime.Second * -1);
            DateTime endTmNew = endTime.AddSeconds(endTime.Second * -1);
            // A slice ending at 11:59 pm gets one extra minute, so 00:00 to 23:59 gives 1440
            // minutes, which is 24.0 hours.
            if (endTmNew.ToString("hh:mm tt").ToLower() == "11:59 pm") {
                return Math.Round((endTmNew.Subtract(startTmNew).TotalMinutes + 1) / 60,2);
            }
            return Math.Round(endTmNew.Subtract(startTmNew).TotalMinutes / 60,2) ;
        }
        private double roundedFixedDuration(DateTime startTime, DateTime endTime)
        {
            DateTime startTmNew = startTime.AddSeconds(startTime.Second * -1);
            DateTime endTmNew = endTime.AddSeconds(endTime.Second * -1);
            
            double roundedTotalMinutes = 0;
            if (endTmNew.ToString("hh:mm tt").ToLower() == "11:59 pm")
            {
                roundedTotalMinutes = Math.Round(endTmNew.Subtract(startTmNew).TotalMinutes + 1);
            }
            else
            {
                roundedTotalMinutes = Math.Round(endTmNew.Subtract(startTmNew).TotalMinutes);

            }
            // Splits the whole minutes into hours and leftover minutes; for example, 130 minutes
            // gives 2 hours and 10 minutes.
            int hours = Convert.ToInt32(roundedTotalMinutes) / 60;
            int minutes = Convert.ToInt32(roundedTotalMinutes) % 60;
            // Leftover minutes snap to the nearest quarter: 1 to 7 become 0, 8 to 22 become 15,
            // and 53 or more become a full hour. So 130 minutes gives 2.25 hours and 53 minutes
            // gives 1.0.
            if (minutes > 0 && minutes < 8)
            {
                minutes = 0;
            }
            else if (minutes >= 8 && minutes < 23)
            {
                minutes = 15;

            }
            else if (minutes >= 23 && minutes < 38)
            {
                minutes = 30;

            }
            else if (minutes >= 38 && minutes < 53)
            {
                minutes = 45;

            }
            else if (minutes >= 53)
            {
                minutes = 60;

            }

            return (Convert.ToDouble(hours) + Math.Round(Convert.ToDouble(minutes / 60.0), 2));
        } 
    }// end of class
}// end of namespace
