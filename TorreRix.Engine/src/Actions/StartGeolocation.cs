/*
 * Starts GPS collection for a workflow step. When no code licence is set, it returns success
 * without doing anything. When the device options allow neither GPS mode, it throws. It can
 * register the device first. Outside ASP.NET Core, or when a constructor id is forced, it makes
 * sure a GPS controller exists and is activated. It then builds the start parameters and hands
 * them to the platform layer. The engine's IsGeolocated flag is raised before the platform start
 * and dropped again if that start throws, so StopGeolocation can trust it.
 */
namespace TorreRix.Engine.Actions
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml.Serialization;
    using TorreRix.Engine.Controllers;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;

    [XmlRoot("StartGeolocation", Namespace = "", IsNullable = false)]
    public sealed class StartGeolocation : ProcessAction, IScreenAction, IAuthenticationAction
    {

        /// <summary>
        /// Tag-replaced at run time and cast to FlowBoolean. It is passed to FirstNonNullBoolean
        /// ahead of the GPSLog option to pick the debug setting for the GPS start.
        /// </summary>
        [XmlAttribute]
        public string Debug { get; set; }

        /// <summary>
        /// When true and the controller has no positive device id, the device description and
        /// initial position are sent before GPS is started. A failed send ends the action with that
        /// response.
        /// </summary>
        [XmlAttribute]
        public bool RegisterDevice { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // With no options or a blank licence, the action succeeds as a no-op, so the workflow
            // carries on without GPS.
            if (context.Engine.Options == null || context.Engine.Options.CodeLicence.IsNullOrWhiteSpace())
            {
                if (WorkflowConfiguration.GeolocationVerboseMode)
                {
                    LoggingTools.LogWarn("Engine.Options.CodeLicence is not set. StartGeolocation action is treated as a no-op.", context);
                }

                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // Reaching this action with both continuous GPS and one-off geolocation disabled is
            // treated as a workflow error, not a no-op.
            if (!(context.Engine.Options.DispatchGeoloc.ActiverGPS
                || context.Engine.Options.DispatchGeoloc.AutoriserGeolocalisationPonctuelle))
            {
                throw new InvalidOperationException("StartGeolocation should not be called when GPS is disabled in device options.");
            }

            // A device id of zero or less means the device has not been registered or loaded yet.
            if (RegisterDevice && WorkflowManager.GetGpsController(context).GeolocationDeviceId <= 0)
            { // Need to register device (not already registered or loaded from db)
                if (WorkflowConfiguration.GeolocationVerboseMode)
                {
                    LoggingTools.LogWarn(string.Format("StartGeolocation called with RegisterDevice=true and no device ID. Calling SendDeviceDescriptionAndInitialPosition..."), context);
                }

                var deviceRes = PackageStorage.SendDeviceDescriptionAndInitialPosition(false, context);
                if (!deviceRes.Succeeded)
                {
                    // The registration failure is returned unchanged, and nothing below runs.
                    return deviceRes;
                }
            }

            // Créé le contrôleur si nécessaire.
            if (!PlatformSpecificTools.IsAspNetCore
                || !context.Engine.Options.DispatchGeoloc.ConstructorIdForce.IsNullOrWhiteSpace())
            {
                // This block runs outside ASP.NET Core, or on ASP.NET Core only when
                // ConstructorIdForce is set. Otherwise the step goes straight to building start
                // parameters.
                var gpsController = WorkflowManager.GetGpsController(context);
                if (gpsController != null)
                {
                    // The description is sent here only if the engine is already geolocated, the
                    // device has no id, the device is not disabled, and the dispatch mobile server
                    // reports a logged-in session. The result of this send is not checked.
                    if (context.Engine.IsGeolocated && gpsController.GeolocationDeviceId <= 0
                        && !gpsController.IsDeviceDisabled
                        && context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchMobile).IsLogged)
                    {
                        PackageStorage.SendDeviceDescriptionAndInitialPosition(context);
                        if (WorkflowConfiguration.GeolocationVerboseMode
                            || context.Engine.Options.Diagnostic.Debug)
                        {
                            LoggingTools.LogDebug(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    "GPS controller {0} had geoloc device id 0. Device description and "
                                    + "initial position sent because isLogged is true in an attempt to *NOT overwrite* existing settings!",
                                    gpsController.GeolocationDeviceId),
                                context);
                        }
                    }
                }

                // GPS already geolocated with a status other than OffOrNorReady counts as running.
                // The action returns success early so a second start is not issued.
                if (gpsController != null && context.Engine.IsGeolocated
                    && gpsController.GetGpsStatus() != GpsStatusEnum.OffOrNorReady)
                {
                    if (WorkflowConfiguration.GeolocationVerboseMode
                        || context.Engine.Options.Diagnostic.Debug)
                    {
                        LoggingTools.LogDebug(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "GPS is already on. StartGeolocation will not start new GPS controller for device {0}.",
                                gpsController.GeolocationDeviceId),
                            context);
                    }

                    return new WorkflowResponse()
                    {
                        Succeeded = true
                    };
                }

                // Activation failure is returned before IsGeolocated is touched.
                var initGpsRes = PackageStorage.ActivateGPS(context);
                if (!initGpsRes.Succeeded)
                {
                    return initGpsRes;
                }
            }

            if (WorkflowConfiguration.GeolocationVerboseMode)
            {
                LoggingTools.LogDebug(
                    "Beginning process of starting GPS...",
                    context);
            }

            // The position frequency, in seconds, comes straight from the DispatchGeoloc options.
            var startParams = new GlobalPositioningSystemController.GpsStartParameters(context);
            startParams.SetGpsPositionFrequencySecond(context.Engine.Options.DispatchGeoloc.FrequencePositionGPSSeconde);
            // The Debug attribute is listed first and the GPSLog option second, and the result is
            // cast to bool.
            startParams.SetDebug((bool)ParsingTools.FirstNonNullBoolean(new FlowBoolean[]
            {
                (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(context, Debug, DataSource),
                (FlowBoolean)context.Engine.Options.DispatchGeoloc.GPSLog
            }));

            if (WorkflowConfiguration.GeolocationVerboseMode
                || context.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "StartGeolocation set IsGeolocated = true. GPS controller has device ID {0} after Initialize().",
                        WorkflowManager.GetGpsController(context).GeolocationDeviceId),
                    context);
            }

            // The flag is set before StartGps. If the platform start throws, the catch resets it
            // to false and rethrows, so the flag never claims GPS that failed to start.
            context.Engine.IsGeolocated = true;
            try
            {
                WorkflowEngine.PlatformSpecific.StartGps(startParams);
            }
            catch (Exception)
            { // Exception in GPS, it's not running.
                context.Engine.IsGeolocated = false;
                throw;
            }

            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }
    }
}
