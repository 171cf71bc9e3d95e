using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controllers.API.DispatchLegacyGeolocation;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine
{
    internal static partial class PackageStorage
    {
        /// <summary>
        /// The device is known to the geolocation server: its id is found, or the device is
        /// registered (DispatchLegacyGeolocationController.EnsureGeoDeviceRegistered).
        /// </summary>
        internal static IWorkflowResponse SendDeviceDescriptionAndInitialPosition(bool speedometerDevice, WorkflowContext context)
        {
            return DispatchLegacyGeolocationController.EnsureGeoDeviceRegistered(speedometerDevice, context);
        }

        internal static IWorkflowResponse SendDeviceDescriptionAndInitialPosition(WorkflowContext context)
        {
            return SendDeviceDescriptionAndInitialPosition(false, context);
        }

        /// <summary>
        /// The platform's positioning is switched on (it may ask the user).
        /// </summary>
        internal static IWorkflowResponse ActivateGPS(WorkflowContext context)
        {
            return WorkflowEngine.PlatformSpecific.EnableGps(context);
        }

        /// <summary>
        /// The GPS runs.
        /// </summary>
        internal static bool IsPositioningSystemEnabled(WorkflowContext context)
        {
            var controller = WorkflowManager.GetGpsController(context);
            return controller != null && controller.IsActive;
        }

        /// <summary>
        /// A position of the device is known (a fix at exactly 0,0 is none).
        /// </summary>
        internal static bool HasCurrentLocation(WorkflowContext context)
        {
            var position = WorkflowManager.GetCurrentLocation(context);
            return position != null && (position.Latitude != 0 || position.Longitude != 0);
        }
    }
}

namespace TorreRix.Engine.Controllers
{
    public partial class GlobalPositioningSystemController
    {
        public sealed partial class GpsStartParameters
        {
            /// <summary>
            /// The start parameters carry the context the GPS is started from.
            /// </summary>
            internal GpsStartParameters(WorkflowContext from)
                : base(from)
            {
            }
        }
    }
}
