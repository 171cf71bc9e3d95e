/*
 * Tracks the state of one package barcode across a workflow: its NbEnlevement and NbLivraison
 * counts, the anomalies raised on it, the address ids involved, and the round, mission or regular
 * order it belongs to. The internal constructor snapshots the current waypoint ids and this
 * identity from the workflow context and entities. HasMatchingWayPoints later uses both to decide
 * whether a newly seen waypoint belongs to this package. ApplyActionCompletion reverses one count
 * or anomaly according to the current frame's action. The Get/Is helpers turn the two counts into
 * pending, remaining and delivered states.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Interfaces.DispatchMobile;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public class SyntheseParColis
    {
        private string _barcode;
        private List<int> _initialWayPointIds;
        private Package _package;
        private WayPointPackage _wayPointPackage;
        private int _nbEnlevement;
        private int _nbLivraison;
        private List<PackageAnomaly> _packageAnomalies;
        private List<int> _idAdressesEnlevement;
        private List<int> _idAdressesLivraison;
        private int _idAdresseActionEnlevement;
        private int _idAdresseActionLivraison;
        private int _roundId;
        private int _regularOrderId;
        private int _missionId;

        /// <summary>
        /// Leaves the three identity ids at 0, which the matching logic treats as "not set", and
        /// creates every list empty.
        /// </summary>
        public SyntheseParColis()
        {
            IdAdresseEnlevement = new List<int>();
            IdAdresseLivraison = new List<int>();
            PackageAnomalies = new List<PackageAnomaly>();
            InitialWayPointIds = new List<int>();
        }

        /// <summary>
        /// Order matters: InitialWayPointIds must be captured first, because HasMatchingWayPoints
        /// uses it to exclude these waypoints and treat only later ones as candidates.
        /// </summary>
        internal SyntheseParColis(WorkflowContext context, IEntities entities)
        {
            IDispatchMobileEntities dispatchMobileEntities = null;

            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // A null entities value also fails this cast, so both a null and a wrong type are
            // reported as ArgumentNullException on entities.
            if ((dispatchMobileEntities = entities as IDispatchMobileEntities) == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            // Asks for current waypoints of every tracked status. If that fetch fails, the ids
            // fall back to every waypoint held by the entities.
            var trackingOptions = new TrackingFilters.TrackingOptions();
            trackingOptions.TrackedStatus = TrackedStatusEnum.Tous;
            trackingOptions.CurrentOnly = true;
            var getCurrentWaypointResult = TrackingFilters.FetchWayPoints(context, trackingOptions);

            InitialWayPointIds = !getCurrentWaypointResult.Succeeded
                ? dispatchMobileEntities.WayPoints.SafeConvertAll(p => p.WayPointId)
                : getCurrentWaypointResult.Data.SafeConvertAll(p => p.WayPointId);

            IdAdresseEnlevement = new List<int>();
            IdAdresseLivraison = new List<int>();
            PackageAnomalies = new List<PackageAnomaly>();

            Barcode = dispatchMobileEntities.BarcodeValue;

            // Runs last, so RoundId, MissionId and RegularOrderId come from the entities and stay
            // 0 when no single source exists.
            GetPreviousRoundIdMissionIdRegularOrderIdValue(dispatchMobileEntities);
        }

        /// <summary>
        /// A single waypoint wins and returns early, so missions are not consulted even when one
        /// exists. Otherwise only a single mission is used, and it supplies RoundId and
        /// MissionNumber (stored as MissionId) but never RegularOrderId. Each value is copied only
        /// when positive, so 0 keeps its "not set" meaning. With two waypoints and two missions,
        /// nothing is set.
        /// </summary>
        private void GetPreviousRoundIdMissionIdRegularOrderIdValue(IDispatchMobileEntities dispatchMobileEntities)
        {
            if (dispatchMobileEntities.WayPoints.SafeListCountEquals(1))
            {
                if (dispatchMobileEntities.WayPoints[0].Identity.RoundId > 0)
                {
                    RoundId = dispatchMobileEntities.WayPoints[0].Identity.RoundId;
                }

                if (dispatchMobileEntities.WayPoints[0].Identity.MissionId > 0)
                {
                    MissionId = dispatchMobileEntities.WayPoints[0].Identity.MissionId;
                }

                if (dispatchMobileEntities.WayPoints[0].Identity.RegularOrderId > 0)
                {
                    RegularOrderId = dispatchMobileEntities.WayPoints[0].Identity.RegularOrderId;
                }

                return;
            }

            if (dispatchMobileEntities.Missions.SafeListCountEquals(1))
            {
                if (dispatchMobileEntities.Missions[0].RoundId > 0)
                {
                    RoundId = dispatchMobileEntities.Missions[0].RoundId;
                }

                if (dispatchMobileEntities.Missions[0].MissionNumber > 0)
                {
                    MissionId = dispatchMobileEntities.Missions[0].MissionNumber;
                }
            }
        }

        /// <summary>
        /// Returns false at once when nothing is pending or any anomaly is recorded. Otherwise it
        /// looks for a waypoint that is absent from the initial snapshot, whose address, if
        /// present, is one of IdAdresseLivraison, and whose identity passes
        /// IsValidRoundMissionRegularOrder. A waypoint with a null WayPointAddress skips the
        /// address test.
        /// </summary>
        internal bool HasMatchingWayPoints(IEnumerable<WayPoint> waypoints)
        {
            if (GetPendingPickupCount() <= 0)
            {
                return false;
            }
            if (!CollectionExtensions.IsCollectionNullOrEmpty(PackageAnomalies))
            {
                return false;
            }

            bool isMultipleAnomalyOnManyWayPointsOnly = waypoints.Any(wayPoint =>
            {
                if (InitialWayPointIds.Contains(wayPoint.WayPointId))
                {
                    return false;
                }

                if (wayPoint.WayPointAddress != null && !IdAdresseLivraison.Contains(wayPoint.WayPointAddress.AddressId))
                {
                    return false;
                }

                return IsValidRoundMissionRegularOrder(wayPoint);
            });
            return isMultipleAnomalyOnManyWayPointsOnly;
        }

        /// <summary>
        /// A matching round or mission accepts the waypoint. If either was set but neither matched,
        /// the waypoint is rejected, and RegularOrderId is not consulted. With none of the three
        /// set, any waypoint is accepted. Example: RoundId 5, MissionId 0, waypoint round 7 is
        /// rejected; RoundId 0, MissionId 0, RegularOrderId 12 accepts only waypoints whose
        /// RegularOrderId is 12.
        /// </summary>
        private bool IsValidRoundMissionRegularOrder(WayPoint wayPoint)
        {
            if (RoundId > 0 && wayPoint.Identity.RoundId == RoundId)
            {
                return true;
            }

            if (MissionId > 0 && wayPoint.Identity.MissionId == MissionId)
            {
                return true;
            }

            if (RoundId > 0 || MissionId > 0)
            {
                return false;
            }

            if (RegularOrderId <= 0)
            {
                return true;
            }

            return wayPoint.Identity.RegularOrderId == RegularOrderId;
        }

        public string Barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
            }
        }

        public List<int> InitialWayPointIds
        {
            get
            {
                return _initialWayPointIds;
            }
            set
            {
                _initialWayPointIds = value;
            }
        }

        public Package Package
        {
            get
            {
                return _package;
            }
            set
            {
                _package = value;
            }
        }

        public WayPointPackage WaypointPackage
        {
            get
            {
                return _wayPointPackage;
            }
            set
            {
                _wayPointPackage = value;
            }
        }

        public int NbEnlevement
        {
            get
            {
                return _nbEnlevement;
            }
            set
            {
                _nbEnlevement = value;
            }
        }

        public int NbLivraison
        {
            get
            {
                return _nbLivraison;
            }
            set
            {
                _nbLivraison = value;
            }
        }

        public List<PackageAnomaly> PackageAnomalies
        {
            get
            {
                return _packageAnomalies;
            }
            set
            {
                _packageAnomalies = value;
            }
        }

        public List<int> IdAdresseEnlevement
        {
            get
            {
                return _idAdressesEnlevement;
            }
            set
            {
                _idAdressesEnlevement = value;
            }
        }

        public List<int> IdAdresseLivraison
        {
            get
            {
                return _idAdressesLivraison;
            }
            set
            {
                _idAdressesLivraison = value;
            }
        }

        public int IdAdresseActionEnlevement
        {
            get
            {
                return _idAdresseActionEnlevement;
            }
            set
            {
                _idAdresseActionEnlevement = value;
            }
        }

        public int IdAdresseActionLivraison
        {
            get
            {
                return _idAdresseActionLivraison;
            }
            set
            {
                _idAdresseActionLivraison = value;
            }
        }

        public int RoundId
        {
            get
            {
                return _roundId;
            }
            set
            {
                _roundId = value;
            }
        }

        public int RegularOrderId
        {
            get
            {
                return _regularOrderId;
            }
            set
            {
                _regularOrderId = value;
            }
        }

        public int MissionId
        {
            get
            {
                return _missionId;
            }
            set
            {
                _missionId = value;
            }
        }

        /// <summary>
        /// Excluded from XML and JSON serialization because it is derived from other properties. It
        /// is true only when both counts are 0 and there are no anomalies.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal bool IsEmpty
        {
            get
            {
                if (NbEnlevement == 0 && NbLivraison == 0 && CollectionExtensions.IsCollectionNullOrEmpty(PackageAnomalies))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// NbEnlevement 3 and NbLivraison 1 give 2, and 2 and 2 give 0. NbEnlevement 0 with
        /// NbLivraison 1 gives 0, but 0 and 0 gives 1, so a package with no recorded actions still
        /// counts as one pending. HasMatchingWayPoints relies on that value to let such a package
        /// match.
        /// </summary>
        internal int GetPendingPickupCount()
        {
            if (NbEnlevement > 0)
            {
                if (NbEnlevement <= NbLivraison)
                {
                    return 0;
                }

                return NbEnlevement - NbLivraison;
            }

            if (NbLivraison > 0)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Same as GetPendingPickupCount except that 0 and 0 give 0, so it only counts pickups
        /// actually recorded and not yet matched by NbLivraison.
        /// </summary>
        internal int GetRemainingPickupCount()
        {
            if (NbEnlevement <= 0)
            {
                return 0;
            }
            if (NbEnlevement <= NbLivraison)
            {
                return 0;
            }

            return NbEnlevement - NbLivraison;
        }

        /// <summary>
        /// True only when there are no anomalies and the two counts are equal and positive. For
        /// example, 2 and 2 gives true, while 0 and 0 gives false.
        /// </summary>
        internal bool IsFullyDelivered()
        {
            if (!CollectionExtensions.IsCollectionNullOrEmpty(PackageAnomalies))
            {
                return false;
            }
            if (NbEnlevement != NbLivraison)
            {
                return false;
            }

            return NbEnlevement > 0;
        }

        /// <summary>
        /// At most one branch runs, checked in order: NbLivraison, then NbEnlevement, then
        /// anomalies. With a non-null Package, the chosen count is reset to 0 instead of
        /// decremented. Counts never go below 0.
        /// </summary>
        internal void ApplyActionCompletion(WorkflowContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // The && binds tighter than ||, so this reads as customer package validation OR
            // (WaypointTracking AND NbLivraison > 0). A WaypointTracking frame therefore falls
            // through to the next branches only when NbLivraison is 0.
            if (SubstateResolver.IsCustomerPackageValidation(context.GetCurrentFrame()) || context.GetCurrentFrame().ActionARealiser == ActionARealiserEnum.WaypointTracking && NbLivraison > 0)
            {
                if (Package != null)
                {
                    NbLivraison = 0;
                    return;
                }

                if (NbLivraison > 0)
                {
                    NbLivraison -= 1;
                }
            }
            else if (SubstateResolver.IsPackagePickedUp(context.GetCurrentFrame()) || (context.GetCurrentFrame().ActionARealiser == ActionARealiserEnum.WaypointTracking && NbEnlevement > 0))
            {
                if (Package != null)
                {
                    NbEnlevement = 0;
                    return;
                }

                if (NbEnlevement > 0)
                {
                    NbEnlevement -= 1;
                }
            }
            else if (Extension.IsWaypointParcelAnomaly(context.GetCurrentFrame().ActionARealiser) || context.GetCurrentFrame().ActionARealiser == ActionARealiserEnum.WaypointTracking)
            {
                if (!CollectionExtensions.IsCollectionNullOrEmpty(PackageAnomalies))
                {
                    CollectionExtensions.RemoveLastItem(PackageAnomalies);
                }
            }
        }

        /// <summary>
        /// An anomaly on this package, with its UTC time and code. Any non-empty list of these
        /// blocks HasMatchingWayPoints and IsFullyDelivered.
        /// </summary>
        public class PackageAnomaly
        {
            private DateTime _dateUtc;
            private string _anomalyCode;

            public DateTime DateUtc
            {
                get
                {
                    return _dateUtc;
                }
                set
                {
                    _dateUtc = value;
                }
            }

            public string AnomalyCode
            {
                get
                {
                    return _anomalyCode;
                }
                set
                {
                    _anomalyCode = value;
                }
            }
        }
    }

}
