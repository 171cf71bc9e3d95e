/*
 * Filters, smooths and forwards incoming GPS fixes for the engine. ProcessIncomingPosition is the
 * entry point. It guards against reentry with an interlocked flag, clamps the algorithm
 * thresholds, and rejects fixes on satellite count, date, speed and accuracy. It then weights each
 * accepted fix and branches on speed. Slow fixes are pooled in a list of at most 16, and their
 * weighted average is pushed once the update interval has passed since the last delivery, while
 * faster fixes end collection and are pushed directly after the polling interval. PushPosition is
 * the single exit: it checks engine state, snaps near-duplicate coordinates, stamps the
 * constructor id, records the position and invokes the registered callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.API.DispatchLegacyGeolocation;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchOpenGeolocation;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Serializable;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Controllers
{
	public partial class GlobalPositioningSystemController
	{
		#region Fields

		/// <summary>
		/// Null means unset and -1 marks the device as disabled; GeolocationDeviceId reports both
		/// cases as 0.
		/// </summary>
		private int? _deviceId;
		private String _constructorId;
		private GpsStatusEnum _status;
		/// <summary>
		/// Holds the satellite minimum saved by Algorithme_GpsProblems_Process before it lowers the
		/// minimum to 4, so the old value can be restored when reception recovers.
		/// </summary>
		private int? _minimumSatellite5;
		/// <summary>
		/// Backs the polling interval in seconds, which throttles direct pushes and, divided by 12,
		/// sets the device polling delay.
		/// </summary>
		private int _algorithmeGps_collecteMaariInSecond;
		/// <summary>
		/// Backs the update interval in seconds, which throttles pushes of averaged positions;
		/// StartListenerLocationUpdates sets it to twice the polling interval.
		/// </summary>
		private int _algorithmeGps_collecteInSecond;
		private int _algorithmeGps_minimumSpeedInKmParHour;
		private int _algorithmeGps_maximumSpeedInKmParHour;
		private bool _algorithme_isLogsDebug;
		/// <summary>
		/// Position most recently passed through PushPosition's engine checks; it is used to snap
		/// near-identical fixes and to time the poor-reception rule.
		/// </summary>
		private Position _lastGoodGpsPosition;
		/// <summary>
		/// Most recent raw fix, stored before any filtering.
		/// </summary>
		private Position _lastSkippedGpsPosition;
		/// <summary>
		/// True while slow fixes are being pooled; AlgoGpsIsNotMarching clears it, and the next
		/// slow fix sets it again without being pooled.
		/// </summary>
		private bool _isCollecting;
		/// <summary>
		/// 0 when idle and 1 while ProcessIncomingPosition runs; it is changed only through
		/// Interlocked, so overlapping fixes are dropped rather than queued.
		/// </summary>
		private int _pushPositionBusyLocker;
		private PushPositionHandling _onPushPositionHandling;
		/// <summary>
		/// UTC time of the last callback invocation; MinValue means none yet, which lets the first
		/// candidate push through at once.
		/// </summary>
		private DateTime _futureListProcess_lastRun = DateTime.MinValue;
		/// <summary>
		/// Acquisition date of the last fix that finished processing; each later fix must be
		/// strictly newer.
		/// </summary>
		private DateTime _lastAcquisitionDateUtc = DateTime.MinValue;
		/// <summary>
		/// Weighted slow fixes that AlgoCalculPositionMoyenne averages; AlgoGpsIsMarching trims it
		/// to 16 entries.
		/// </summary>
		private List<Position> _algorithme_pipGpsList = new List<Position>();

		#endregion

		#region Const

		/// <summary>
		/// Accuracy thresholds in meters that AlgoCheckPip uses to add or remove weight.
		/// </summary>
		internal const decimal FactorThree = 3.0m;
		internal const decimal FactorFour = 4.0m;
		internal const decimal FactorSix = 6.0m;
		internal const decimal FactorEight = 8.0m;
		internal const decimal FactorNine = 9.0m;
		internal const decimal FactorTen = 10.0m;
		/// <summary>
		/// 22 m in kilometers: a new fix closer than this to the last pushed position takes over
		/// that position's coordinates.
		/// </summary>
		private const decimal algo_geoloc_distanceRapprochementInKm = 0.022m;
		/// <summary>
		/// 170 m in kilometers, divided by the pool size to get how far a slow fix may be from the
		/// pool average; with 4 pooled fixes the tolerance is 0.0425 km.
		/// </summary>
		private const decimal algo_geoloc_ecartMaximumMoyenneInKm = 0.17m;
		/// <summary>
		/// 50 m in kilometers: a fix at or below 8 km/h that is nearer than this to the pool
		/// average keeps collection running.
		/// </summary>
		private const decimal algo_geoloc_distanceArretInKm = 0.050m;

		#endregion

		#region Properties

		/// <summary>
		/// Defaults are collecting on, 30 s polling, 60 s update, 5 satellites, a speed range of 0
		/// to 200 km/h and a status of not ready.
		/// </summary>
		internal GlobalPositioningSystemController()
		{
			SetCollecting(true);
			this.SetPollingIntervalSeconds(30);
			SetUpdateIntervalSeconds(60);
			MinimumSatellite = 5;
			SetMinimumSpeed(0);
			SetMaximumSpeed(200);
			this.SetGpsStatus(GpsStatusEnum.OffOrNorReady);
		}

		public static int DeviceLocationUpdatesMinimumDistanceInMeters => 0;

		internal int? GetDeviceId() => this._deviceId;

		internal void SetDeviceId(int? deviceId) => this._deviceId = deviceId;

		internal String GetConstructorId() => this._constructorId;

		internal void SetConstructorId(String constructorId) => this._constructorId = constructorId;

		#region Properties used by the algorithm

		internal GpsStatusEnum GetGpsStatus() => this._status;

		internal void SetGpsStatus(GpsStatusEnum status) => this._status = status;

		/// <summary>
		/// Indique si le dispositif est actif, c'est-à-dire que son statut ne soit pas OffOrNorReady
		/// </summary>
		/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		public bool IsActive => this.GetGpsStatus() != GpsStatusEnum.OffOrNorReady && this.GetGpsStatus() != GpsStatusEnum.OffOrFailed;

		/// <summary>
		/// Renvoie un valeur indiquant si l'appareil de geoloc est désactivé
		/// </summary>
		/// <value><c>true</c> if is device disabled; otherwise, <c>false</c>.</value>
		public bool IsDeviceDisabled
		{
			get
			{
				// An unset id is not treated as disabled.
				if (this.GetDeviceId().HasValue == false)
					return false;

				return this.GetDeviceId().Value == -1;
			}
		}
		/// <summary>
		/// Identifiant de l'appareil de geoloc
		/// </summary>
		/// <value>The gps device identifier.</value>
		public int GeolocationDeviceId
		{
			get
			{
				// PushPosition invokes the callback only when this value is positive, so both an
				// unset id and -1 block delivery.
				if (this.GetDeviceId().HasValue == false || this.IsDeviceDisabled)
					return 0;

				return this.GetDeviceId().Value;
			}
		}

		/// <summary>
		/// Renvoie l'identifiant constructeur du contrôleur, à défaut celui du moteur
		/// </summary>
		/// <param name="context">context</param>
		/// <returns>String</returns>
		internal static String BuildConstructorUniqueId(WorkflowContext context)
		{
			// Takes the controller's id first and the engine's id second, then applies the option
			// overrides in ResolveConstructorId.
			String constructorId = ParsingTools.FirstNonBlank(new String[] { WorkflowManager.GetGpsController(context).GetConstructorId(), WorkflowEngine.ConstructorId });
			return ResolveConstructorId(constructorId, context);
		}

		/// <summary>
		/// Renvoie l'identifiant constructeur, forcé ou préfixé par le code licence selon les options
		/// </summary>
		/// <param name="constructorId">constructorId</param>
		/// <param name="context">context</param>
		/// <returns>String</returns>
		internal static String ResolveConstructorId(String constructorId, WorkflowContext context)
		{
			// A non-blank forced id always wins, even when the given id is null.
			if (context.Engine.Options.DispatchGeoloc.ConstructorIdForce.IsNullOrWhiteSpace() == false)
				return context.Engine.Options.DispatchGeoloc.ConstructorIdForce;
			if (constructorId.IsNullOrWhiteSpace())
				return null;
			// With licence code L and id 42 the result is "L_42"; without the per-licence option
			// the id is returned unchanged.
			if (context.Engine.Options != null && context.Engine.Options.DispatchGeoloc.CreerUnBoitierParLicence)
				return String.Format(CultureInfo.InvariantCulture, "{0}_{1}", context.Engine.Options.CodeLicence, constructorId);

			return constructorId;
		}

		/// <summary>
		/// Calcule la distance orthodromique en kilomètres.
		/// </summary>
		/// <returns>The distance in kilometers.</returns>
		/// <param name="latitude1">Latitude1.</param>
		/// <param name="longitude1">Longitude1.</param>
		/// <param name="latitude2">Latitude2.</param>
		/// <param name="longitude2">Longitude2.</param>
		internal static FlowNumeric HaversineDistance(
			FlowNumeric latitude1,
			FlowNumeric longitude1,
			FlowNumeric latitude2,
			FlowNumeric longitude2)
		{
			try
			{
				// Spherical law of cosines: the cosine of the central angle comes from both
				// latitudes and the longitude difference.
				FlowNumeric deltaLongitude = longitude1 - longitude2;
				FlowNumeric arcCos = (FlowNumeric)(Math.Sin((double)MathAndUnitTools.DegreesToRadians(latitude1)) * Math.Sin((double)MathAndUnitTools.DegreesToRadians(latitude2)) + Math.Cos((double)MathAndUnitTools.DegreesToRadians(latitude1)) * Math.Cos((double)MathAndUnitTools.DegreesToRadians(latitude2)) * Math.Cos((double)MathAndUnitTools.DegreesToRadians(deltaLongitude)));

				// A null result from the conversion yields a distance of zero.
				if (arcCos == null)
					return FlowNumeric.Zero;

				// The angle is converted to degrees, multiplied by 60 for nautical miles, then by
				// 1.1515 for statute miles, then by 1.609344 for kilometers; one degree of
				// latitude gives about 111.19 km.
				arcCos = (FlowNumeric)Math.Acos((double)arcCos);
				arcCos = MathAndUnitTools.RadiansToDegrees(arcCos);
				arcCos = arcCos * (FlowNumeric)60.0m * (FlowNumeric)1.1515m;
				arcCos *= (FlowNumeric)1.609344m;

				return arcCos;
			}
			catch (Exception)
			{
				// Any failure in the math or the conversions is reported as zero distance, so
				// callers see the two points as coincident.
				return FlowNumeric.Zero;
			}
		}

		/// <summary>
		/// Returns kilometers between two positions and throws if either position is null.
		/// </summary>
		internal static FlowNumeric DistanceBetween(Position p1, Position p2)
		{
			if (p1 == null)
				throw new ArgumentNullException(nameof(p1));
			if (p2 == null)
				throw new ArgumentNullException(nameof(p2));
			return HaversineDistance(p1.Latitude, p1.Longitude, p2.Latitude, p2.Longitude);
		}

		/// <summary>
		/// Signature of the callback that receives each position PushPosition delivers.
		/// </summary>
		public delegate void PushPositionHandling(Position position);

		/// <summary>
		/// Milliseconds the since first january1970 T o UTC.
		/// </summary>
		/// <returns>The since first january1970 T o UTC.</returns>
		/// <param name="time">Time.</param>
		public static DateTime MillisecondsSinceFirstJanuary1970ToUtc(long time) =>
			new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);

		/// <summary>
		/// Convertie des mètres par secondes en décimal en km/h
		/// </summary>
		/// <param name="meterBySeconds">Meter by seconds.</param>
		public static FlowNumeric MeterBySecondToKmByHour(
			FlowNumeric meterBySeconds) =>
			(FlowNumeric)((decimal)meterBySeconds / 0.277m);

		#endregion
		#region Private Statics

		private static Boolean GeolocationPrivacyMode(WorkflowContext context)
		{
			// Missing options or a missing geolocation section leave privacy mode off.
			if (context.Engine.Options == null || context.Engine.Options.DispatchGeoloc == null)
				return false;

			// When this is true, ProcessIncomingPosition skips filtering and averaging and
			// throttles raw fixes by the polling interval.
			return context.Engine.Options.DispatchGeoloc.DesactiverAlgorithmeGps;
		}

		#endregion

		#endregion

		#region Methods

		#region Private

		/// <summary>
		/// Writes the rejection reason only in verbose or debug mode, so rejections are otherwise
		/// silent.
		/// </summary>
		private void LogPositionIgnored(Position position, string reason, WorkflowContext context)
		{
			if (WorkflowConfiguration.GeolocationVerboseMode || IsDebugMode())
				LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038022291), position, reason), context);
		}

		private void PushPosition(Position position, WorkflowContext context)
		{
			// The engine checks run in order: initialized, geolocated, and session privacy. Each
			// returns silently, logging only in verbose mode.
			if (!Extension.IsInitialized(context.Engine))
			{
				if (WorkflowConfiguration.GeolocationVerboseMode)
					LoggingTools.LogDebug(StreamStateHolder.GetString(-2038022347), context);
				return;
			}

			if (!context.Engine.IsGeolocated)
			{
				if (WorkflowConfiguration.GeolocationVerboseMode)
					LoggingTools.LogDebug(StreamStateHolder.GetString(-2038023959), context);
				return;
			}

			if (context.Engine.GetLocalizationService().GetSession(RequestApiDestinationEnum.DispatchMobile).GeolocationPrivacyMode)
			{
				if (WorkflowConfiguration.GeolocationVerboseMode)
					LoggingTools.LogDebug(StreamStateHolder.GetString(-2038024013), context);
				return;
			}

			// Une position très proche de la dernière envoyée reprend ses coordonnées
			if (GetLastPosition() != null && DistanceBetween(position, GetLastPosition()) < (FlowNumeric)algo_geoloc_distanceRapprochementInKm)
			{
				// The passed object is changed in place, so any pool entry or caller holding it
				// sees the snapped coordinates.
				position.Longitude = GetLastPosition().Longitude;
				position.Latitude = GetLastPosition().Latitude;
			}

			// The last position is recorded before the callback checks, so snapping and
			// poor-reception timing use it even when no callback fires.
			position.ConstructorId = BuildConstructorUniqueId(context);
			SetLastPosition(position);

			// Delivery needs a positive device id and a registered callback; otherwise only a
			// debug line records both values.
			if (GeolocationDeviceId > 0 && _onPushPositionHandling != null)
			{
				if (!context.Engine.GetLocalizationService().IsTrackingAllowed())
				{
					this.LogPositionIgnored(position, StreamStateHolder.GetString(-2038024084), context);
					return;
				}

				if (WorkflowConfiguration.GeolocationVerboseMode || IsDebugMode())
					LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038024181), position), context);

				_onPushPositionHandling.Invoke(position);
				// The throttle time advances only after a real callback, so refused pushes do not
				// delay the next attempt.
				_futureListProcess_lastRun = DateTime.UtcNow;
				return;
			}

			if (WorkflowConfiguration.GeolocationVerboseMode || IsDebugMode())
				LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2038023735), GeolocationDeviceId, _onPushPositionHandling == null), context);
		}

		/// <summary>
		/// Determine si le GpsPosition peut continuer à l'algorithme de positionnement
		/// </summary>
		/// <param name="position">position</param>
		/// <param name="context">context</param>
		/// <returns><c>true</c> if the specified gpsPosition is acceptable; otherwise, <c>false</c>.</returns>
		private bool IsPositionAcceptable(Position position, WorkflowContext context)
		{
			// Checks run in this order, and the first failure logs its reason and returns false:
			// satellites, date, speed present, speed minimum, speed maximum, accuracy.
			if (position.FixedSatelliteCount < MinimumSatellite)
			{
				this.LogPositionIgnored(position, string.Format(CultureInfo.InvariantCulture, "nombre d'overlay satellite '{0}' trop bas, le nombre minimum être '{1}'", position.FixedSatelliteCount, MinimumSatellite), context);
				return false;
			}

			if (this.IsAcquisitionDateAcceptable(position, context) == false)
				return false;

			// A null speed is rejected here, so the speed branches in ProcessIncomingPosition
			// always see a value outside privacy mode.
			if (position.SpeedInKmByHour == null)
			{
				this.LogPositionIgnored(position, "la propriété SpeedInKmHeure est null", context);
				return false;
			}

			if (position.SpeedInKmByHour.Value < (decimal)this.GetMinimumSpeed())
			{
				this.LogPositionIgnored(position, string.Format(CultureInfo.InvariantCulture, "la vitesse {0} en km/h est inférieur à la limite zéro {1}", position.SpeedInKmByHour, this.GetMinimumSpeed()), context);
				return false;
			}

			if (position.SpeedInKmByHour.Value > (decimal)this.GetMaximumSpeed())
			{
				this.LogPositionIgnored(position, string.Format(CultureInfo.InvariantCulture, "la vitesse {0} en km/h est supérieur à la limite zéro {1}", position.SpeedInKmByHour, this.GetMaximumSpeed()), context);
				return false;
			}

			// A null accuracy passes; anything above 15 m is rejected.
			if (position.AccuracyInMeters != null && position.AccuracyInMeters > (FlowNumeric)15)
			{
				this.LogPositionIgnored(position, string.Format(CultureInfo.InvariantCulture, "la précision {0} en mètres est supérieur à la limite {1}", position.AccuracyInMeters, 15), context);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Determine si la date d'acquisition du GpsPosition est valide et postérieure à la dernière traitée
		/// </summary>
		/// <param name="position">position</param>
		/// <param name="context">context</param>
		/// <returns><c>true</c> if the acquisition date is acceptable; otherwise, <c>false</c>.</returns>
		private bool IsAcquisitionDateAcceptable(Position position, WorkflowContext context)
		{
			// The default values MinValue and MaxValue are treated as invalid dates.
			if (position.AcquisitionDateUtc <= DateTime.MinValue || position.AcquisitionDateUtc >= DateTime.MaxValue)
			{
				this.LogPositionIgnored(position, string.Format(CultureInfo.InvariantCulture, "La date d'acquisition {0} est invalide.", position.AcquisitionDateUtc), context);
				return false;
			}
			// Equal timestamps are rejected too, so the same fix delivered twice is processed only
			// once.
			if (position.AcquisitionDateUtc <= this._lastAcquisitionDateUtc)
			{
				this.LogPositionIgnored(position, string.Format(CultureInfo.InvariantCulture, "La date d'acquisition {0} est inférieur à ou égale à la dernière position valide {1}.", position.AcquisitionDateUtc, this._lastAcquisitionDateUtc), context);
				return false;
			}

			return true;
		}
		/// <summary>
		/// Réinitialiser les variables de l'algorithme aux seuils
		/// </summary>
		private void ResetAlgorithmSettingsToBounds()
		{
			// Runs before filtering on each fix and only raises values below the bounds; a minimum
			// of 5 is left alone and a lowered 4 is kept.
			if (MinimumSatellite < 4)
				MinimumSatellite = 4;
			if (this.GetMinimumSpeed() < 0)
				this.SetMinimumSpeed(0);
			if (this.GetMaximumSpeed() > 200)
				this.SetMaximumSpeed(200);
		}

		/// <summary>
		/// Calcule la position moyenne pondérée des positions collectées.
		/// </summary>
		/// <returns>The average position.</returns>
		private Position AlgoCalculPositionMoyenne()
		{
			// Returns null when nothing has been pooled.
			if (this._algorithme_pipGpsList.IsCollectionNullOrEmpty())
				return null;

			PositionAccumulator p = new PositionAccumulator();
			DateTime lastMaxAcquisition = DateTime.MinValue;

			// Each measure is summed as value times position weight. Altitude, bearing and
			// accuracy keep their own weight totals because they may be null, and the latest
			// acquisition date is kept.
			foreach (Position gpsPosition in this._algorithme_pipGpsList)
			{
				if (gpsPosition.AcquisitionDateUtc > lastMaxAcquisition)
					lastMaxAcquisition = gpsPosition.AcquisitionDateUtc;

				// With weights 10 and 30 at longitudes 2.0 and 2.4, the sums give (20 + 72) / 40 =
				// 2.3 once divided.
				p.weightedLongitude = (double)((FlowNumeric)p.weightedLongitude + gpsPosition.Longitude * (FlowNumeric)gpsPosition.GetWeight());
				p.weightedLatitude = (double)((FlowNumeric)p.weightedLatitude + gpsPosition.Latitude * (FlowNumeric)gpsPosition.GetWeight());
				p.weightedSatellites += gpsPosition.FixedSatelliteCount * gpsPosition.GetWeight();
				// Speed and altitude sums are truncated to int on each addition, so fractional
				// parts are lost at every step.
				p.weightedSpeed = (int)((FlowNumeric)p.weightedSpeed +
				                        (gpsPosition.SpeedInKmByHour ?? (FlowNumeric)0) * (FlowNumeric)gpsPosition.GetWeight());

				if (gpsPosition.SeaLevelAltitudeInMeters != null)
				{
					p.weightedAltitude = (int)((FlowNumeric)p.weightedAltitude + (FlowNumeric)gpsPosition.GetWeight() *
						gpsPosition.SeaLevelAltitudeInMeters);
					p.altitudeWeight += gpsPosition.GetWeight();
				}

				if (gpsPosition.BearingInDegrees != null)
				{
					p.weightedBearing = (double)((FlowNumeric)p.weightedBearing +
					                             (FlowNumeric)gpsPosition.GetWeight() * gpsPosition.BearingInDegrees);
					p.bearingWeight += gpsPosition.GetWeight();
				}

				if (gpsPosition.AccuracyInMeters != null)
				{
					p.weightedAccuracy = (double)((FlowNumeric)p.weightedAccuracy +
					                              (FlowNumeric)gpsPosition.GetWeight() * gpsPosition.AccuracyInMeters);
					p.accuracyWeight += gpsPosition.GetWeight();
				}

				p.totalWeight += gpsPosition.GetWeight();
			}

			return this.AlgoCalculPositionMoyenne(p, lastMaxAcquisition);
		}

		/// <summary>
		/// Construit la position moyenne à partir des sommes pondérées.
		/// </summary>
		/// <returns>The average position.</returns>
		/// <param name="p">P.</param>
		/// <param name="lastMaxAcquisition">Last max acquisition.</param>
		private Position AlgoCalculPositionMoyenne(PositionAccumulator p, DateTime lastMaxAcquisition)
		{
			// Zero totals are replaced by 1 so the divisions are defined; with no altitudes the
			// average altitude is 0.
			if (p.totalWeight <= 0)
				p.totalWeight = 1;
			if (p.altitudeWeight <= 0)
				p.altitudeWeight = 1;
			if (p.bearingWeight <= 0)
				p.bearingWeight = 1;
			if (p.accuracyWeight <= 0)
				p.accuracyWeight = 1;

			// The satellite count uses integer division, so a weighted sum of 130 over a weight of
			// 27 gives 4.
			Position averagePosition = new Position
			{
				Longitude = (FlowNumeric)(p.weightedLongitude / p.totalWeight),
				Latitude = (FlowNumeric)(p.weightedLatitude / p.totalWeight),
				AcquisitionDateUtc = lastMaxAcquisition,
				SeaLevelAltitudeInMeters = (FlowNumeric)(p.weightedAltitude / p.altitudeWeight),
				FixedSatelliteCount = p.weightedSatellites / p.totalWeight,
				SpeedInKmByHour = (FlowNumeric)(p.weightedSpeed / p.totalWeight)
			};

			// The average's weight is the mean weight per pooled fix, using integer division.
			averagePosition.SetWeight(p.totalWeight / this._algorithme_pipGpsList.Count);

			// Bearing is a weighted arithmetic mean taken modulo 360 and truncated to a short;
			// weights 1 and 3 on 100 and 200 give 175.
			averagePosition.BearingInDegrees =
				(FlowNumeric)(short)(p.weightedBearing / p.bearingWeight % 360d);

			averagePosition.AccuracyInMeters = (FlowNumeric)(p.weightedAccuracy / p.accuracyWeight);

			GlobalPositioningSystemController.Position averagePositionPart2 = averagePosition;

			// Valeurs limites de l'altitude = Mer Morte et l'Everest
			if (averagePositionPart2.SeaLevelAltitudeInMeters < (FlowNumeric)(-422))
				averagePositionPart2.SeaLevelAltitudeInMeters = (FlowNumeric)(-422);
			else if (averagePositionPart2.SeaLevelAltitudeInMeters > (FlowNumeric)8848)
				averagePositionPart2.SeaLevelAltitudeInMeters = (FlowNumeric)8848;

			return averagePositionPart2;
		}

		/// <summary>
		/// Traite une position reçue à vitesse faible : collecte et envoi de la position moyenne.
		/// </summary>
		/// <param name="position">position</param>
		/// <param name="context">context</param>
		private void AlgoGpsIsMarching(Position position, WorkflowContext context)
		{
			// The first slow fix after a fast phase only restarts collection and is not pooled.
			if (this.IsCollecting() == false)
			{
				this.SetCollecting(true);
				return;
			}

			// Below 3 pooled fixes, a fix is added without a check; from 3 on, it must lie near
			// the current average.
			if (_algorithme_pipGpsList.Count >= 3)
			{
				Position averagePosition = AlgoCalculPositionMoyenne();

				// Distance entre la position reçue et la position moyenne calculée
				FlowNumeric distanceInMeters =
					GlobalPositioningSystemController.DistanceBetween(position, averagePosition);

				// The tolerance shrinks as the pool grows: 10 pooled fixes give 0.17 / 10 = 0.017,
				// in the same unit that DistanceBetween returns.
				FlowNumeric diffTolerancePipGpsListSplitNumberInMeters =
					(FlowNumeric)(algo_geoloc_ecartMaximumMoyenneInKm /
					              (decimal)this._algorithme_pipGpsList.Count);

				if (distanceInMeters > diffTolerancePipGpsListSplitNumberInMeters)
				{
					LogPositionIgnored(position,
						string.Format(CultureInfo.InvariantCulture, "EnMarche, la distance des gpsNets et la position moyenne calculée '{0}' dépasse la différence permise '{1}' m", distanceInMeters, diffTolerancePipGpsListSplitNumberInMeters), context);
					return;
				}

				_algorithme_pipGpsList.Add(position);

				// The average is pushed if no callback has fired yet or if more than the update
				// interval has passed; with 60 s, a fix 61 s after the last delivery triggers a
				// push.
				if (this._futureListProcess_lastRun == DateTime.MinValue ||
				    Math.Abs(DateTimeExtensions.SecondsFromUtcNow(this._futureListProcess_lastRun)) >
				    this.GetUpdateIntervalSeconds())
				{
					PushPosition(AlgoCalculPositionMoyenne(), context);
				}
			}
			else
			{
				_algorithme_pipGpsList.Add(position);
			}

			// In developer mode, the raw fix is also pushed until the first callback fires.
			if (WorkflowConfiguration.DeveloperMode && this._futureListProcess_lastRun == DateTime.MinValue)
			{
				PushPosition(position, context);
			}

			// Above 16 entries, the list is sorted by satellites and then by recency, and
			// everything after the first 16 is dropped; with 17 entries, the oldest fix with the
			// fewest satellites goes.
			if (_algorithme_pipGpsList.Count <= 16)
				return;

			// On garde les positions avec le plus de satellites, puis les plus récentes
			this._algorithme_pipGpsList = this._algorithme_pipGpsList.OrderByDescending(x => x.FixedSatelliteCount)
				.ThenByDescending(x => x.AcquisitionDateUtc).ToList();

			this._algorithme_pipGpsList.RemoveRange(16, _algorithme_pipGpsList.Count - 16);
		}

		/// <summary>
		/// Traite une position reçue à vitesse élevée : envoi direct de la position.
		/// </summary>
		/// <param name="position">position</param>
		/// <param name="context">context</param>
		private void AlgoGpsIsNotMarching(Position position, WorkflowContext context)
		{
			// While collecting, a fast fix ends collection without being pushed, unless it is at
			// or below 8 km/h (or null) and within 50 m of the average; in that case it is ignored
			// and collection continues.
			if (this.IsCollecting())
			{
				if (_algorithme_pipGpsList.Count > 0)
				{
					if (position.SpeedInKmByHour == null ||
					    position.SpeedInKmByHour.Value <= 8m)
					{
						// Si la position est encore trop proche de la position moyenne, on attend.
						Position averagePosition = AlgoCalculPositionMoyenne();

						if (GlobalPositioningSystemController.DistanceBetween(position, averagePosition) < (FlowNumeric)algo_geoloc_distanceArretInKm)
						{
							return;
						}
					}
				}

				SetCollecting(false);
				return;
			}

			// Outside collection, the pool is emptied and the fix is pushed if the polling
			// interval has passed since the last callback.
			_algorithme_pipGpsList.Clear();

			if (this._futureListProcess_lastRun == DateTime.MinValue ||
			    Math.Abs(DateTimeExtensions.SecondsFromUtcNow(this._futureListProcess_lastRun)) >
			    this.GetPollingIntervalSeconds())
			{
				PushPosition(position, context);
			}
		}

		/// <summary>
		/// Calcule le poids de la position selon la taille de la liste, les satellites et la précision.
		/// </summary>
		/// <param name="position">Position.</param>
		private void AlgoCheckPip(Position position)
		{
			// Weight is pool size plus 4 per satellite above the minimum minus one, adjusted for
			// accuracy. Pool 5, 7 satellites, minimum 5 and 3.5 m give 5 + 12 + 2 = 19.
			position.SetWeight(this._algorithme_pipGpsList.Count);
			position.SetWeight(position.GetWeight() + (position.FixedSatelliteCount - this.MinimumSatellite + 1) * 4);

			if (position.AccuracyInMeters != null)
			{
				if (position.AccuracyInMeters >= (FlowNumeric)FactorTen)
					position.SetWeight(position.GetWeight() - 3);
				else if (position.AccuracyInMeters >= (FlowNumeric)FactorNine)
					position.SetWeight(position.GetWeight() - 2);
				else if (position.AccuracyInMeters >= (FlowNumeric)FactorEight)
					position.SetWeight(position.GetWeight() - 1);

				if (position.AccuracyInMeters <= (FlowNumeric)FactorThree)
					position.SetWeight(position.GetWeight() + 3);
				else if (position.AccuracyInMeters <= (FlowNumeric)FactorFour)
					position.SetWeight(position.GetWeight() + 2);
				else if (position.AccuracyInMeters <= (FlowNumeric)FactorSix)
					position.SetWeight(position.GetWeight() + 1);
			}

			// The weight is floored at 1 so every fix counts in the average.
			if (position.GetWeight() < 1)
				position.SetWeight(1);
		}


		/// <summary>
		/// Lu the get device polling interval in milliseconds.
		/// </summary>
		/// <returns>The get device polling interval in milliseconds.</returns>
		public int GetDevicePollingIntervalInMilliseconds()
		{
			// The polling interval divided by 12 is clamped to between 2 and 6 seconds: 30 s gives
			// 2 and 90 s gives 7, clamped to 6, then converted to milliseconds.
			int interval = this.GetPollingIntervalSeconds() / 12;

			if (interval < 2)
				interval = 2;
			else if (interval > 6)
				interval = 6;

			return (int)MathAndUnitTools.IntSecondToMs(interval);
		}

		#region V3

		private void Algorithme_GpsProblems_Process(WorkflowContext context)
		{
			// When the minimum is not 4, a missing last position or one older than four polling
			// intervals (120 s at 30 s polling) lowers the minimum to 4 and saves the old value.
			if (MinimumSatellite != 4)
			{
				if (this.GetLastPosition() == null || DateTimeExtensions.SecondsFromUtcNow(this.GetLastPosition().AcquisitionDateUtc) >
				    this.GetPollingIntervalSeconds() * 4)
				{
					this._minimumSatellite5 = MinimumSatellite;
					MinimumSatellite = 4;
					if (this.IsDebugMode())
						LoggingTools.LogDebug($@"Le Gps n'est plus bon, on baisse le niveau de précision de {this._minimumSatellite5} à {MinimumSatellite}", context);
					return;
				}
			}

			// Once the minimum is already 4 or reception has recovered, the saved minimum is
			// restored, or 5 if none was saved. ResetAlgorithmSettingsToBounds raises any value
			// below 4 back to 4 on every fix, so a lowered 4 is kept by that reset.
			MinimumSatellite = this._minimumSatellite5 ?? 5;
			if (this.IsDebugMode())
				LoggingTools.LogDebug($@"Le Gps s'est amélioré, on hausse le niveau de précision à {MinimumSatellite}", context);
		}
		#endregion
		#endregion
		#region Internal

		/// <summary>
		/// Applique l'algorithme de mauvaise réception GPS s'il est activé dans les options
		/// </summary>
		/// <param name="context">context</param>
		internal void ApplyPoorReceptionRule(WorkflowContext context)
		{
			// The rule runs only when this option is on; the caller decides how often.
			if (context.Engine.Options.DispatchGeoloc.ActiverAlgorithmeMauvaiseReceptionGps)
				this.Algorithme_GpsProblems_Process(context);
		}

		/// <summary>
		/// Arrête le suivi : statut OffOrFailed et vidage de la liste des positions collectées
		/// </summary>
		/// <param name="context">context</param>
		internal void StopTracking(WorkflowContext context)
		{
			try
			{
				// Both this method and ResetTracking empty the pool and set collecting, so the
				// next slow fix is pooled without the restart step.
				PackageStorage.SetGpsStatus(GpsStatusEnum.OffOrFailed, context);
				this._algorithme_pipGpsList.Clear();
				this.SetCollecting(true);
			}
			catch (Exception ex)
			{
				LoggingTools.LogError("CompleteGpsProcess", ex, false, context);
			}
		}

		/// <summary>
		/// Réinitialise le suivi : statut OffOrNorReady et vidage de la liste des positions collectées
		/// </summary>
		/// <param name="context">context</param>
		internal void ResetTracking(WorkflowContext context)
		{
			try
			{
				PackageStorage.SetGpsStatus(GpsStatusEnum.OffOrNorReady, context);
				this._algorithme_pipGpsList.Clear();
				this.SetCollecting(true);
			}
			catch (Exception ex)
			{
				LoggingTools.LogError("CompleteGpsProcessNotRecall", ex, false, context);
			}
		}

		#endregion

		#region Public

		/// <summary>
		/// Starts the gps listener, and push positions in SetOnPushPositionHandling
		/// </summary>
		/// <param name="parameter">The parameters to launch the designed device</param>
		public void StartListenerLocationUpdates(GpsStartParameters parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException(nameof(parameter));

			// The unsigned frequency becomes the polling interval, and the update interval is set
			// to twice that value: 15 s gives 30 s.
			this.SetPollingIntervalSeconds((int)parameter.GpsPositionFrequencySecond);
			this.SetUpdateIntervalSeconds(this.GetPollingIntervalSeconds() * 2);
			this.SetDebugMode(parameter.Debug);
		}

		/// <summary>
		/// Appelé par le GpsDevice lorsqu'un gps est reçu
		/// </summary>
		/// <param name="position">position</param>
		/// <param name="context">context</param>
		internal void ProcessIncomingPosition(Position position, WorkflowContext context)
		{
			if (position == null)
				throw new ArgumentNullException(nameof(position));

			// CompareExchange stores 1 only if the value is 0; a fix arriving during processing
			// returns at once and is lost, and the finally block releases the flag.
			if (Interlocked.CompareExchange(ref this._pushPositionBusyLocker, 1, 0) != 0)
				return;

			try
			{
				// The raw fix is kept even if it is later rejected.
				this.SetPreviousPosition(position);
				this.ResetAlgorithmSettingsToBounds();
				Boolean isGeolocationPrivacyMode = GlobalPositioningSystemController.GeolocationPrivacyMode(context);

				// Privacy mode skips acceptance checks entirely.
				if (isGeolocationPrivacyMode == false && this.IsPositionAcceptable(position, context) == false)
				{
					// A rejected fix counts as a failure, and the status falls back to Fixing
					// unless it is OffOrNorReady.
					this._consecutiveReadFailedCount++;
					if (this.GetGpsStatus() != GpsStatusEnum.OffOrNorReady)
						PackageStorage.SetGpsStatus(GpsStatusEnum.Fixing, context);
					return;
				}

				this._consecutiveReadFailedCount = 0;
				this.SetProperyWeigthOfPosition(position, context);

				if (isGeolocationPrivacyMode)
				{
					// In privacy mode the pool is discarded and the raw fix is pushed at most once
					// per polling interval, using the same throttle as AlgoGpsIsNotMarching.
					this._algorithme_pipGpsList.Clear();

					if (this._futureListProcess_lastRun == DateTime.MinValue || Math.Abs(DateTimeExtensions.SecondsFromUtcNow(this._futureListProcess_lastRun)) > this.GetPollingIntervalSeconds())
					{
						PushPosition(position, context);
					}
				}
				else
				{
					// The weight must be set before branching, because both the pool average and
					// the trimming depend on it.
					this.AlgoCheckPip(position);

					// Speeds at or below 3 km/h go to pooling and averaging; faster fixes go to
					// the direct path.
					if (position.SpeedInKmByHour <= (FlowNumeric)3)
					{
						this.AlgoGpsIsMarching(position, context);
					}
					else
					{
						this.AlgoGpsIsNotMarching(position, context);
					}
				}

				// The first fix that completes processing moves a status of OffOrNorReady or
				// Fixing to FixAcquired.
				if (Extension.Any(this.GetGpsStatus(), GpsStatusEnum.OffOrNorReady, GpsStatusEnum.Fixing))
				{
					PackageStorage.SetGpsStatus(GpsStatusEnum.FixAcquired, context);
				}

				// Stored only after processing completes; an exception leaves the previous date in
				// place.
				this._lastAcquisitionDateUtc = position.AcquisitionDateUtc;
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so the device feed keeps running.
				LoggingTools.LogError("CheckLocationUpdates", ex, false, context);
			}
			finally
			{
				Interlocked.Exchange(ref this._pushPositionBusyLocker, 0);
			}
		}

		/// <summary>
		/// Sets the on push position handling.
		/// </summary>
		/// <param name="callback">Callback.</param>
		public void SetOnPushPositionHandling(PushPositionHandling callback)
		{
			// Passing null clears the handler, which stops delivery in PushPosition; the log call
			// has no context.
			if (this.IsDebugMode())
				LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "SetOnPushPositionHandling with callback parameter value '{0}'", callback), (IWorkflowContext)null);
			this._onPushPositionHandling = callback;
		}

		#endregion

		#region PrivatePropertise_SetFunctions

		internal int GetPollingIntervalSeconds() => this._algorithmeGps_collecteMaariInSecond;

		internal void SetPollingIntervalSeconds(int seconds) => this._algorithmeGps_collecteMaariInSecond = seconds;

		internal int GetUpdateIntervalSeconds() => this._algorithmeGps_collecteInSecond;

		internal void SetUpdateIntervalSeconds(int seconds) => this._algorithmeGps_collecteInSecond = seconds;

		/// <summary>
		/// Gets the sat by precision.
		/// </summary>
		/// <value>The sat by precision.</value>
		[XmlIgnore]
		[JsonIgnore]
		public int MinimumSatellite { get; internal set; }

		internal int GetMinimumSpeed() => this._algorithmeGps_minimumSpeedInKmParHour;

		internal void SetMinimumSpeed(int speed) => this._algorithmeGps_minimumSpeedInKmParHour = speed;

		internal int GetMaximumSpeed() => this._algorithmeGps_maximumSpeedInKmParHour;

		internal void SetMaximumSpeed(int speed) => this._algorithmeGps_maximumSpeedInKmParHour = speed;

		internal bool IsDebugMode() => this._algorithme_isLogsDebug;

		internal void SetDebugMode(Boolean isDebug) => this._algorithme_isLogsDebug = isDebug;

		internal Position GetLastPosition() => this._lastGoodGpsPosition;

		internal void SetLastPosition(Position position) => this._lastGoodGpsPosition = position;

		internal Position GetPreviousPosition() => this._lastSkippedGpsPosition;

		internal void SetPreviousPosition(Position position) => this._lastSkippedGpsPosition = position;

		internal bool IsCollecting() => this._isCollecting;

		private void SetCollecting(Boolean isCollecting) => this._isCollecting = isCollecting;

		internal bool IsNotCollecting() => !this.IsCollecting();

		#endregion

		#region Inner classes
		public sealed partial class GpsStartParameters : WorkflowContext
		{
			/// <summary>
			/// StartListenerLocationUpdates reads this value as the polling interval in seconds.
			/// </summary>
			private uint _gpsPositionFrequencySecond;
			private bool _debug;

			public uint GpsPositionFrequencySecond => this._gpsPositionFrequencySecond;

			internal void SetGpsPositionFrequencySecond(uint frequencySecond) => this._gpsPositionFrequencySecond = frequencySecond;

			public Boolean Debug => this._debug;

			internal void SetDebug(Boolean debug) => this._debug = debug;
		}

		#region Position
		/// <summary>
		/// Carries one fix or an averaged fix, along with an internal weight used only by the
		/// averaging algorithm.
		/// </summary>
		public class Position
		{
			private string _constructorId;
			private int _fixedSatelliteCount;
			private DateTime _acquisitionDateUtc;
			private FlowNumeric _latitude;
			private FlowNumeric _longitude;
			private FlowNumeric _bearingInDegrees;
			private FlowNumeric _accuracyInMeters;
			private FlowNumeric _seaLevelAltitudeInMeters;
			private FlowNumeric _speedInKmHeure;
			/// <summary>
			/// Set by AlgoCheckPip for raw fixes and by AlgoCalculPositionMoyenne for averages; no
			/// conversion method reads it.
			/// </summary>
			private int _weightOfPosition;
			private bool? _isPrivate;
			private bool _isPositionMustNotBeHistorized;

			public string ConstructorId
			{
				get { return this._constructorId; }
				set { this._constructorId = value; }
			}

			public int FixedSatelliteCount
			{
				get { return this._fixedSatelliteCount; }
				set { this._fixedSatelliteCount = value; }
			}

			public DateTime AcquisitionDateUtc
			{
				get { return this._acquisitionDateUtc; }
				set { this._acquisitionDateUtc = value; }
			}

			public FlowNumeric Latitude
			{
				get { return this._latitude; }
				set { this._latitude = value; }
			}

			public FlowNumeric Longitude
			{
				get { return this._longitude; }
				set { this._longitude = value; }
			}

			public FlowNumeric BearingInDegrees
			{
				get { return this._bearingInDegrees; }
				set { this._bearingInDegrees = value; }
			}

			public FlowNumeric AccuracyInMeters
			{
				get { return this._accuracyInMeters; }
				set { this._accuracyInMeters = value; }
			}

			public FlowNumeric SeaLevelAltitudeInMeters
			{
				get { return this._seaLevelAltitudeInMeters; }
				set { this._seaLevelAltitudeInMeters = value; }
			}

			public FlowNumeric SpeedInKmByHour
			{
				get { return this._speedInKmHeure; }
				set { this._speedInKmHeure = value; }
			}

			internal int GetWeight() => this._weightOfPosition;

			internal void SetWeight(int weight) => this._weightOfPosition = weight;

			public Boolean? IsPrivate
			{
				get { return this._isPrivate; }
				set { this._isPrivate = value; }
			}

			public Boolean IsPositionMustNotBeHistorized
			{
				get { return this._isPositionMustNotBeHistorized; }
				set { this._isPositionMustNotBeHistorized = value; }
			}

			/// <summary>
			/// Only latitude and longitude appear in log messages.
			/// </summary>
			public override string ToString() =>
				string.Format(CultureInfo.InvariantCulture, "{{Delta: Latitude '{0}; Longitude '{1}}}", Latitude, Longitude);

			/// <summary>
			/// Latitude and longitude become doubles; heading, precision, altitude and speed become
			/// nullable short or int values, and the date is forced to UTC kind.
			/// </summary>
			internal GpsInfos ToGpsInfos()
			{
				return new GpsInfos()
				{
					Date = DateTimeExtensions.ForceKind(AcquisitionDateUtc, DateTimeKind.Utc),
					Heading = (short?)BearingInDegrees,
					Latitude = (double)Latitude,
					Longitude = (double)Longitude,
					Precision = (int?)AccuracyInMeters,
					SeaLevelAltitude = (int?)SeaLevelAltitudeInMeters,
					Speed = (int?)SpeedInKmByHour,
					IsPrivate = IsPrivate
				};
			}

			/// <summary>
			/// Shares the device conversion, so both forms carry the same fields.
			/// </summary>
			internal GeoPositionV1 ToGeoPositionV1(WorkflowContext context) => ToDeviceGeoPositionV1(context);

			/// <summary>
			/// A blank ConstructorId falls back to BuildConstructorUniqueId, so positions that
			/// never went through PushPosition still get an id.
			/// </summary>
			internal DeviceGeoPositionV1 ToDeviceGeoPositionV1(WorkflowContext context)
			{
				return new DeviceGeoPositionV1()
				{
					UtcDateTime = DateTimeExtensions.ForceKind(this.AcquisitionDateUtc, DateTimeKind.Utc),
					Heading = (short?)this.BearingInDegrees,
					Latitude = (double)this.Latitude,
					Longitude = (double)this.Longitude,
					Precision = (int?)this.AccuracyInMeters,
					Altitude = (int?)this.SeaLevelAltitudeInMeters,
					Speed = (int?)this.SpeedInKmByHour,
					ConstructorUniqueId = ParsingTools.FirstNonBlank(new string[] { this.ConstructorId, BuildConstructorUniqueId(context) }),
					IsPrivate = this.IsPrivate,
					IsPositionMustNotBeHistorized = this.IsPositionMustNotBeHistorized
				};
			}
		}

		#endregion

		/// <summary>
		/// Running sums for one averaging pass, where each weighted field is the sum of value times
		/// weight.
		/// </summary>
		private sealed class PositionAccumulator
		{
			public int totalWeight;
			public double weightedLongitude;
			public double weightedLatitude;
			public int weightedSatellites;
			public int weightedSpeed;
			public int weightedAltitude;
			/// <summary>
			/// The altitude, bearing and accuracy weight totals count only fixes where that field
			/// is non-null, so missing values do not dilute the mean.
			/// </summary>
			public int altitudeWeight;
			public double weightedBearing;
			public int bearingWeight;
			public double weightedAccuracy;
			public int accuracyWeight;
		}

		#endregion
		#endregion
	}
}
