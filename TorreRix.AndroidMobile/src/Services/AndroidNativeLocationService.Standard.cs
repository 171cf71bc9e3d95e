/*
 * Reads positions from Android's GPS provider and feeds them into WorkflowManager, while a
 * subclass supplies the satellite count. The Context constructor fetches the LocationManager on
 * the main activity's UI thread, so locationManager can still be null, which is why IsGpsOn and
 * StartListenerLocationUpdates check it. StartListenerLocationUpdates wires the GPS controller,
 * prompts the user when GPS is off and registers this object as the listener. Android then calls
 * OnLocationChanged, which converts each Location into a Position. StopListenerLocationUpdates
 * removes the registration only while listening is set.
 */
namespace TorreRix.AndroidMobile.Services
{
    #region uses

    using System;
    using System.Globalization;
    using Android.Content;
    using Android.Locations;
    using Android.Runtime;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.CommonModern;
    using TorreRix.Engine;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Controllers;

    #endregion uses

    internal abstract class AndroidNativeLocationService : Java.Lang.Object, ILocationService, Android.Locations.ILocationListener
    {
        #region Fields

        /// <summary>
        /// Assigned by the posted lambda in the Context constructor; subclasses use it too.
        /// </summary>
        protected LocationManager locationManager;

        /// <summary>
        /// Set by a start and cleared by a stop, so each start leads to at most one RemoveUpdates.
        /// </summary>
        private bool listening;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Satellite count written into every Position that OnLocationChanged builds.
        /// </summary>
        protected abstract int FixedSatelliteCount { get; }

        #endregion Properties

        #region Methods

        protected AndroidNativeLocationService()
        {
        }

        protected AndroidNativeLocationService(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected AndroidNativeLocationService(Context context)
        {
            ((global::Android.App.Activity)AndroidContext.Instance.MainActivity).RunOnUiThread(
                () =>
                    {
                        this.locationManager = (LocationManager)context.GetSystemService(Context.LocationService);
                    });
        }

        /// <summary>
        /// False while the manager is still unavailable or while the GPS provider is disabled.
        /// </summary>
        public bool IsGpsOn()
        {
            return this.locationManager != null && this.locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        /// <summary>
        /// Does nothing when the device has no GPS provider. If GPS is off it prompts the user and
        /// opens the location settings; if GPS is on it reports the device as on.
        /// </summary>
        public void EnsureGpsOn(WorkflowContext workflowContext)
        {
            // Above API level 30, the check uses a LocationManager from the application context
            // and looks for "gps" in AllProviders; on lower levels it asks this.locationManager
            // for the GPS provider directly.
            if ((int)global::Android.OS.Build.VERSION.SdkInt > 30)
            {
                var gpsController = (LocationManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LocationService);
                if (gpsController == null || gpsController.AllProviders.IsCollectionNullOrEmpty() || !gpsController.AllProviders.Contains("gps"))
                {
                    return;
                }
            }
            else
            {
                if (this.locationManager.GetProvider(LocationManager.GpsProvider) == null)
                {
                    return;
                }
            }
            
            if (!this.IsGpsOn())
            {
                WorkflowEngine.PlatformSpecific.DisplayPopup(
                    new Engine.Actions.ShowPopup
                    {
                        Title = workflowContext.Engine.DisplayName,
                        Text = EmbeddedLocalization.GetTranslation("{Localization.Dispatch.Mobile.Messages.PleaseActivateGps}", workflowContext)
                    },
                    workflowContext);

                // The popup is followed by the system location settings screen, where the user can
                // switch GPS on.
                var settingsIntent = new Intent(global::Android.Provider.Settings.ActionLocationSourceSettings);
                AndroidContext.Instance.MainActivity.StartActivity(settingsIntent);
            }
            else
            {
                WorkflowManager.NotifyLocationDeviceOn();
            }
        }

        public virtual void StartListenerLocationUpdates(GlobalPositioningSystemController.GpsStartParameters parameter)
        {
            if (this.locationManager == null)
            {
                return;
            }

            ((global::Android.App.Activity)AndroidContext.Instance.MainActivity).RunOnUiThread(
                () =>
                {
                    // The controller's push handler is set and the controller started before the
                    // Android registration, so positions it pushes reach OnPushPositionHandling.
                    WorkflowManager.GetGpsController(parameter).SetOnPushPositionHandling(OnPushPositionHandling);
                    WorkflowManager.GetGpsController(parameter).StartListenerLocationUpdates(parameter);

                    this.EnsureGpsOn(parameter);

                    // Updates are requested only when the GPS provider exists, using the
                    // controller's polling interval and minimum distance, with this object
                    // receiving the callbacks.
                    if (this.locationManager.AllProviders.Contains(LocationManager.GpsProvider))
                    {
                        this.locationManager.RequestLocationUpdates(LocationManager.GpsProvider, WorkflowManager.GetGpsController(parameter).GetDevicePollingIntervalInMilliseconds(), GlobalPositioningSystemController.DeviceLocationUpdatesMinimumDistanceInMeters, this);
                    }

                    this.locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                    // listening is set even when no provider was registered, so a later stop still
                    // posts RemoveUpdates.
                    this.listening = true;
                });
        }

        /// <summary>
        /// Logs the position when the engine's GPSLog option is on, then stores it through
        /// CommonModernDatabase.AddPosition with a new workflow context.
        /// </summary>
        private static void OnPushPositionHandling(GlobalPositioningSystemController.Position position)
        {
            var workflowContext = WorkflowManager.CurrentEngine.CreateWorkflowContext();
            // If Options is null, the null-conditional yields null, which is not true, so logging
            // is skipped.
            if (WorkflowManager.CurrentEngine.Options?.DispatchGeoloc.GPSLog == true)
            {
                string.Format(CultureInfo.InvariantCulture, "AndroidNativeLocationService::OnPushPositionHandling({0})", position).LogDebug(workflowContext);
            }

            CommonModernDatabase.AddPosition(position, workflowContext);
        }

        public void StopListenerLocationUpdates()
        {
            if (!this.listening)
            {
                return;
            }

            // The flag is cleared before RemoveUpdates is posted, so a repeated call returns at
            // the check above.
            this.listening = false;
            ((global::Android.App.Activity)AndroidContext.Instance.MainActivity).RunOnUiThread(
                () =>
                    {
                        this.locationManager.RemoveUpdates(this);
                    });
        }

        /// <summary>
        /// AcquisitionDateUtc is the time of conversion, not the Location's own timestamp. Bearing,
        /// accuracy, altitude and speed are null when the Location lacks them, and speed in meters
        /// per second goes through MeterBySecondToKmByHour.
        /// </summary>
        internal static GlobalPositioningSystemController.Position ConvertToPosition(Location location, int sat)
        {
            return new GlobalPositioningSystemController.Position
                       {
                           AcquisitionDateUtc = DateTime.UtcNow,
                           Latitude = location.Latitude,
                           Longitude = location.Longitude,
                           BearingInDegrees = location.HasBearing ? location.Bearing : (FlowNumeric?)null,
                           AccuracyInMeters = location.HasAccuracy ? location.Accuracy : (FlowNumeric?)null,
                           SeaLevelAltitudeInMeters = location.HasAltitude ? location.Altitude : (FlowNumeric?)null,
                           SpeedInKmByHour = location.HasSpeed ? GlobalPositioningSystemController.MeterBySecondToKmByHour(location.Speed) : (FlowNumeric?)null,
                           FixedSatelliteCount = sat
                       };
        }

        public void OnLocationChanged(Location location)
        {
            // Exceptions are logged and swallowed so that none escapes into the Android listener
            // callback.
            try
            {
                WorkflowManager.SetCurrentLocation(ConvertToPosition(location, this.FixedSatelliteCount));
            }
            catch (Exception ex)
            {
                "AndroidNativeLocationService::OnLocationChanged".LogError(ex, false);
            }
        }

        /// <summary>
        /// Any provider being disabled is reported as the location device going off; the provider
        /// name is not checked.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
            try
            {
                WorkflowManager.NotifyLocationDeviceOff();
            }
            catch (Exception ex)
            {
                "AndroidNativeLocationService::OnProviderDisabled".LogError(ex, false);
            }
        }

        /// <summary>
        /// Likewise, any provider being enabled is reported as the device coming on.
        /// </summary>
        public void OnProviderEnabled(string provider)
        {
            try
            {
                WorkflowManager.NotifyLocationDeviceOn();
            }
            catch (Exception ex)
            {
                "AndroidNativeLocationService::OnProviderEnabled".LogError(ex, false);
            }
        }

        public void OnStatusChanged(string provider, Availability status, global::Android.OS.Bundle extras)
        {
        }

        public void OnFlushComplete(int requestCode)
        {
        }

        #endregion Methods
    }
}
