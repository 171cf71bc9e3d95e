using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TorreRix.Engine.Tools
{
	/// <summary>
	/// Helpers pour utiliser le DateTime ClassLib
	/// </summary>
	public static class DateTimeTools
	{
		internal static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		public static readonly String ShortTimeFormat = StreamStateHolder.GetString(-2038075771);
		internal static readonly String DateTimePattern = StreamStateHolder.GetString(-2038075719);
		public static readonly String FullDateFormat = StreamStateHolder.GetString(-2038075733);
		internal static readonly String TimePattern = StreamStateHolder.GetString(-2038075814);
		public static readonly String FullDateAndTimeFormat = StreamStateHolder.GetString(-2037968656);
		internal static readonly String DayMonthPattern = StreamStateHolder.GetString(-2038075826);
		internal static readonly String DatePattern = StreamStateHolder.GetString(-2038075719);

		/// <summary>
		/// Récupère le premier jour (lundi) de la semaine en fonction de l'année et de la semaine passées en paramètres.
		/// </summary>
		/// <param name="year">
		/// Une année, c'est souvent <see cref="DateTime.Now"/>.Year.
		/// </param>
		/// <param name="weekOfYear">
		/// Le numéro de la semaine durant l'année <paramref name="year"/>.
		/// </param>
		/// <returns>
		/// La date correspondant au lundi de la semaine <paramref name="weekOfYear"/> de l'année <paramref name="year"/>.
		/// La méthode prend en compte les normes ISO-8601 pour le premier jour de la semaine.
		/// </returns>
		internal static DateTime GetWeekStartDate(Int32 year, Int32 weekOfYear)
		{
			// January 4 always falls in ISO week 1, so it anchors the count. For example, January
			// 4, 2024 is a Thursday.
			DateTime nearByMonday = new DateTime(year, 1, 4); /* Le 4 janvier est toujours dans la semaine 1 */

			// This keeps the weekday of January 4 and moves whole weeks. For example, week 10 of
			// 2024 gives 4 + 63 days, which is March 7, 2024.
			DateTime weekM = nearByMonday.AddDays((weekOfYear - 1) * 7);

			// This is the number of days back to Monday, with Monday = 0 and Sunday = 6. For
			// example, a Thursday (DayOfWeek 4) gives (4 + 6) % 7 = 3, so March 7 moves back to
			// March 4 and January 4, 2024 moves back to January 1.
			Int32 delta = ((Int32)weekM.DayOfWeek + 6) % 7;

			return weekM.AddDays(-delta);
		}

		/// <summary>
		/// Retourne l'heure de l'événement, précédée de sa date lorsqu'elle n'est pas celle du jour.
		/// </summary>
		internal static String FormatRelativeDate(DateTime dateDEvenement, WorkflowContext workflowContext)
		{
			// "Today" is taken from the configured reference time zone, not from the time zone of
			// the event.
			DateTime serverLocal = DateTimeTools.GetLocal(workflowContext);
			CultureInfo cultureInfo = EmbeddedLocalization.GetCurrentCultureInfo(workflowContext);

			// This is the culture's short date pattern with its y, m and d letters removed.
			String shortTimeSuffix = GetLocalizedShortTimeFormat(cultureInfo);
			var dateAndHour = String.Empty;

			// When the year differs, the whole value is shown with the culture's default
			// formatting, in parentheses and without a trailing space. When only the day differs,
			// the stripped pattern is used and a trailing space is added. On the same day, no date
			// prefix is written.
			if (dateDEvenement.Year != serverLocal.Year)
			{
				dateAndHour = String.Format(cultureInfo, "({0})", dateDEvenement);
			}
			else if (dateDEvenement.Date != serverLocal.Date)
			{
				dateAndHour = String.Format(cultureInfo, "({0}) ", dateDEvenement.ToString(shortTimeSuffix, cultureInfo));
			}

			// The pooled builder is returned in the finally block, so it is released even if
			// formatting throws. The string is taken before it is returned.
			StringBuilder sb = StringBuilderPool.Shared.Get();
			try
			{
				sb.AppendFormat(cultureInfo, dateAndHour);
				sb.AppendFormat(cultureInfo, "({0:" + ShortTimeFormat + "})", dateDEvenement);
				// The whole label is lowercased, including any translated text in it.
				return sb.ToString().SafeToLower();
			}
			finally
			{
				StringBuilderPool.Shared.Return(sb);
			}
		}

		/// <summary>
		/// Retourne la description de l'horaire à afficher en fonction du statut du traitement.
		/// </summary>
		internal static String FormatDateTimeDescription(
			DateTime? dateDEcheancePrevuePourV1,
			DateTime dateDEcheancePrevue,
			DateTime? dateDeFinDeTraitement,
			StatutDuTraitementEnum statutDuTraitement,
			WorkflowContext workflowContext)
		{
			DateTime serverLocal = DateTimeTools.GetLocal(workflowContext);

			DateTime dateDEcheancePrevueAAfficher;
			// The V1 due date is used only when the option to hide the calculated schedule is off
			// and a V1 value exists. Otherwise the planned due date is used.
			if (!workflowContext.Engine.Options.MasquerHoraireTheoriqueCalculee && dateDEcheancePrevuePourV1.HasValue)
			{
				dateDEcheancePrevueAAfficher = dateDEcheancePrevuePourV1.Value;
			}
			else
			{
				dateDEcheancePrevueAAfficher = dateDEcheancePrevue;
			}

			CultureInfo cultureInfo = EmbeddedLocalization.GetCurrentCultureInfo(workflowContext);

			String shortTimeSuffix = GetLocalizedShortTimeFormat(cultureInfo);

			// An end-of-day due date produces only a date label or a translation, never a time.
			// The rest of the method is skipped.
			if (dateDEcheancePrevueAAfficher.IsEndOfDay())
			{
				if (dateDEcheancePrevueAAfficher.Date != serverLocal.Date)
				{
					return dateDEcheancePrevueAAfficher.ToString(shortTimeSuffix, cultureInfo);
				}
				else
				{
					return EmbeddedLocalization.GetTranslation("FormatageDate__hier", workflowContext);
				}
			}

			var dateAndHour = String.Empty;
			if (dateDEcheancePrevueAAfficher.Year != serverLocal.Year)
			{
				dateAndHour = String.Format(cultureInfo, "({0})", dateDEcheancePrevueAAfficher);
			}
			else if (dateDEcheancePrevueAAfficher.Date != serverLocal.Date)
			{
				dateAndHour = String.Format(cultureInfo, "({0}) ", dateDEcheancePrevueAAfficher.ToString(shortTimeSuffix, cultureInfo));
			}

			StringBuilder sb = StringBuilderPool.Shared.Get();
			try
			{
				sb.AppendFormat(cultureInfo, dateAndHour);
				String heure = String.Format(cultureInfo, "({0:" + ShortTimeFormat + "})", dateDEcheancePrevueAAfficher);

				// The "Averti" and "EnAttente" statuses take priority over any end date, so a late
				// end is not shown for them.
				if (statutDuTraitement == StatutDuTraitementEnum.Averti || statutDuTraitement == StatutDuTraitementEnum.EnAttente)
				{
					String libelle = EmbeddedLocalization.GetTranslation(
						statutDuTraitement == StatutDuTraitementEnum.EnAttente ? StreamStateHolder.GetString(-2038076628) : StreamStateHolder.GetString(-2038076647),
						workflowContext);
					sb.Append(String.Format(cultureInfo, StreamStateHolder.GetString(-2037950986), libelle, heure));
				}
				else if (dateDeFinDeTraitement.HasValue && dateDeFinDeTraitement.Value > dateDEcheancePrevueAAfficher)
				{
					// When the end is on the same day, only its time is added. When the day
					// differs, its date is added as well, and the year too when that differs.
					if (dateDEcheancePrevueAAfficher.Date == dateDeFinDeTraitement.Value.Date)
					{
						sb.Append(String.Format(
							cultureInfo,
							StreamStateHolder.GetString(-2038074113),
							EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038074139), workflowContext),
							heure,
							EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038074226), workflowContext),
							String.Format(cultureInfo, "({0:" + ShortTimeFormat + "})", dateDeFinDeTraitement)));
					}
					else
					{
						String debut = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038074199), workflowContext);
						String separateur = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038074247), workflowContext);

						String fin;
						if (dateDEcheancePrevueAAfficher.Year != dateDeFinDeTraitement.Value.Year)
						{
							fin = String.Format(cultureInfo, StreamStateHolder.GetString(-2038074342), dateDeFinDeTraitement);
						}
						else
						{
							fin = String.Format(
								cultureInfo,
								StreamStateHolder.GetString(-2037950986),
								dateDeFinDeTraitement.Value.ToString(shortTimeSuffix, cultureInfo),
								String.Format(cultureInfo, "({0:" + ShortTimeFormat + "})", dateDeFinDeTraitement));
						}

						sb.Append(String.Format(cultureInfo, StreamStateHolder.GetString(-2038074113), debut, heure, separateur, fin));
					}
				}
				else
				{
					sb.Append(String.Format(
						cultureInfo,
						StreamStateHolder.GetString(-2037950986),
						EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038074199), workflowContext),
						heure));
				}

				return sb.ToString().SafeToLower();
			}
			finally
			{
				StringBuilderPool.Shared.Return(sb);
			}
		}

		/// <summary>
		/// Retourne l'heure locale du serveur, convertie depuis UTC sauf si la conversion est désactivée
		/// </summary>
		public static DateTime GetServerLocal(WorkflowContext workflowContext)
		{
			// With no options, or with conversion turned off, this uses the machine clock as it
			// stands.
			if (workflowContext.Engine.Options == null || workflowContext.Engine.Options.CultureAndTimeZone.DesactiverConversionUtcVersLocaleServeur)
			{
				return DateTime.Now;
			}
			else
			{
				return DateTime.UtcNow.UtcToServerLocal(workflowContext);
			}
		}

		/// <summary>
		/// Retourne le DateTime UTC correspondant à la date de référence du serveur
		/// </summary>
		public static DateTime? GetUtcFromServerLocal(DateTime? serverLocal, WorkflowContext workflowContext)
		{
			if (!serverLocal.HasValue)
			{
				return null;
			}
			else
			{
				return GetUtcFromServerLocal(serverLocal.Value, workflowContext);
			}
		}

		/// <summary>
		/// Retourne le DateTime UTC correspondant à la date de référence du serveur
		/// </summary>
		public static DateTime GetUtcFromServerLocal(DateTime serverLocal, WorkflowContext workflowContext)
		{
			// This mirrors GetServerLocal. With no options, or with conversion turned off, the
			// machine time zone is used for the reverse conversion.
			if (workflowContext.Engine.Options == null || workflowContext.Engine.Options.CultureAndTimeZone.DesactiverConversionUtcVersLocaleServeur)
			{
				return serverLocal.ToUniversalTime();
			}
			else
			{
				return serverLocal.ServerLocalToUtc(workflowContext);
			}
		}

		/// <summary>
		/// Retourne le DateTime.Now formaté selon les réglages demandés
		/// </summary>
		public static DateTime GetLocal(WorkflowContext workflowContext)
		{
			// "Serveur" and missing options both mean the machine clock. Any other setting
			// converts UtcNow through the configured local zone.
			if (workflowContext.Engine.Options == null || workflowContext.Engine.Options.CultureAndTimeZone.LocaleDeReferencePourCalculDeDates == LocalDatetimeReferenceEnum.Server)
			{
				return DateTime.Now;
			}
			else
			{
				return DateTime.UtcNow.UtcToLocal(workflowContext);
			}
		}

		/// <summary>
		/// Retourne la liste des jour d'une semaine (lundi, mardi, ...)
		/// </summary>
		/// <param name="date">
		/// La date qui est utilisée en ancrage pour définir la semaine (La semaine contiendra cette date)
		/// </param>
		/// <returns>
		/// Les sept jours, du lundi au dimanche, de la semaine contenant la date passée en paramètre
		/// </returns>
		public static IEnumerable<DateTime> GetDaysOfTheWeek(DateTime date)
		{
			// Récupérer le jour de la semaine (en int)
			int dayOfWeek = (int)date.DayOfWeek;

			// Détermine le dimanche précédant (ou égal à) la date
			DateTime monday = date.AddDays(-dayOfWeek);

			// On met monday au premier jour de la semaine (premier jour de la semaine : lundi et non dimanche)
			monday = monday.AddDays(1);
			// For a Sunday (DayOfWeek 0), the steps above land on the following Monday, so this
			// moves back one week and the Sunday stays the last day. For example, Sunday March 10,
			// 2024 gives Monday March 4.
			if (dayOfWeek == 0)
			{
				monday = monday.AddDays(-7);
			}

			// On retourne la liste des jours de la semaine (de 0 à 6) avec monday.AddDays(n) où n est l'index courant.
			return Enumerable.Range(0, 7).Select(n => monday.AddDays(n)).ToList();
		}

		/// <summary>
		/// Retourne le DateTime.Today formaté selon les réglages demandés
		/// </summary>
		public static DateTime GetToday(WorkflowContext workflowContext)
		{
			// This keeps GetToday aligned with GetLocal: the same settings pick the same clock,
			// truncated to midnight.
			if (workflowContext.Engine.Options == null || workflowContext.Engine.Options.CultureAndTimeZone.LocaleDeReferencePourCalculDeDates == LocalDatetimeReferenceEnum.Server)
			{
				return DateTime.Today;
			}
			else
			{
				return GetLocal(workflowContext).Date;
			}
		}

		/// <summary>
		/// Retourne le nom du jour à afficher.
		/// Lève une NotSupportedException pour une valeur non gérée.
		/// </summary>
		internal static String GetDayName(JourEnum jour, WorkflowContext workflowContext)
		{
			switch (jour)
			{
				case JourEnum.Lundi:
					return EmbeddedLocalization.GetTranslation("DateTime__lundi", workflowContext);
				case JourEnum.Mardi:
					return EmbeddedLocalization.GetTranslation("DateTime__mardi", workflowContext);
				case JourEnum.Mercredi:
					return EmbeddedLocalization.GetTranslation("DateTime__mercredi", workflowContext);
				case JourEnum.Jeudi:
					return EmbeddedLocalization.GetTranslation("DateTime__jeudi", workflowContext);
				case JourEnum.Vendredi:
					return EmbeddedLocalization.GetTranslation("DateTime__vendredi", workflowContext);
				case JourEnum.Samedi:
					return EmbeddedLocalization.GetTranslation("DateTime__samedi", workflowContext);
				case JourEnum.Dimanche:
					return EmbeddedLocalization.GetTranslation("DateTime__dimanche", workflowContext);

				default:
					throw new NotSupportedException(jour.ToString());
			}
		}

		/// <summary>
		/// Retourne le libellé court du jour à afficher.
		/// Lève une NotSupportedException pour une valeur non gérée.
		/// </summary>
		internal static String GetShortDayName(JourEnum jour, WorkflowContext workflowContext)
		{
			switch (jour)
			{
				case JourEnum.Lundi:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Lundis", workflowContext);
				case JourEnum.Mardi:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Mardis", workflowContext);
				case JourEnum.Mercredi:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Mercredis", workflowContext);
				case JourEnum.Jeudi:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Jeudis", workflowContext);
				case JourEnum.Vendredi:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Vendredis", workflowContext);
				case JourEnum.Samedi:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Samedis", workflowContext);
				case JourEnum.Dimanche:
					return EmbeddedLocalization.GetTranslation("GetNomPlurielDuJour__Dimanches", workflowContext);

				default:
					throw new NotSupportedException(jour.ToString());
			}
		}

		/// <summary>
		/// Retourne le libellé correspondant à l'index (1 à 12) à afficher.
		/// Lève une NotSupportedException pour un index hors de cet intervalle.
		/// </summary>
		internal static String GetMonthNameByIndex(Int32 month, WorkflowContext workflowContext)
		{
			// Only 1 to 12 are accepted. Any other value throws instead of wrapping around.
			switch (month)
			{
				case 1:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Janvier", workflowContext);
				case 2:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Fevrier", workflowContext);
				case 3:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Mars", workflowContext);
				case 4:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Avril", workflowContext);
				case 5:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Mai", workflowContext);
				case 6:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Juin", workflowContext);
				case 7:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Juillet", workflowContext);
				case 8:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Aout", workflowContext);
				case 9:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Septembre", workflowContext);
				case 10:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Octobre", workflowContext);
				case 11:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Novembre", workflowContext);
				case 12:
					return EmbeddedLocalization.GetTranslation("GetNomDuMois__Decembre", workflowContext);
				default:
					throw new NotSupportedException(month.ToString());
			}
		}

		/// <summary>
		/// Retourne le format de date court de la culture, sans ses séparateurs de début et de fin
		/// </summary>
		private static String GetLocalizedShortTimeFormat(CultureInfo cultureInfo)
		{
			// The y, m and d letters are removed in any case. Then only '/', '.' and '-' are
			// trimmed from both ends, so separators in the middle and any other characters stay.
			return Regex.Replace(
				cultureInfo.DateTimeFormat.ShortDatePattern,
				@"(y|m|d)",
				String.Empty,
				RegexOptions.IgnoreCase).Trim(new Char[] { '/', '.', '-' });
		}

		/// <summary>
		/// Retourne la durée formatée, avec un suffixe différent selon qu'elle est négative ou non
		/// </summary>
		internal static String FormatSignedTimeSpan(TimeSpan timeSpan)
		{
			String timeStampFormat = StreamStateHolder.GetString(-2038074354);
			// Zero counts as non-negative and gets the non-negative suffix.
			String suffix = timeSpan < TimeSpan.Zero ? StreamStateHolder.GetString(-2038074319) : StreamStateHolder.GetString(-2038074306);

			return timeSpan.ToString(String.Format(timeStampFormat, suffix));
		}

		/// <summary>
		/// Retourne la date locale, ou la date UTC convertie en heure locale, ou à défaut l'heure locale du serveur
		/// </summary>
		internal static DateTime ResolveLocalTime(DateTime? local, DateTime? utc, WorkflowContext workflowContext)
		{
			// A local value is returned unchanged, with no conversion applied.
			if (local != null)
			{
				return local.GetValueOrDefault();
			}

			if (utc != null)
			{
				// ToLocalTime uses the machine time zone, not the configured one.
				return utc.Value.ToLocalTime();
			}

			return GetServerLocal(workflowContext);
		}

		/// <summary>
		/// Retourne la date UTC, ou la date locale du serveur convertie en UTC, ou à défaut l'heure du serveur en UTC
		/// </summary>
		internal static DateTime ResolveUtcTime(DateTime? local, DateTime? utc, WorkflowContext workflowContext)
		{
			// UTC wins over local here, the reverse order from ResolveLocalTime.
			if (utc != null)
			{
				return utc.GetValueOrDefault();
			}

			if (local != null)
			{
				return GetUtcFromServerLocal(local.Value, workflowContext);
			}

			return GetServerLocal(workflowContext).ToUniversalTime();
		}

		/// <summary>
		/// Retourne la date au format JSON "/Date(millisecondes+hhmm)/" en tenant compte du décalage horaire fourni
		/// </summary>
		internal static String ToMicrosoftJsonDate(DateTime dateTimestamp, TimeSpan ecartTimestamp)
		{
			// 64 characters leave room for the longest result: 6 for the prefix, up to 20 for a
			// long, 5 for the offset and 2 for the suffix, which is 33.
			const int Longueur = 64;
			Int32 cur = 0;
			var cs = new Char[Longueur];

			String prefix = "/Date(";
			prefix.CopyTo(0, cs, cur, 6);
			cur += 6;

			long temp = dateTimestamp.GetCUnixDtNouvellePrecisionParTimestamp(ecartTimestamp);

			String timestamp = temp.ToString(CultureInfo.InvariantCulture);
			timestamp.CopyTo(0, cs, cur, timestamp.Length);
			cur += timestamp.Length;

			// UTC values get no offset. Unspecified MinValue and MaxValue also get none, matching
			// GetUtcTicks, which leaves those two unshifted.
			switch (dateTimestamp.Kind)
			{
				case DateTimeKind.Unspecified:
					if (dateTimestamp != DateTime.MaxValue
						&& dateTimestamp != DateTime.MinValue)
					{
						cur = FormatTimeZoneTimestampAdditionne(cs, cur, ecartTimestamp);
					}
					break;
				case DateTimeKind.Local:
					cur = FormatTimeZoneTimestampAdditionne(cs, cur, ecartTimestamp);
					break;
				case DateTimeKind.Utc:
					break;
			}

			String suffix = ")/";
			suffix.CopyTo(0, cs, cur, 2);
			cur += 2;

			return new string(cs, 0, cur);
		}

		/// <summary>
		/// Ajoute le décalage horaire du timestamp au buffer de sortie
		/// </summary>
		/// <returns>
		/// Valeur mise à jour de la position actuelle
		/// </returns>
		private static Int32 FormatTimeZoneTimestampAdditionne(IList<Char> timeZone, Int32 cur, TimeSpan ecartTimestamp)
		{
			if (ecartTimestamp.Ticks < 0)
			{
				timeZone[cur++] = '-';
			}
			else
			{
				timeZone[cur++] = '+';
			}

			// The sign is written separately, so only the magnitudes are used here. For example,
			// an offset of -05:30 gives Hours -5 and Minutes -30, written as "-0530". Whole days
			// in the offset are ignored.
			Int32 hourDiff = Math.Abs(ecartTimestamp.Hours);
			FormatAddZeroDigitTimestampAdditionne(timeZone, cur, hourDiff, 2);
			cur += 2;

			Int32 minDiff = Math.Abs(ecartTimestamp.Minutes);
			FormatAddZeroDigitTimestampAdditionne(timeZone, cur, minDiff, 2);
			cur += 2;

			return cur;
		}

		/// <summary>
		/// Formatte le timestamp avec un 0 rajouté
		/// </summary>
		private static void FormatAddZeroDigitTimestampAdditionne(IList<Char> timeZone, Int32 cur, Int32 value, Int32 length)
		{
			while (--length >= 0)
			{
				// Digits are written right to left and padded with zeros. For example, 5 with a
				// length of 2 gives "05". Digits beyond the length are dropped.
				timeZone[cur + length] = (Char)(value % 10 + (Int32)'0');
				value /= 10;
			}
		}

		/// <summary>
		/// Retourne le nombre de millisecondes depuis l'époque Unix, décalage horaire retiré
		/// </summary>
		private static long GetCUnixDtNouvellePrecisionParTimestamp(this DateTime dt, TimeSpan ecartTimestamp)
		{
			return TicksToUnixMilliseconds(GetUtcTicks(dt, ecartTimestamp));
		}

		/// <summary>
		/// Convertit un nombre de ticks en millisecondes depuis l'époque Unix
		/// </summary>
		private static long TicksToUnixMilliseconds(long paramDTEnTimestamp)
		{
			long milliSeconde = paramDTEnTimestamp;

			// 621355968000000000 is the tick count at 1970-01-01, and there are 10000 ticks per
			// millisecond. Integer division truncates toward zero, so dates before 1970 round
			// toward the epoch.
			long unixMilliseconds = (milliSeconde - 621355968000000000L) / 10000L;

			return unixMilliseconds;
		}

		/// <summary>
		/// Retourne les ticks de la date une fois le décalage horaire retiré, bornés aux valeurs admises par DateTime
		/// </summary>
		private static long GetUtcTicks(DateTime datetime, TimeSpan timestamp)
		{
			// UTC values and the MinValue/MaxValue sentinels keep their ticks. Only other kinds
			// have the offset removed.
			if (datetime.Kind == DateTimeKind.Utc || datetime == DateTime.MaxValue || datetime == DateTime.MinValue)
			{
				return datetime.Ticks;
			}
			else
			{
				// A positive offset moves the value back. For example, 12:00 with +02:00 gives
				// 10:00 in ticks.
				long w = datetime.Ticks - timestamp.Ticks;
				// 3155378975999999999 is DateTime.MaxValue.Ticks. The result is clamped to the
				// range 0 to that value so that subtracting the offset can never leave DateTime's
				// range.
				if (w > 3155378975999999999L)
				{
					return 3155378975999999999L;
				}
				else
				{
					return (w >= 0L) ? w : 0L;
				}
			}
		}
	}
}
