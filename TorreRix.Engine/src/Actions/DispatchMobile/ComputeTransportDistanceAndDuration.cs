using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.ExtensionMethods.Linq;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.Cartography;
using TorreRix.Engine.ViewModels.Mutualized;
using TorreRix.Engine.Tools;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;

namespace TorreRix.Engine.Actions.DispatchMobile
{
#region COMPENSATE DEPOSITS

    /// <summary>
    /// Compensates the deposits of a package type between two addresses.
    /// </summary>
    [XmlRoot("CompensateDeposits", Namespace = "", IsNullable = false)]
    public sealed class CompensateDeposits : ProcessAction
    {
#region PROPERTIES

        /// <summary>
        /// Takes the from address identifier.
        /// </summary>
        [XmlAttribute]
        public string FromAddressId
        {
            get;
            set;
        }

        /// <summary>
        /// Takes the to address identifier.
        /// </summary>
        [XmlAttribute]
        public string ToAddressId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the package.
        /// </summary>
        /// <value>
        /// The type of the package.
        /// </value>
        [XmlAttribute]
        public string PackageTypeCode
        {
            get;
            set;
        }

#endregion

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The deposits each address owes the other (of one package type) are set off on the server;
            // the cached balances are then read again for both addresses.
            CompensateDepositRequest request = new CompensateDepositRequest
            {
                AddressIdA = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.FromAddressId, this.DataSource), true, context),
                AddressIdB = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.ToAddressId, this.DataSource), true, context),
                PackageType = WorkflowEngine.ReplaceTagsInternal(context, this.PackageTypeCode, this.DataSource)
            };
            WorkflowResponse<CompensateDepositResponse> response = MobileDispatchHelpers.SendRequest<CompensateDepositResponse>(request, false, context);
            if (!response.Succeeded || response.Data == null || !response.Data.CompensationOccured)
            {
                return response;
            }

            return new DownloadDeposits { AddressIds = request.AddressIdA + "¤" + request.AddressIdB, IsInternalAction = true }.Do(context);
        }
    }

#endregion

#region DISTANCE

    /// <summary>
    /// Compute the transport distance and duration to go to the mission pickup point.
    /// </summary>
    [XmlRoot("ComputeTransportDistanceAndDuration", Namespace = "", IsNullable = false)]
    public sealed class ComputeTransportDistanceAndDuration : ProcessAction, ITransportsAddressAction
    {
#region CONSTRUCTORS

        /// <summary>
        /// The default constructor.
        /// </summary>
        public ComputeTransportDistanceAndDuration()
        {
            // XmlSerializer does not write a value equal to DefaultValue(60). The constructor
            // therefore gives an omitted attribute the same 60 s on deserialization.
            ComputationTimeoutSeconds = 60;
        }

#endregion

#region EXECUTION

        /// <summary>
        /// Executes this action.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // A loading failure is returned unchanged and no mission is processed.
            var response = MissionLoader.GetMissions(this, TransportIds, context);
            if (response.Succeeded == false)
                return response;
            
            return ComputeTransportDistanceAndDurationForTheFirstMission(response.Data, context);
        }

        private IWorkflowResponse ComputeTransportDistanceAndDurationForTheFirstMission(IEnumerable<Mission> missions, WorkflowContext context)
        {
            var mission = default(Mission);
            bool areMissionsGeolocationsAlreadyUpToDate = false;
            // The late flag is shared across all missions, so a single late mission is enough to
            // run OnDelay once after the loop. A failing mission returns at once, and the
            // remaining missions and OnDelay are then not processed.
            foreach (var twapper in missions)
            {
                mission = twapper;
                if (ComputeAction(mission, context))
                {
                    IWorkflowResponse computeDistanceAndDurationResponse = ComputeTransportDistanceAndDurationForMission(mission, context, ref areMissionsGeolocationsAlreadyUpToDate);
                    if (!computeDistanceAndDurationResponse.Succeeded)
                        return computeDistanceAndDurationResponse;
                }
            }

            return HandlePostComputationDelay(areMissionsGeolocationsAlreadyUpToDate, context);
        }

        /// <summary>
        /// <para> Compute the transport distance and duration of a mission. </para>
        /// <para>
        /// Responsible for :
        /// - Calling <see cref="AddressTypeFilters.GetDistanceAndDuration"/>
        /// - Executing <see cref="OnComputationFailed"/>,
        /// - Calling <see cref="SaveDistanceAndDuration"/>,
        /// - Executing <see cref="OnComputationSucceeded"/>.
        /// </para>
        /// </summary>
        private IWorkflowResponse ComputeTransportDistanceAndDurationForMission(Mission mission, WorkflowContext context, ref bool areMissionsGeolocationsAlreadyUpToDate)
        {
            WorkflowResponse<Address> sourceAddressResponse = GetSourceAddress(mission, context);
            if (!sourceAddressResponse.Succeeded)
                return sourceAddressResponse;

            // A source that resolves to no address is not an error. The mission is silently
            // skipped with nothing saved and no follow-up action.
            if (sourceAddressResponse.Data == null)
                return new WorkflowResponse { Succeeded = true };

            WorkflowResponse<Address> destinationAddressResponse = GetDestinationAddress(mission, context);
            if (!destinationAddressResponse.Succeeded)
                return destinationAddressResponse;

            // As with the source, a missing destination skips the mission and still counts as
            // success.
            if (destinationAddressResponse.Data == null)
                return new WorkflowResponse { Succeeded = true };

            var distanceAndDurationResponse = AddressTypeFilters.GetDistanceAndDuration(
                new MutualizedAddressViewModel(sourceAddressResponse.Data, context),
                new MutualizedAddressViewModel(destinationAddressResponse.Data, context),
                CartographySourceEnum.DrarenoMaps,
                context);

            if (!distanceAndDurationResponse.Succeeded)
            {
                // Network errors and a missing OnComputationFailed both end in success without
                // saving, so the next run retries. Non-network failures are logged as warnings
                // before the failure action runs.
                if (!distanceAndDurationResponse.IsNetworkError && !OnComputationFailed.IsNullOrWhiteSpace())
                {
                    distanceAndDurationResponse.LogAsWarn(context);
                    return WorkflowEngine.Exec(OnComputationFailed, context, DataSource);
                }

                return new WorkflowResponse { Succeeded = true };
            }

            // Store the computed value only if it was an automatic computation.
            if (!ComputeType.Any(
                OrigineEtDestinationDistancierEnum.PositionCouranteVersIdAdresseCustom,
                OrigineEtDestinationDistancierEnum.EnlevementVersIdAdresseCustom,
                OrigineEtDestinationDistancierEnum.LivraisonVersIdAdresseCustom,
                OrigineEtDestinationDistancierEnum.IdAdresseCustomVersEnlevement,
                OrigineEtDestinationDistancierEnum.IdAdresseCustomVersLivraison,
                OrigineEtDestinationDistancierEnum.IdAdresseCustomVersPositionCourante))
            {
                // Store the distance and duration obtained.
                SaveDistanceAndDuration(mission, distanceAndDurationResponse.Data, ref areMissionsGeolocationsAlreadyUpToDate, context);
            }

            if (OnComputationSucceeded.IsNullOrWhiteSpace())
                return new WorkflowResponse { Succeeded = true };

            return WorkflowEngine.Exec(OnComputationSucceeded, context, distanceAndDurationResponse.Data);
        }

        private IWorkflowResponse HandlePostComputationDelay(bool areMissionsGeolocationsAlreadyUpToDate, WorkflowContext context)
        {
            // OnDelay runs at most once per execution and only after every eligible mission was
            // processed. The flag can only be set when delay handling is enabled.
            if (EnableDelayHandling && areMissionsGeolocationsAlreadyUpToDate && !OnDelay.IsNullOrWhiteSpace())
                return WorkflowEngine.Exec(OnDelay, context, DataSource);

            return new WorkflowResponse
            {
                Succeeded = true
            };
        }

        /// <summary>
        /// Should the function <see cref="ComputeTransportDistanceAndDurationForMission"/> be executed.
        /// </summary>
        /// <param name="mission"> The mission. </param>
        /// <param name="context"> The context. </param>
        /// <returns> True if the distance and duration should be computed, else False. </returns>
        private bool ComputeAction(Mission mission, WorkflowContext context)
        {
            // It's a manual computation so it always should be computed.
            if (ComputeType.Any(
                OrigineEtDestinationDistancierEnum.PositionCouranteVersIdAdresseCustom,
                OrigineEtDestinationDistancierEnum.EnlevementVersIdAdresseCustom,
                OrigineEtDestinationDistancierEnum.LivraisonVersIdAdresseCustom,
                OrigineEtDestinationDistancierEnum.IdAdresseCustomVersEnlevement,
                OrigineEtDestinationDistancierEnum.IdAdresseCustomVersLivraison,
                OrigineEtDestinationDistancierEnum.IdAdresseCustomVersPositionCourante))
            {
                return true;
            }

            var computationDate = GetComputationDate(mission, context);

            // Pickup-to-delivery does not depend on the courier's position. Once any computation
            // date exists it is never recomputed here.
            if (ComputeType == OrigineEtDestinationDistancierEnum.EnlevementVersLivraison)
            {
                if (computationDate.HasValue)
                    return false;
            }

            // Skip while the last computation is younger than the timeout. For example, a
            // computation at 10:00:00 with the 60 s default is skipped until 10:01:00.
            if (computationDate.HasValue && computationDate.Value.AddSeconds(this.ComputationTimeoutSeconds) >= DateTime.UtcNow)
                return false;

            return true;
        }

        /// <summary>
        /// Save the distance and duration
        /// </summary>
        /// <param name="mission"> Mission to update </param>
        /// <param name="distanceAndDuration"> Computed distance and duration </param>
        /// <param name="context"> Current context </param>
        private void SaveDistanceAndDuration(Mission mission, DistanceAndDurationViewModel distanceAndDuration, ref bool areMissionsGeolocationsAlreadyUpToDate, WorkflowContext context)
        {
            if (mission == null)
                throw new ArgumentNullException("mission");
            if (distanceAndDuration == null)
                throw new ArgumentNullException("distanceAndDuration");

            // The cache must already exist for every loaded mission. A missing entry is treated as
            // an invariant break and throws rather than creating one.
            var missionGeolocationCache = PackageStorage.GetMissionGeolocationCache(mission.InternalMissionID, context);

            if (missionGeolocationCache == null)
                throw new InvalidOperationException("missionGeolocationCache");

            switch (ComputeType)
            {
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersEnlevement:
                    missionGeolocationCache.DurationToPickupPointInSeconds = distanceAndDuration.DurationInSeconds;
                    missionGeolocationCache.DistanceToPickupPointInMeters = distanceAndDuration.DistanceInMeters;
                    missionGeolocationCache.DistanceAndDurationToPickupPointComputationDateUtc = distanceAndDuration.ComputationDateUtc;
                    break;
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersLivraison:
                    missionGeolocationCache.DurationToDeliveryPointInSeconds = distanceAndDuration.DurationInSeconds;
                    missionGeolocationCache.DistanceToDeliveryPointInMeters = distanceAndDuration.DistanceInMeters;
                    missionGeolocationCache.DistanceAndDurationToDeliveryPointComputationDateUtc = distanceAndDuration.ComputationDateUtc;
                    break;
                case OrigineEtDestinationDistancierEnum.EnlevementVersLivraison:
                    missionGeolocationCache.DurationFromPickupToDeliveryPointInSeconds = distanceAndDuration.DurationInSeconds;
                    missionGeolocationCache.DistanceFromPickupToDeliveryPointInMeters = distanceAndDuration.DistanceInMeters;
                    missionGeolocationCache.DistanceAndDurationFromPickupToDeliveryPointComputationDateUtc = distanceAndDuration.ComputationDateUtc;
                    break;
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersProchainPoint:
                    // Which fields are updated depends on the mission history at save time, so the
                    // same action alternates between pickup and delivery fields as the mission
                    // progresses.
                    if (MissionHistoryQueries.IsPickupPointNext(mission))
                    {
                        missionGeolocationCache.DurationToPickupPointInSeconds = distanceAndDuration.DurationInSeconds;
                        missionGeolocationCache.DistanceToPickupPointInMeters = distanceAndDuration.DistanceInMeters;
                        missionGeolocationCache.DistanceAndDurationToPickupPointComputationDateUtc = distanceAndDuration.ComputationDateUtc;
                    }
                    else
                    {
                        missionGeolocationCache.DurationToDeliveryPointInSeconds = distanceAndDuration.DurationInSeconds;
                        missionGeolocationCache.DistanceToDeliveryPointInMeters = distanceAndDuration.DistanceInMeters;
                        missionGeolocationCache.DistanceAndDurationToDeliveryPointComputationDateUtc = distanceAndDuration.ComputationDateUtc;
                    }
                    break;
                default:
                    // Only the four automatic types have cache fields. Any other type reaching
                    // this point is rejected.
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, CannotAttachTheComputedDistanceAndDurationToTheMission, ComputeType));
            }

            // Scheduling runs after the cache fields are set, because it reads the duration just
            // stored.
            SaveGeolocationNextComputation(mission, missionGeolocationCache, ref areMissionsGeolocationsAlreadyUpToDate, context);
            
        }

        /// <summary>
        /// Schedules the next computation of the mission geolocation when the delay handling is enabled.
        /// </summary>
        /// <param name="mission"> The mission. </param>
        /// <param name="missionGeolocationCache"> The geolocation cache of the mission. </param>
        /// <param name="context"> The context. </param>
        private void SaveGeolocationNextComputation(Mission mission, MissionGeolocationCache missionGeolocationCache, ref bool areMissionsGeolocationsAlreadyUpToDate, WorkflowContext context)
        {
            if (!EnableDelayHandling)
                return;

            // Delays are only tracked toward the point the courier is actually heading to next. A
            // distance to a point that is not next does not schedule anything.
            if (ComputeType == OrigineEtDestinationDistancierEnum.PositionCouranteVersEnlevement && !MissionHistoryQueries.IsPickupPointNext(mission))
                return;

            if (ComputeType == OrigineEtDestinationDistancierEnum.PositionCouranteVersLivraison && !MissionHistoryQueries.IsDeliveryPointNext(mission))
                return;

            Point nextPoint = MissionHistoryQueries.GetCurrentPoint(mission);
            // An "after" constraint with no end date has no deadline to compare against, so no
            // next computation or arrival estimate is stored.
            if (nextPoint.PlannedActionDateCondition == RelDate.After && !nextPoint.PlannedEndActionDate.HasValue)
                return;

            // Planned dates at end of day mean there is no precise time, so arrival tracking is
            // skipped.
            if (DateTimeExtensions.IsEndOfDay(nextPoint.PlannedActionDate))
                return;

            ComputeNextComputationDate(mission, nextPoint, missionGeolocationCache, ref areMissionsGeolocationsAlreadyUpToDate, context);
        }

        /// <summary>
        /// Computes the next computation date and the estimated arrival to the next point.
        /// </summary>
        /// <param name="mission"> The mission. </param>
        /// <param name="nextPoint"> The next point of the mission. </param>
        /// <param name="missionGeolocationCache"> The geolocation cache of the mission. </param>
        /// <param name="context"> The context. </param>
        private void ComputeNextComputationDate(Mission mission, Point nextPoint, MissionGeolocationCache missionGeolocationCache, ref bool areMissionsGeolocationsAlreadyUpToDate, WorkflowContext context)
        {
            // The duration is chosen from whichever point is next, not from ComputeType. It must
            // therefore have been stored by SaveDistanceAndDuration just before this call.
            int? durationInSeconds = MissionHistoryQueries.IsPickupPointNext(mission)
                ? missionGeolocationCache.DurationToPickupPointInSeconds
                : missionGeolocationCache.DurationToDeliveryPointInSeconds;
            // No stored duration toward the next point means no schedule and no estimate.
            if (!durationInSeconds.HasValue)
                return;

            // Re-check after a fifth of the remaining travel time, but never sooner than
            // ComputationTimeoutSeconds. For example, 1800 s to go gives 360 s. 200 s to go gives
            // 40 s, which is raised to the 60 s default.
            int nextComputationDelayInSeconds = durationInSeconds.Value / 5;
            if (nextComputationDelayInSeconds < ComputationTimeoutSeconds)
                nextComputationDelayInSeconds = (int)ComputationTimeoutSeconds;

            var nowUTC = DateTime.UtcNow;
            missionGeolocationCache.NextComputationDateUtc = nowUTC.AddSeconds(nextComputationDelayInSeconds);

            // The planned date is converted to UTC with daylight saving support so it is compared
            // on the same basis as the UTC estimate.
            DateTime plannedDateUtc = DateTimeExtensions.ToUtcWithDaylightSavingTimeSupport(AddressConverter.GetLocalTime(nextPoint, context), context);
            // The estimate assumes departure now, so it is only valid right after a fresh
            // computation.
            DateTime estimatedArrivalUtc = nowUTC.AddSeconds(durationInSeconds.Value);

            if (MissionHistoryQueries.IsPickupPointNext(mission))
                missionGeolocationCache.EstimatedArrivalToPickupPointUtc = estimatedArrivalUtc;
            else
                missionGeolocationCache.EstimatedArrivalToDeliveryPointUtc = estimatedArrivalUtc;

            // The flag is set when the estimated arrival is less than one minute before the
            // planned time, or later than it. For example, a plan of 10:00 UTC and an estimate of
            // 10:05 gives -5 minutes, so the flag is set. It later triggers OnDelay in
            // HandlePostComputationDelay.
            if ((plannedDateUtc - estimatedArrivalUtc).TotalMinutes < 1d)
                areMissionsGeolocationsAlreadyUpToDate = true;
        }

        /// <param name="mission"> The mission. </param>
        /// <param name="context"> The context. </param>
        /// <returns> The geolocation computation date from the cache for the current context. </returns>
        private DateTime? GetComputationDate(Mission mission, WorkflowContext context)
        {
            var missionGeolocationCache = PackageStorage.GetMissionGeolocationCache(mission.InternalMissionID, context);
            if (missionGeolocationCache == null)
                throw new InvalidOperationException("missionGeolocationCache");

            // A scheduled next computation that is still in the future is reported as "computed
            // now". ComputeAction then sees now + timeout >= now and skips the mission until the
            // scheduled time passes.
            if (missionGeolocationCache.NextComputationDateUtc.HasValue)
            {
                var nowUTC = DateTime.UtcNow;
                if (missionGeolocationCache.NextComputationDateUtc.Value > nowUTC)
                    return nowUTC;
            }

            switch (this.ComputeType)
            {
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersProchainPoint:
                    return MissionHistoryQueries.IsPickupPointNext(mission)
                        ? missionGeolocationCache.DistanceAndDurationToPickupPointComputationDateUtc
                        : missionGeolocationCache.DistanceAndDurationToDeliveryPointComputationDateUtc;
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersEnlevement:
                    return missionGeolocationCache.DistanceAndDurationToPickupPointComputationDateUtc;
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersLivraison:
                    return missionGeolocationCache.DistanceAndDurationToDeliveryPointComputationDateUtc;
                case OrigineEtDestinationDistancierEnum.EnlevementVersLivraison:
                    return missionGeolocationCache.DistanceAndDurationFromPickupToDeliveryPointComputationDateUtc;
                default:
                    // Throttling reads the same cache fields that SaveDistanceAndDuration writes,
                    // so the two switches must list the same types.
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, CannotAttachTheComputedDistanceAndDurationToTheMission, ComputeType));
            }

        }

        /// <summary> Gets the destination address according to the <see cref="ComputeType"/>. </summary>
        /// <returns> The destination address to use for the distance and duration computation. </returns>
        private WorkflowResponse<Address> GetDestinationAddress(Mission mission, WorkflowContext context)
        {
            switch (ComputeType)
            {
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersEnlevement:
                case OrigineEtDestinationDistancierEnum.IdAdresseCustomVersEnlevement:
                    return new WorkflowResponse<Address>
                    {
                        Succeeded = true,
                        Data = AddressConverter.ToAddress(mission.PickedUpPoint)
                    };

                case OrigineEtDestinationDistancierEnum.PositionCouranteVersLivraison:
                case OrigineEtDestinationDistancierEnum.EnlevementVersLivraison:
                case OrigineEtDestinationDistancierEnum.IdAdresseCustomVersLivraison:
                    return new WorkflowResponse<Address>
                    {
                        Succeeded = true,
                        Data = AddressConverter.ToAddress(mission.DeliveryPoint)
                    };

                case OrigineEtDestinationDistancierEnum.PositionCouranteVersProchainPoint:
                    return new WorkflowResponse<Address>
                    {
                        Succeeded = true,
                        Data = AddressConverter.ToAddress(MissionHistoryQueries.GetCurrentPoint(mission))
                    };
                
                case OrigineEtDestinationDistancierEnum.LivraisonVersIdAdresseCustom:
                case OrigineEtDestinationDistancierEnum.EnlevementVersIdAdresseCustom:
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersIdAdresseCustom:
                    // AddressId may contain tags. They are replaced from DataSource before
                    // parsing, so the effective identifier can differ per run.
                    return AddressFilterCapture.GetAddress(ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.AddressId, DataSource), false, context), context);

                case OrigineEtDestinationDistancierEnum.IdAdresseCustomVersPositionCourante:
                    return GetCurrentPositionAddress(context);

                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, CannotAttachTheComputedDistanceAndDurationToTheMission, ComputeType));
            }
        }

        /// <summary> Gets the source address according to the <see cref="ComputeType"/>. </summary>
        /// <returns> The source address to use for the distance and duration computation. </returns>
        private WorkflowResponse<Address> GetSourceAddress(Mission mission, WorkflowContext context)
        {
            switch (ComputeType)
            {
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersEnlevement:
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersLivraison:
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersProchainPoint:
                case OrigineEtDestinationDistancierEnum.PositionCouranteVersIdAdresseCustom:
                    return GetCurrentPositionAddress(context);

                case OrigineEtDestinationDistancierEnum.LivraisonVersIdAdresseCustom:
                    return new WorkflowResponse<Address>
                    {
                        Succeeded = true,
                        Data = AddressConverter.ToAddress(mission.DeliveryPoint)
                    };

                case OrigineEtDestinationDistancierEnum.EnlevementVersLivraison:
                case OrigineEtDestinationDistancierEnum.EnlevementVersIdAdresseCustom:
                    return new WorkflowResponse<Address>
                    {
                        Succeeded = true,
                        Data = AddressConverter.ToAddress(mission.PickedUpPoint)
                    };

                case OrigineEtDestinationDistancierEnum.IdAdresseCustomVersEnlevement:
                case OrigineEtDestinationDistancierEnum.IdAdresseCustomVersLivraison:
                case OrigineEtDestinationDistancierEnum.IdAdresseCustomVersPositionCourante:
                    // Same resolution of AddressId as for the custom destinations, here used as
                    // the origin.
                    return AddressFilterCapture.GetAddress(ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.AddressId, DataSource), false, context), context);

                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, CannotAttachTheComputedDistanceAndDurationToTheMission, ComputeType));
            }

        }

        /// <summary>
        /// Retrieves the address of the current position.
        /// </summary>
        /// <returns> The address associated with the current position. </returns>
        private WorkflowResponse<Address> GetCurrentPositionAddress(WorkflowContext context)
        {
            // When there is no location, or it cannot be turned into an address, processing falls
            // through to the unknown-position handling.
            if (PackageStorage.HasCurrentLocation(context))
            {
                Address address = GetAddressOfCurrentLocation(context);

                if (address != null)
                {
                    return new WorkflowResponse<Address>
                    {
                        Succeeded = true,
                        Data = address
                    };
                }

            }

            if (!OnCurrentPositionUnknown.IsNullOrWhiteSpace())
            {
                // The failure action's response is returned as the address response. If that
                // response succeeds with no data, the mission is skipped as having no source.
                return new WorkflowResponse<Address>(WorkflowEngine.Exec(OnCurrentPositionUnknown, context, DataSource));
            }

            // Without an OnCurrentPositionUnknown action an unknown position is an error, and the
            // whole run stops at the first such mission.
            return new WorkflowResponse<Address>
            {
                Succeeded = false,
                UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Unknown current position.", context)
            };

        }

        /// <summary>
        /// Return the address at current location.
        /// </summary>
        private static Address GetAddressOfCurrentLocation(WorkflowContext context)
        {
            var currentLocation = WorkflowManager.GetCurrentLocation(context);
            if (currentLocation == null)
                return null;

            // Only coordinates are filled. The distance service receives a position and no postal
            // address.
            return new Address
            {
                Latitude = (double)currentLocation.Latitude,
                Longitude = (double)currentLocation.Longitude
            };
        }

#endregion

#region ProcessAction

        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Timeouts under 30 s are rejected. The timeout is both the recompute throttle and the
            // minimum rescheduling delay.
            if (this.ComputationTimeoutSeconds < 30)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = ComputationTimeoutSecondsShouldBeGreaterThan };

            var historyResponse = ValidateFitWithCurrentPositionAction();
            if (!historyResponse.Succeeded)
                return historyResponse;

            var addressResponse = ValidateAddressParameters();
            if (!addressResponse.Succeeded)
                return addressResponse;

            return base.Validate(context);

        }

        private IWorkflowResponse ValidateFitWithCurrentPositionAction()
        {
            // The enum's default value is treated as "not configured".
            if (this.ComputeType == default(OrigineEtDestinationDistancierEnum))
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Variable to set." };

            // Delay handling is only accepted for the three current-position-to-mission-point
            // types. Those are the only ones whose results feed the pickup or delivery duration
            // used for scheduling.
            if (EnableDelayHandling
                && !this.ComputeType.Any(
                    OrigineEtDestinationDistancierEnum.PositionCouranteVersEnlevement,
                    OrigineEtDestinationDistancierEnum.PositionCouranteVersLivraison,
                    OrigineEtDestinationDistancierEnum.PositionCouranteVersProchainPoint))
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = DelayHandlingMustBeEnabledBecauseYouAreUsingTheCurrentPosition };

            return new WorkflowResponse { Succeeded = true };
        }

        private IWorkflowResponse ValidateAddressParameters()
        {
            // Custom address types need AddressId, because it is tag-replaced and parsed as an
            // integer identifier when the address is resolved.
            if (this.ComputeType.Any(
                    OrigineEtDestinationDistancierEnum.PositionCouranteVersIdAdresseCustom,
                    OrigineEtDestinationDistancierEnum.EnlevementVersIdAdresseCustom,
                    OrigineEtDestinationDistancierEnum.LivraisonVersIdAdresseCustom) 
                && this.AddressId.IsNullOrWhiteSpace())
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Address ID needs to be defined with such computation types." };

            return new WorkflowResponse { Succeeded = true };
        }

#endregion

#region PROPERTIES

        /// <summary>
        ///  Get or set whether to enable the <see cref="OnDelay"/>.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EnableDelayHandling
        {
            get;
            set;
        }

        /// <summary>
        /// The list of transport ids on which to apply the distance and duration algorithm.
        /// </summary>
        [XmlAttribute]
        public string TransportIds
        {
            get;
            set;
        }

        /// <summary>
        /// Defines the timeout of computation for a mission. 
        /// A distance and duration computation will be only perfromed for 
        /// a mission if the last computured distance and duration are older 
        /// than this value in seconds.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(60)]
        public uint ComputationTimeoutSeconds
        {
            get;
            set;
        }

        /// <summary>
        /// The action to execute if the current position cannot be determined.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnCurrentPositionUnknown() { return !string.IsNullOrEmpty(OnCurrentPositionUnknown); }

        /// <summary>
        /// The action to execute if the current position cannot be determined.
        /// </summary>
        [XmlAttribute]
        public string OnCurrentPositionUnknown
        {
            get;
            set;
        }

        /// <summary>
        /// The action to execute if the delay handling has been activated, the check is done and valid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnDelay() { return !string.IsNullOrEmpty(OnDelay); }

        /// <summary>
        /// The action to execute if the delay handling has been activated, the check is done and valid.
        /// </summary>
        [XmlAttribute]
        public string OnDelay
        {
            get;
            set;
        }

        /// <summary>
        /// The action to execute if the distance or duration cannot be computed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnComputationFailed() { return !string.IsNullOrEmpty(OnComputationFailed); }

        /// <summary>
        /// The action to execute if the distance or duration cannot be computed.
        /// </summary>
        [XmlAttribute]
        public string OnComputationFailed
        {
            get;
            set;
        }

        /// <summary>
        /// The address identifier used by the custom address computation types.
        /// </summary>
        [XmlAttribute]
        public string AddressId
        {
            get;
            set;
        }
        
        /// <summary>
        /// The action to execute if the distance or duration are successfully computed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnComputationSucceeded() { return !string.IsNullOrEmpty(OnComputationSucceeded); }

        /// <summary>
        /// The action to execute if the distance or duration are successfully computed.
        /// </summary>
        [XmlAttribute]
        public string OnComputationSucceeded
        {
            get;
            set;
        }

        /// <summary>
        /// Type of distance and duration computation (current position or previous point, deep route or not).
        /// </summary>
        [XmlAttribute]
        public OrigineEtDestinationDistancierEnum ComputeType
        {
            get;
            set;
        }

#endregion

        /// <summary>{0}: the compute type.</summary>
        private const string CannotAttachTheComputedDistanceAndDurationToTheMission = "The computed distance and duration cannot be attached to the transport for the compute type {0}.";

        private const string ComputationTimeoutSecondsShouldBeGreaterThan = "ComputationTimeoutSeconds must be at least 30.";

        private const string DelayHandlingMustBeEnabledBecauseYouAreUsingTheCurrentPosition = "Delay handling must be enabled when the current position is used.";
    }

#endregion
}
