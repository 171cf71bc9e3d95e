/*
 * Asks the dispatch server to reorder the cached transports' waypoints into an itinerary, using
 * three settings read from the workflow attributes. It then runs the workflow action named for
 * success or for failure. RunCore sends one request through MobileDispatchHelpers. It counts
 * either a failed call or a non-blank ComputeErrorMessage as a failure. Only on success does it
 * write the returned waypoint order back through ApplyWaypointsOrder, before the success callback
 * runs.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.ViewModels.Extensions;
using TorreRix.Engine.ViewModels.Generic.Geolocation;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "ComputeTransportsItinerary", Namespace = "", IsNullable = false)]
    public sealed class ComputeTransportsItinerary : ProcessAction, IWaitScreenAction
    {
        #region Constructors

        /// <summary>
        /// XmlSerializer leaves a property untouched when its attribute is absent, and with
        /// DefaultValue(true) it omits the attribute when the value is true. So these two
        /// properties must start as true here, or a document that omits them would read back as
        /// false.
        /// </summary>
        public ComputeTransportsItinerary()
        {
            UseCurrentPositionAsStartingPoint = true;
            IgnoreNonGeolocatedAddresses = true;
        }

        #endregion Constructors

        #region Properties

        [XmlAttribute]
        public string OnComputeSucceeded { get; set; }

        [XmlAttribute]
        public string OnComputeFailed { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool UseCurrentPositionAsStartingPoint { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool IgnoreNonGeolocatedAddresses { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool IgnorePlannedHours { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        #endregion Properties

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            ComputeTransportsItineraryRequest request = new ComputeTransportsItineraryRequest
            {
                StartFromCurrentPosition = this.UseCurrentPositionAsStartingPoint,
                IgnoreUngeolocatedAddresses = this.IgnoreNonGeolocatedAddresses,
                IgnorePlannedHours = this.IgnorePlannedHours
            };
            WorkflowResponse<ComputeTransportsItineraryResponse> response = MobileDispatchHelpers.SendRequest<ComputeTransportsItineraryResponse>(request, this.AutoWaitScreen, context);
            // Succeeded is tested first, so Data is read only when the call went through. A server
            // that answers but fills ComputeErrorMessage also counts as a failure.
            if (!response.Succeeded || !response.Data.ComputeErrorMessage.IsNullOrWhiteSpace())
            {
                // A refused computation runs OnComputeFailed when the workflow names one.
                if (!this.OnComputeFailed.IsNullOrWhiteSpace())
                {
                    return WorkflowEngine.Exec(this.OnComputeFailed, context, this.DataSource);
                }

                // Without OnComputeFailed, a refusal from the server becomes a new failed response
                // that carries ComputeErrorMessage as its user-friendly message; a failed call is
                // returned as it is.
                return response.Succeeded ? new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = response.Data.ComputeErrorMessage } : response;
            }

            // The new order of the waypoints is written on the cached transports.
            MobileDispatchHelpers.ApplyWaypointsOrder(response.Data.RecalculatedWaypoints, context);
            // Without OnComputeSucceeded the action ends with a plain success; otherwise the
            // callback's response is returned.
            return this.OnComputeSucceeded.IsNullOrWhiteSpace() ? new WorkflowResponse { Succeeded = true } : WorkflowEngine.Exec(this.OnComputeSucceeded, context, this.DataSource);
        }
    }
}
