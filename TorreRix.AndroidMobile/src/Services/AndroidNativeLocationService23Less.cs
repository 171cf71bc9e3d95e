/*
 * Supplies the satellite count for the base location service from the legacy GpsStatus API, and
 * relays GPS start and stop events as device on and off notifications.
 * StartListenerLocationUpdates runs the base registration and then adds this object as a GpsStatus
 * listener on the UI thread. FixedSatelliteCount queries the satellites each time a Position is
 * built and falls back to 5 when they cannot be read.
 */
namespace TorreRix.AndroidMobile.Services
{
    #region uses

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Content;
    using Android.Locations;
    using Android.Runtime;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using TorreRix.Engine.Controllers;
    using TorreRix.Engine.Core.ExtensionMethods;

    #endregion uses

    internal class AndroidNativeLocationService23Less : AndroidNativeLocationService, GpsStatus.IListener
    {
        #region Fields

        /// <summary>
        /// Cleared after the first exception while counting satellites; from then on
        /// FixedSatelliteCount returns 5 without querying.
        /// </summary>
        private bool usedInFixSupported = true;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Counts the satellites whose UsedInFix is true: 7 listed with 4 used gives 4. It returns
        /// 5 when GetSatellites returns null.
        /// </summary>
        protected override int FixedSatelliteCount
        {
            get
            {
                if (!this.usedInFixSupported)
                {
                    return 5;
                }

                try
                {
                    var epsGpsSatellites = this.GetSatellites();
                    return epsGpsSatellites?.Count(item => item.UsedInFix()) ?? 5;
                }
                catch
                {
                    // sur certain terminaux comme les Honeywell Dolphin CT50 , le support est incomplet donc il faut arreter les essaies
                    this.usedInFixSupported = false;
                    return 5;
                }
            }
        }

        #endregion Properties

        #region Methods

        public AndroidNativeLocationService23Less()
        {
        }

        public AndroidNativeLocationService23Less(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public AndroidNativeLocationService23Less(Context context)
            : base(context)
        {
        }

        public override void StartListenerLocationUpdates(GlobalPositioningSystemController.GpsStartParameters parameter)
        {
            // The base registration comes first; the status listener is then added in a separate
            // UI-thread post.
            base.StartListenerLocationUpdates(parameter);

            ((global::Android.App.Activity)AndroidContext.Instance.MainActivity).RunOnUiThread(
                () =>
                    {
                        this.locationManager.AddGpsStatusListener(this);
                    });
        }

        /// <summary>
        /// Copies the current GpsStatus satellites into a list by walking its iterator. It returns
        /// null when no status is available or when reading throws, which FixedSatelliteCount turns
        /// into its fallback.
        /// </summary>
        private List<GpsSatellite> GetSatellites()
        {
            try
            {
                var toReturn = new List<GpsSatellite>();
                var gpsStatus = this.locationManager.GetGpsStatus(null);
                if (gpsStatus == null)
                {
                    return null;
                }

                var aSatellites = gpsStatus.Satellites.Iterator();
                while (aSatellites.HasNext)
                {
                    toReturn.Add((GpsSatellite)aSatellites.Next());
                }

                return toReturn;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public void OnGpsStatusChanged(GpsEvent e)
        {
            // Stopped and Started are forwarded as device off and on; satellite status and first
            // fix produce no notification.
            switch (e)
            {
                case GpsEvent.SatelliteStatus:
                    var sats = this.GetSatellites();
                    break;
                case GpsEvent.Stopped:
                    WorkflowManager.NotifyLocationDeviceOff();
                    break;
                case GpsEvent.Started:
                    WorkflowManager.NotifyLocationDeviceOn();
                    break;
                case GpsEvent.FirstFix:
                    break;
            }
        }
        #endregion Methods
    }
}
