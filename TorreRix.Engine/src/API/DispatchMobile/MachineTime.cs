/*
 * Carries a snapshot of machine clock data: UTC and local dates with the time zone id, display
 * name, daylight flag and offset. Setters store values as given, and nothing keeps the dates and
 * offset consistent.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class MachineTime
    {
        private DateTime utcDate;
        private DateTime localDate;
        private string timeZoneWindowsId;
        private string timeZoneDisplayName;
        private bool isDaylightTime;
        /// <summary>
        /// Kept as text rather than a TimeSpan, so its format is whatever was set.
        /// </summary>
        private string currentUtcOffset;

        public DateTime UtcDate { get => utcDate; set => utcDate = value; }

        public DateTime LocalDate { get => localDate; set => localDate = value; }

        public string TimeZoneWindowsId { get => timeZoneWindowsId; set => timeZoneWindowsId = value; }

        public string TimeZoneDisplayName { get => timeZoneDisplayName; set => timeZoneDisplayName = value; }

        public bool IsDaylightTime { get => isDaylightTime; set => isDaylightTime = value; }

        public string CurrentUtcOffset { get => currentUtcOffset; set => currentUtcOffset = value; }
    }
}
