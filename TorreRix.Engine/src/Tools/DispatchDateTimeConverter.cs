using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Globalization;

namespace TorreRix.Engine.Tools
{
	/// <summary>
	/// Classe de base des convertisseurs JSON de dates entre fuseaux horaires
	/// </summary>
	public abstract class DispatchDateTimeConverter : DateTimeConverterBase
	{
		/// <summary>
		/// Convertit une date du fuseau horaire local en UTC
		/// </summary>
		protected internal abstract DateTime LocalTimeZoneToUtc(DateTime local);

		/// <summary>
		/// Obtient le décalage UTC local
		/// </summary>
		/// <param name="datetime">Datetime</param>
		protected internal abstract TimeSpan GetLocalUtcOffset(DateTime datetime);

		/// <summary>
		/// Convertit une date non spécifiée vers le fuseau horaire de destination
		/// </summary>
		protected internal abstract DateTime UnspecifiedToDestinationTimeZone(DateTime local);

		/// <summary>
		/// Convertit une date UTC vers le fuseau horaire de destination
		/// </summary>
		protected internal abstract DateTime UtcToDestinationTimeZone(DateTime utc);

		/// <summary>
		/// Convertit une date du fuseau horaire de destination en UTC
		/// </summary>
		protected internal abstract DateTime DestinationTimeZoneToUtc(DateTime local);

		/// <summary>
		/// Convertit une date UTC vers le fuseau horaire local
		/// </summary>
		protected internal abstract DateTime UtcToLocalTimeZone(DateTime utc);

		/// <summary>
		/// Ecrit json
		/// </summary>
		public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
		{
			try
			{
				if (value == null)
				{
					writer.WriteNull();
					return;
				}

				if (value is DateTime == false)
				{
					writer.WriteValue(value);
					return;
				}
				DateTime datetime = (DateTime)value;

				// Newtonsoft writes UTC values itself, so they skip the offset format.
				if (datetime.Kind == DateTimeKind.Utc)
				{
					writer.WriteValue(datetime);
					return;
				}

				// The offset is taken from the original value, before it is converted to the
				// destination time zone.
				String formatTimestampAdditionne = DateTimeTools.ToMicrosoftJsonDate(this.UnspecifiedToDestinationTimeZone(datetime), this.GetLocalUtcOffset(datetime));
				writer.WriteValue(formatTimestampAdditionne);
			}
			catch (Exception e)
			{
				// Failures are logged and the raw value is written instead, so one bad date does
				// not stop serialization.
				LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "Problème DispatchDateTimeConverter ({0}) !", e.Message), e, true, null);

				writer.WriteValue(value);
			}
		}

		/// <summary>
		/// Lit json
		/// </summary>
		public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
		{
			try
			{
				if (existingValue == null && reader.Value == null)
				{
					return null;
				}

				// The value read from JSON takes priority over the existing value.
				var r = reader.Value ?? existingValue;

				if (r is DateTime == false)
				{
					return r;
				}

				DateTime datetime = (DateTime)r;
				// Only Local values are converted. UTC and Unspecified values, and the
				// MinValue/MaxValue sentinels, are returned as read.
				if (datetime.Kind != DateTimeKind.Local
					|| datetime == DateTime.MaxValue
					|| datetime == DateTime.MinValue)
				{
					return datetime;
				}

				return this.UtcToDestinationTimeZone(datetime.ToUniversalTime());
			}
			catch (Exception e)
			{
				LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture, "Problème UtcDispatchDateTimeConverter ({0}) !", e.Message), e, true, null);

				// On error, the raw value is returned after logging rather than rethrowing.
				return reader.Value ?? existingValue;
			}
		}
	}
}
