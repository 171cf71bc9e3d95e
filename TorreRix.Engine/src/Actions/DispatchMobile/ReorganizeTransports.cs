/*
 * Asks the dispatch service to reorder the waypoints and then runs one of three optional
 * workflows, depending on the outcome. RunCore builds the request from two flags and sends it. It
 * treats a failed call, or a successful one that carries an error message, as failure. Otherwise
 * it checks whether the order changed, and only in that case writes the new order into the context
 * before running the success handler. When a handler name is blank, a plain response is returned
 * instead.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile {
    /// <summary>
    /// Settings for reordering transports; the three handlers cover a successful reorder, an
    /// unchanged order and a failure.
    /// </summary>
    [XmlRoot("ReorganizeTransports", Namespace = "", IsNullable = false)]
    public sealed class ReorganizeTransports : ProcessAction {
        /// <summary>
        /// Starting from the current position and skipping addresses without coordinates are on by
        /// default, matching the DefaultValue attributes so the serializer omits them when
        /// unchanged.
        /// </summary>
        public ReorganizeTransports() {
            UseCurrentPositionAsStartingPoint = true;
            IgnoreNonGeolocatedAddresses = true;
        }
        
        /// <summary>
        /// Name of the workflow run with this action's data source once a changed order has been
        /// applied; when it is blank, the action returns plain success.
        /// </summary>
        [XmlAttribute]
        public string OnReorganizationSucceeded {
            get;
            set;
        }

        /// <summary>
        /// Runs when the service reports no change; nothing is written locally in that case.
        /// </summary>
        [XmlAttribute]
        public string OnNothingChanged {
            get;
            set;
        }

        [XmlAttribute]
        public string OnReorganizationFailed {
            get;
            set;
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool UseCurrentPositionAsStartingPoint {
            get;
            set;
        }
                
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool IgnoreNonGeolocatedAddresses {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen {
            get;
            set;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context) {
            ReorganizeWaypointsRequest request = new ReorganizeWaypointsRequest {
                StartFromCurrentPosition = this.UseCurrentPositionAsStartingPoint,
                IgnoreUngeolocatedAddresses = this.IgnoreNonGeolocatedAddresses
            };
            WorkflowResponse<ReorganizeWaypointsResponse> response = MobileDispatchHelpers.SendRequest<ReorganizeWaypointsResponse>(request, this.AutoWaitScreen, context);
            // A call can succeed at the transport level yet report a reorganization error; both
            // cases take the failure path.
            if (!response.Succeeded || !response.Data.ReorganizationErrorMessage.IsNullOrWhiteSpace()) {
                if (!this.OnReorganizationFailed.IsNullOrWhiteSpace()) {
                    return WorkflowEngine.Exec(this.OnReorganizationFailed, context, this.DataSource);
                }

                // With no failure handler, a successful call with an error message becomes a
                // failed response that carries that message for the user, while a failed call is
                // returned unchanged.
                return response.Succeeded ? new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = response.Data.ReorganizationErrorMessage } : response;
            }

            // An unchanged order runs OnNothingChanged; a new one is written on the cached transports
            // before OnReorganizationSucceeded.
            if (!response.Data.OrganizationChanged) {
                return this.OnNothingChanged.IsNullOrWhiteSpace() ? new WorkflowResponse { Succeeded = true } : WorkflowEngine.Exec(this.OnNothingChanged, context, this.DataSource);
            }

            // Writes the new order into the context before the success workflow runs, so that
            // workflow starts after the update.
            MobileDispatchHelpers.ApplyWaypointsOrder(response.Data.ReorganizedWaypoints, context);
            return this.OnReorganizationSucceeded.IsNullOrWhiteSpace() ? new WorkflowResponse { Succeeded = true } : WorkflowEngine.Exec(this.OnReorganizationSucceeded, context, this.DataSource);
        }
    }
}
