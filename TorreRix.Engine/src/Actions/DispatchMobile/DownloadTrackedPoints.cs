namespace TorreRix.Engine.Actions.DispatchMobile
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Core.Utilities;
    using System;
    using TorreRix.Engine.API.DispatchMobile.Request;
    using TorreRix.Engine.API.DispatchMobile.Response;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Interfaces.DispatchMobile;
    using WorkflowEngine = TorreRix.Engine.WorkflowEngine;
    using CollectionExtensions = TorreRix.Engine.CollectionExtensions;

    /// <summary>
    /// The download tracked points.
    /// </summary>
    [XmlRoot("DownloadTrackedPoints", Namespace = "", IsNullable = false)]
    public sealed partial class DownloadTrackedPoints : ProcessAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadTrackedPoints"/> class.
        /// </summary>
        public DownloadTrackedPoints()
        {
            // Backwards compatible
            LoadExternalAddressCodes = true;
        }

        /// <summary>
        /// Gets or sets the OnNewTrackedPackageAnnounced.
        /// </summary>
        [XmlAttribute]
        public string OnNewTrackedPackageAnnounced { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether external address codes are loaded.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool LoadExternalAddressCodes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether auto wait screen is enabled or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Merges pushed waypoints into the existing ones, optionally loads external address codes,
        /// fires the announcement workflow, then stores the points; any failure stops the steps
        /// after it.
        /// </summary>
        private IWorkflowResponse Process(List<WayPoint> pushedEntities, List<WayPoint> existingPoints, WorkflowContext context)
        {
            // Deleted points are captured before merging, so the list reflects the pushed state
            // rather than anything the merge changes.
            var deleteEntities =
                pushedEntities
                    .Where(point => point.Deleted)
                    .ToList();

            // The merge runs before the announcement check, so existingPoints already holds the
            // merged state when it is compared.
            existingPoints.UpdateTrackedPoints(pushedEntities, context);

            if (LoadExternalAddressCodes)
            {
                var loadExternalAddressesTrackedPointsResult =
                    pushedEntities.LoadExternalAddressesTrackedPoints(AutoWaitScreen, context);

                if (!loadExternalAddressesTrackedPointsResult.Succeeded)
                {
                    return loadExternalAddressesTrackedPointsResult;
                }
            }

            var nonDeletedEntities =
                pushedEntities
                    .Where(point => !point.Deleted)
                    .ToList();

            var callOnNewTrackedPackageAnnouncedResult = CallOnNewTrackedPackageAnnounced(
                nonDeletedEntities,
                existingPoints,
                nonDeletedEntities,
                context);

            if (!callOnNewTrackedPackageAnnouncedResult.Succeeded)
            {
                return callOnNewTrackedPackageAnnouncedResult;
            }

            // A normal run stores every pushed point; a stand-alone run stores only the deleted
            // ones.
            if (context.GetCurrentFrame().IsChained)
            {
                UpdatePushedTrackedPoints(context, pushedEntities);
            }
            else
            {
                UpdatePushedTrackedPoints(context, deleteEntities);
            }

            // Entity properties are refreshed only after the points have been stored.
            WayPointQueries.UpdateEntityProperties(context);

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Both nonDeletedTrackedPoints and pushedEntities receive the pushed points that are not
        /// deleted.
        /// </summary>
        private IWorkflowResponse CallOnNewTrackedPackageAnnounced(
            IEnumerable<WayPoint> nonDeletedTrackedPoints,
            ICollection<WayPoint> finalTrackedPoints,
            IEnumerable<WayPoint> pushedEntities,
            WorkflowContext context)
        {
            // With no workflow configured, the step succeeds without checking packages.
            if (OnNewTrackedPackageAnnounced.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = true };
            }

            // If there is a new tracked point, then fire event.
            if (pushedEntities.Any(p => p.AnnouncedPackages.SafeListCount() > 0))
            {
                // Run the class
                return WorkflowEngine.Exec(OnNewTrackedPackageAnnounced, context, DataSource);
            }

            // For each point, a merged point that has announced packages is looked up by external
            // address id, or else by address id, or else by the same position when it has no
            // closest address.
            foreach (var currentPoint in nonDeletedTrackedPoints)
            {
                var finalTrackedPoint =
                    finalTrackedPoints
                        .SafeFirstOrDefault(p => !p.AnnouncedPackages.IsCollectionNullOrEmpty() &&
                              ((!p.ExternalAddressId.IsNullOrEmpty() &&
                                  !(p.ExternalAddressId != currentPoint.ExternalAddressId)
                              ) ||
                              (p.ExternalAddressId.IsNullOrEmpty() && !(p.AddressId != currentPoint.AddressId) ||
                              (p.ClosestAddressId == null || p.ClosestAddressId <= 0) &&
                              (p.Latitude == currentPoint.Latitude && p.Longitude == currentPoint.Longitude)
                          )));

                // If there are not final tracked pointer announced, skip
                // Or there is old tracked point and it counts of announced packages,
                // and the package announced is the same, just skip.
                if (finalTrackedPoint == null ||
                    CollectionExtensions.SafeListCount(currentPoint.AnnouncedPackages) <=
                    CollectionExtensions.SafeListCount(finalTrackedPoint.AnnouncedPackages))
                {
                    // The workflow is not fired when no match is found, or when the point has no
                    // more announced packages than its match.
                    continue;
                }

                // Run the class
                return WorkflowEngine.Exec(OnNewTrackedPackageAnnounced, context, DataSource);
            }

            // Success.
            return new WorkflowResponse { Succeeded = true };
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            return this.Download(null, null, context);
        }

        /// <summary>
        /// Points already at hand (pushed) are merged as they are; otherwise the tracked points of the
        /// given transports (all of the driver's when null) are downloaded first. The merge goes
        /// into the driver's cache, so the cache and the current frame follow the server.
        /// </summary>
        internal IWorkflowResponse Download(List<WayPoint> pushedEntities, List<int> missionIds, WorkflowContext context)
        {
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            if (pushedEntities == null)
            {
                WorkflowResponse<GetTrackedPointsResponse> response = MobileDispatchHelpers.SendRequest<GetTrackedPointsResponse>(new GetTrackedPointsRequest { MissionsIds = missionIds }, this.AutoWaitScreen, context);
                if (!response.Succeeded)
                {
                    return response;
                }

                pushedEntities = response.Data?.TrackedPoints ?? new List<WayPoint>();
            }

            return Process(pushedEntities, driver.Cache.PointDePassages, context);
        }

        /// <summary>
        /// Stores the points in the current frame's tracked points: a point replaces the one with the same
        /// id, a deleted point is taken out.
        /// </summary>
        private static void UpdatePushedTrackedPoints(WorkflowContext context, List<WayPoint> points)
        {
            IDispatchMobileEntities entities = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
            if (entities == null)
            {
                return;
            }

            if (entities.WayPoints == null)
            {
                entities.WayPoints = new List<WayPoint>();
            }

            foreach (WayPoint point in points)
            {
                entities.WayPoints.RemoveAll(p => p.WayPointId == point.WayPointId);
                if (!point.Deleted)
                {
                    entities.WayPoints.Add(point);
                }
            }
        }
    }
}
