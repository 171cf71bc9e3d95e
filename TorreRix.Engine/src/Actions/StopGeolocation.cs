/*
 * Stops GPS collection. If the engine is not geolocated, it returns success at once. Otherwise it
 * requires that one of the GPS options is enabled, clears IsGeolocated, logs the controller's
 * device id when verbose or debug logging is on, and asks the platform layer to stop GPS.
 */
namespace TorreRix.Engine.Actions
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml.Serialization;
    using Core;
    using Core.Interfaces;

    /// <summary>
    /// Stops the collection of device geolocation update messages.
    /// Consider using this action when going in a background process and no need to know device position.
    /// </summary>
    [XmlRoot("StopGeolocation", Namespace = "", IsNullable = false)]
    public sealed class StopGeolocation : ProcessAction, IScreenAction, IAuthenticationAction
    {

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // This check comes before the option check, so a stop with GPS already off succeeds
            // even if the options disable GPS.
            if (!context.Engine.IsGeolocated)
            { // GPS was not running.
                return new WorkflowResponse() { Succeeded = true };
            }

            if (!(context.Engine.Options.DispatchGeoloc.ActiverGPS
                || context.Engine.Options.DispatchGeoloc.AutoriserGeolocalisationPonctuelle))
            {
                // Geolocated while both GPS modes are disabled in options is treated as an error
                // state.
                throw new InvalidOperationException("StopGeolocation should not be called when GPS is disabled in device options.");
            }

            // The flag is cleared before StopGps is called. If StopGps throws, the engine is left
            // marked as not geolocated.
            context.Engine.IsGeolocated = false;

            if (WorkflowConfiguration.GeolocationVerboseMode
                || context.Engine.Options.Diagnostic.Debug)
            {
                // The controller may be null here, in which case device id 0 is logged.
                var gpsController = WorkflowManager.GetGpsController(context);
                LoggingTools.LogDebug(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "StopGeolocation set IsGeolocated = false. GPS controller (device {0}) is going to stop.",
                        gpsController != null ? gpsController.GeolocationDeviceId : 0),
                    context);
            }

            WorkflowEngine.PlatformSpecific.StopGps(context);
            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }
    }
}
