/*
 * Converts DateTime values between UTC and a local time chosen per workflow, and adds week,
 * formatting, kind and elapsed-time helpers. UtcToLocal and LocalToUtc read the reference
 * (Default, Server or Client) through GetLocalDatetimeReference and pass the value to that
 * region's pair of methods. Default and Server both use the engine's DispatchTimeZoneConverter,
 * and Client uses ClientTimeZoneConverter. Each pair falls back to the machine's ToLocalTime or
 * ToUniversalTime when its converter is null. The format helpers take their input as UTC and go
 * through the same choice, and the elapsed-time helpers subtract from a current time and truncate
 * toward zero.
 */
namespace TorreRix.Engine.ExtensionMethods
{
    using System;
    using System.Globalization;
    using TorreRix.Engine.Enums;
    using TorreRix.Engine.Tools;

    public static class DateTimeExtensions
    {
        #region Extensions

        /// <summary>
        /// A null input passes through as null. Otherwise the non-nullable overload converts the
        /// value, so the same reference choice applies.
        /// </summary>
        public static DateTime? UtcToLocal(this DateTime? utcDateTime, WorkflowContext workflowContext)
        {
            return !utcDateTime.HasValue
                       ? null
                       : (DateTime?)utcDateTime.Value.UtcToLocal(workflowContext);
        }

        /// <summary>
        /// The input is taken as UTC. Default and Server share DispatchTimeZoneConverter, but
        /// Default calls its local-zone method while Server calls its destination-zone method. Any
        /// enum value outside the three cases throws NotSupportedException.
        /// </summary>
        public static DateTime UtcToLocal(this DateTime utcDateTime, WorkflowContext workflowContext)
        {
            var localDatetimeReferenceEnum = GetLocalDatetimeReference(workflowContext);

            switch (localDatetimeReferenceEnum)
            {
                case LocalDatetimeReferenceEnum.Default:
                    return utcDateTime.UtcToCurrentLocal(workflowContext);
                case LocalDatetimeReferenceEnum.Server:
                    return utcDateTime.UtcToServerLocal(workflowContext);
                case LocalDatetimeReferenceEnum.Client:
                    return utcDateTime.UtcToClientLocal(workflowContext);
                default:
                    throw new NotSupportedException(localDatetimeReferenceEnum.ToString());
            }
        }

        /// <summary>
        /// The reference is read again on each call, so a round trip through UtcToLocal and back
        /// only gives the input again while the options stay the same between the two calls.
        /// </summary>
        public static DateTime LocalToUtc(this DateTime localDateTime, WorkflowContext workflowContext)
        {
            var localDatetimeReferenceEnum = GetLocalDatetimeReference(workflowContext);

            switch (localDatetimeReferenceEnum)
            {
                case LocalDatetimeReferenceEnum.Default:
                    return localDateTime.CurrentLocalToUtc(workflowContext);
                case LocalDatetimeReferenceEnum.Server:
                    return localDateTime.ServerLocalToUtc(workflowContext);
                case LocalDatetimeReferenceEnum.Client:
                    return localDateTime.ClientLocalToUtc(workflowContext);
                default:
                    throw new NotSupportedException(localDatetimeReferenceEnum.ToString());
            }
        }

        public static DateTime? LocalToUtc(this DateTime? localDateTime, WorkflowContext workflowContext)
        {
            return !localDateTime.HasValue
                       ? null
                       : (DateTime?)localDateTime.Value.LocalToUtc(workflowContext);
        }

        /// <summary>
        /// A null context or null Options gives Default, so callers without configured options get
        /// the Default conversions.
        /// </summary>
        private static LocalDatetimeReferenceEnum GetLocalDatetimeReference(WorkflowContext context)
        {
            return context == null || context.Engine.Options == null
                       ? LocalDatetimeReferenceEnum.Default
                       : context.Engine.Options.CultureAndTimeZone.LocaleDeReferencePourCalculDeDates;
        }

        #endregion

        #region Daylight saving time

        /// <summary>
        /// The checks run in order DispatchTimeZoneConverter, then ClientTimeZoneConverter, then the machine clock. DispatchTimeZoneConverter therefore wins when
        /// both are set, even for a client context.
        /// </summary>
        public static DateTime ToUtcWithDaylightSavingTimeSupport(this DateTime local, WorkflowContext workflowContext)
        {
            // Without a context, ToUniversalTime uses the machine zone: a Local or Unspecified
            // value is shifted, and a Utc value comes back unchanged.
            if (workflowContext == null)
            {
                return local.ToUniversalTime();
            }

            if (workflowContext.Engine.DispatchTimeZoneConverter != null)
            {
                return workflowContext.Engine.DispatchTimeZoneConverter
                       .LocalTimeZoneToUtc(local);
            }

            // Unlike ClientLocalToUtc, the client converter is called here through
            // LocalTimeZoneToUtc, not DestinationTimeZoneToUtc.
            if (workflowContext.Engine.ClientTimeZoneConverter != null)
            {
                return workflowContext.Engine.ClientTimeZoneConverter
                       .LocalTimeZoneToUtc(local);
            }

            return local.ToUniversalTime();
        }

        #endregion

        #region Client

        /// <summary>
        /// The fallback ToLocalTime uses the machine zone and treats an Unspecified input as UTC.
        /// </summary>
        public static DateTime UtcToClientLocal(this DateTime utc, WorkflowContext workflowContext)
        {
            if (null == workflowContext.Engine.ClientTimeZoneConverter)
            {
                return utc.ToLocalTime();
            }

            return workflowContext.Engine.ClientTimeZoneConverter
                .UtcToDestinationTimeZone(utc);
        }

        /// <summary>
        /// The fallback ToUniversalTime treats an Unspecified input as machine-local time.
        /// </summary>
        public static DateTime ClientLocalToUtc(this DateTime local, WorkflowContext workflowContext)
        {
            if (null == workflowContext.Engine.ClientTimeZoneConverter)
            {
                return local.ToUniversalTime();
            }

            return workflowContext.Engine.ClientTimeZoneConverter
                .DestinationTimeZoneToUtc(local);
        }

        #endregion

        #region Server

        public static DateTime UtcToServerLocal(this DateTime utc, WorkflowContext workflowContext)
        {
            if (null == workflowContext.Engine.DispatchTimeZoneConverter)
            {
                return utc.ToLocalTime();
            }

            return workflowContext.Engine.DispatchTimeZoneConverter
                .UtcToDestinationTimeZone(utc);
        }

        public static DateTime ServerLocalToUtc(this DateTime local, WorkflowContext workflowContext)
        {
            if (null == workflowContext.Engine.DispatchTimeZoneConverter)
            {
                return local.ToUniversalTime();
            }

            return workflowContext.Engine.DispatchTimeZoneConverter
                .DestinationTimeZoneToUtc(local);
        }

        #endregion

        #region Default

        /// <summary>
        /// Differs from UtcToServerLocal only by calling UtcToLocalTimeZone instead of
        /// UtcToDestinationTimeZone on the same converter. CurrentLocalToUtc differs from
        /// ServerLocalToUtc in the same way.
        /// </summary>
        public static DateTime UtcToCurrentLocal(this DateTime utc, WorkflowContext workflowContext)
        {
            if (null == workflowContext.Engine.DispatchTimeZoneConverter)
            {
                return utc.ToLocalTime();
            }

            return workflowContext.Engine.DispatchTimeZoneConverter
                .UtcToLocalTimeZone(utc);
        }

        public static DateTime CurrentLocalToUtc(this DateTime local, WorkflowContext workflowContext)
        {
            if (null == workflowContext.Engine.DispatchTimeZoneConverter)
            {
                return local.ToUniversalTime();
            }

            return workflowContext.Engine.DispatchTimeZoneConverter
                .LocalTimeZoneToUtc(local);
        }

        #endregion

        #region Specifie le type

        internal static DateTime ConvertUnspecifiedFromServer(this DateTime dateTime, WorkflowContext workflowContext)
        {
            // Without DispatchTimeZoneConverter, Kind and clock time are left as they are.
            if (null == workflowContext.Engine.DispatchTimeZoneConverter)
                return dateTime;

            return workflowContext.Engine.DispatchTimeZoneConverter
                       .UnspecifiedToDestinationTimeZone(dateTime);
        }

        internal static DateTime ConvertUnspecifiedFromClient(this DateTime dateTime, WorkflowContext workflowContext)
        {
            // Without ClientTimeZoneConverter, the value goes through the server conversion instead. If DispatchTimeZoneConverter is also
            // null, the value comes back unchanged.
            if (null == workflowContext.Engine.ClientTimeZoneConverter)
                // Si le client n'a spécifié aucun fuseau horaire, on utilise le fuseau horaire courant du serveur
                return dateTime.ConvertUnspecifiedFromServer(workflowContext);

            return workflowContext.Engine.ClientTimeZoneConverter
                       .UnspecifiedToDestinationTimeZone(dateTime);
        }

        #endregion

        #region Setters

        /// <summary>
        /// The arithmetic goes through the culture's Calendar, and negative weeks move back in
        /// time. A result outside that calendar's supported range raises an exception.
        /// </summary>
        internal static DateTime AddWeeksInCulture(this DateTime date, int weeks, CultureInfo cultureInfo)
        {
            return cultureInfo.Calendar.AddWeeks(date, weeks);
        }

        #endregion

        #region Weeks

        internal static DateTime AddWeeksInContext(this DateTime date, int weeks, WorkflowContext workflowContext)
        {
            return date.AddWeeksInCulture(weeks, EmbeddedLocalization.GetCurrentCultureInfo(workflowContext));
        }

        /// <summary>
        /// Returns the ISO week number. For example, a Monday that is 31 December, in a year whose
        /// 1 January is a Tuesday, is moved to Thursday 3 January and gives week 1, where
        /// GetWeekOfYear alone gives 53.
        /// </summary>
        internal static int GetIso8601WeekOfYear(this DateTime date)
        {
            DayOfWeek day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);
            // Monday to Wednesday are moved to Thursday to Saturday of the same Monday-based week.
            // That week's Thursday sets its year, so the shifted day is counted in the right year.
            if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            {
                date = date.AddDays(3);
            }
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        internal static int GetWeekOfYearInContext(this DateTime date, CultureInfo cultureInfo, WorkflowContext workflowContext)
        {
            // With the flag off, the culture's calendar uses the same first-four-day, Monday-start
            // rule but without the shift. The last days of December can then come out as week 53
            // instead of ISO week 1.
            if (workflowContext.Engine.Options.CultureAndTimeZone.UseIso8601WeekOfYear)
                return date.GetIso8601WeekOfYear();
            return cultureInfo.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        #endregion

        #region Kinds

        /// <summary>
        /// SpecifyKind only relabels the value and keeps its Ticks. For example, 10:00 Local forced
        /// to Utc becomes 10:00 Utc, not a converted time.
        /// </summary>
        public static DateTime ForceKind(this DateTime dateTime, DateTimeKind kind)
        {
            if (dateTime.Kind == kind)
                return dateTime;
            return DateTime.SpecifyKind(dateTime, kind);
        }

        #endregion

        #region Display

        internal static string ToInvariantString(this DateTime dt)
        {
            // The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no fraction and no offset, so the
            // text does not carry the Kind.
            return dt.ToString("s", CultureInfo.InvariantCulture);
        }

        #endregion

        #region Diff from now

        /// <summary>
        /// Both sides are whole dates, so the time of day is ignored. A past date gives a positive
        /// count: yesterday at 23:59 gives 1.
        /// </summary>
        internal static int DaysFromToday(this DateTime dt, WorkflowContext context)
        {
            return (int)(DateTimeTools.GetToday(context) - dt.Date).TotalDays;
        }

        /// <summary>
        /// The result is positive when dt is before the context's local now, and the cast truncates
        /// toward zero: 90 seconds ago gives 1, and 90 seconds ahead gives -1. Subtraction ignores
        /// Kind, so dt must already be in the same local frame as DateTimeTools.GetLocal.
        /// </summary>
        internal static int MinutesFromLocal(this DateTime dt, WorkflowContext context)
        {
            return (int)(DateTimeTools.GetLocal(context) - dt).TotalMinutes;
        }

        public static int DiffFromNowInSecond(this DateTime dt, WorkflowContext workflowContext)
        {
            return (int)(DateTimeTools.GetLocal(workflowContext) - dt).TotalSeconds;
        }

        /// <summary>
        /// Uses the machine's UTC clock with no context. The Kind of dt is not checked, so a local
        /// value is compared as if it were UTC. The other UtcNow helpers below do the same.
        /// </summary>
        internal static int DaysFromUtcToday(this DateTime dt)
        {
            return (int)(DateTime.UtcNow.Date - dt.Date).TotalDays;
        }

        internal static int SecondsFromUtcNow(this DateTime dt)
        {
            return (int)(DateTime.UtcNow - dt).TotalSeconds;
        }

        internal static int MinutesFromUtcNow(this DateTime dt)
        {
            return (int)(DateTime.UtcNow - dt).TotalMinutes;
        }

        internal static int HoursFromUtcNow(this DateTime dt)
        {
            return (int)(DateTime.UtcNow - dt).TotalHours;
        }

        internal static int HoursFromLocal(this DateTime dt, WorkflowContext workflowContext)
        {
            return (int)(DateTimeTools.GetLocal(workflowContext) - dt).TotalHours;
        }

        #endregion

        #region Format

        /// <summary>
        /// The value is taken as UTC and converted through UtcToLocal before invariant formatting.
        /// A null input gives null, not an empty string.
        /// </summary>
        internal static string FormatLocalOrNull(this DateTime? dt, string format, WorkflowContext workflowContext)
        {
            return !dt.HasValue ? null : dt.Value.UtcToLocal(workflowContext).FormatInvariant(format);
        }

        internal static string FormatLocal(this DateTime dt, string format, WorkflowContext workflowContext)
        {
            return dt.UtcToLocal(workflowContext).FormatInvariant(format);
        }

        /// <summary>
        /// No time zone conversion happens here, unlike FormatLocalOrNull.
        /// </summary>
        internal static string FormatOrNull(this DateTime? dt, string format)
        {
            return !dt.HasValue ? null : dt.Value.FormatInvariant(format);
        }

        internal static string FormatInvariant(this DateTime dt, string format)
        {
            return dt.ToString(format, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Set specific part

        internal static DateTime WithHourAndMinute(this DateTime dt, int hour, int minute)
        {
            // Seconds and milliseconds are set to zero and the Kind is kept. An hour outside 0–23
            // or a minute outside 0–59 makes the constructor throw ArgumentOutOfRangeException.
            return new DateTime(dt.Year, dt.Month, dt.Day, hour, minute, 0, 0, dt.Kind);
        }

        internal static bool IsEndOfDay(this DateTime dt)
        {
            // Any time from 23:59:00 through 23:59:59.999 counts, because seconds are not checked.
            return dt.Hour == 23 && dt.Minute == 59;
        }

        #endregion
    }
}
