/*
 * Pairs a file name with its original date and an adjustable copy, which UpdateNewOriginalDateTime
 * recomputes from the original by a signed offset and the Formatted properties render as text. A
 * date on 1 Jan 1800 counts as undefined: it is never shifted and displays as an empty string.
 */
namespace NorveMex
{
    using System;

    internal class FileData
    {
        public string Name;
        public DateTime OldOriginalDateTime;
        public DateTime NewOriginalDateTime;

        public string FormattedOldOriginalDateTime { get { return DateTimeToDisplay(OldOriginalDateTime); } }
        public string FormattedNewOriginalDateTime { get { return DateTimeToDisplay(NewOriginalDateTime); } }
    
        /// <summary>
        /// Both dates start equal, so the new date shows no change until an offset is applied.
        /// </summary>
        public FileData(string fileName, DateTime OriginalDate)
        {
            Name = fileName;
            OldOriginalDateTime = OriginalDate;
            NewOriginalDateTime = OriginalDate;
        }

        public void UpdateNewOriginalDateTime(int years, int months, int days, int hours, int minutes, int seconds)
        {
            // An undefined original leaves the new date as it was, so no offset is applied to the
            // placeholder.
            if (IsDateTimeUndefined(OldOriginalDateTime)) return;

            // Each shift restarts from the old date, so repeated calls never accumulate. Order
            // matters: months before days means 31 Jan plus 1 month plus 1 day gives 1 Mar 2024,
            // since AddMonths clamps to month end (29 Feb) first.
            NewOriginalDateTime = OldOriginalDateTime;
            NewOriginalDateTime = NewOriginalDateTime.AddYears(years);
            NewOriginalDateTime = NewOriginalDateTime.AddMonths(months);
            NewOriginalDateTime = NewOriginalDateTime.AddDays(days);
            NewOriginalDateTime = NewOriginalDateTime.AddHours(hours);
            NewOriginalDateTime = NewOriginalDateTime.AddMinutes(minutes);
            NewOriginalDateTime = NewOriginalDateTime.AddSeconds(seconds);
        }

        private string DateTimeToDisplay(DateTime dt)
        {
            if (IsDateTimeUndefined(dt)) return "";

            // For 5 Mar 2024 07:08:09 this gives "2024:03:05  07:08:09", with two spaces between
            // date and time.
            return string.Format("{0:D4}:{1:D2}:{2:D2}  {3:D2}:{4:D2}:{5:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        }

        private bool IsDateTimeUndefined(DateTime dt)
        {
            // Only the date part is compared, so any time of day on 1 Jan 1800 also counts as
            // undefined.
            if ((dt.Year != 1800) || (dt.Month != 1) || (dt.Day != 1)) return false; 
                        
            return true;
        }
    }

}
