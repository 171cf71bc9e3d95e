namespace TorreRix.CommonModern
{
	using Database;
	using Engine;
	using Engine.ExtensionMethods;
	using Engine.Tools;
	using System;

	public class CommonModernDatabase : IDataBaseSpecific
	{
		#pragma warning disable CA2007 // Consider calling ConfigureAwait on the awaited task

		public CommonModernDatabase() { }
		#pragma warning restore CA2007 // Consider calling ConfigureAwait on the awaited task
	}

	public class CommonModernDispatchDateTimeConverter : DispatchDateTimeConverter
	{
		readonly TimeZoneInfo recorded;
		readonly TimeZoneInfo local;

		public CommonModernDispatchDateTimeConverter(TimeZoneInfo timeZone)
		{
			recorded = timeZone;
			// Falls back to TimeZoneInfo.Local itself when no system zone carries the local Id, so
			// local is never null.
			local = SearchTimeZoneInfoById(TimeZoneInfo.Local.Id) ?? TimeZoneInfo.Local;
		}

		protected override TimeSpan GetLocalUtcOffset(DateTime datetime) => local.GetUtcOffset(datetime);

		DateTime ConvertTimeToUtc(DateTime dateTime, TimeZoneInfo sourceTimeZone) =>
			TimeZoneInfo.ConvertTimeToUtc(dateTime.Kind != DateTimeKind.Unspecified? dateTime.ForceKind(DateTimeKind.Unspecified): dateTime, sourceTimeZone);

		protected override DateTime LocalTimeZoneToUtc(DateTime local) => ConvertTimeToUtc(local, this.local);

		protected override DateTime DestinationTimeZoneToUtc(DateTime local) => ConvertTimeToUtc(local, recorded);

		/// <summary>
		/// Goes through UTC: an unspecified time is read as server-local time, then shown in the
		/// recorded zone.
		/// </summary>
		protected override DateTime UnspecifiedToDestinationTimeZone(DateTime local) => UtcToDestinationTimeZone(LocalTimeZoneToUtc(local));

		protected override DateTime UtcToLocalTimeZone(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, local);

		protected override DateTime UtcToDestinationTimeZone(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, recorded);

		public static TimeZoneInfo SearchTimeZoneInfo(string zone)
		{
			var zoneLowerInvariant = zone.ToLowerInvariant();
			// Matches on StandardName, not Id, ignoring case; returns null when nothing matches.
			return TimeZoneInfo.GetSystemTimeZones().SafeFirstOrDefault(tz => tz.StandardName.ToLowerInvariant() == zoneLowerInvariant);
		}

		public static TimeZoneInfo SearchTimeZoneInfoById(string Id)
		{
			var IdLowerInvariant = Id.ToLowerInvariant();
			return TimeZoneInfo.GetSystemTimeZones().SafeFirstOrDefault(tz => tz.Id.ToLowerInvariant() == IdLowerInvariant);
		}
	}
}
