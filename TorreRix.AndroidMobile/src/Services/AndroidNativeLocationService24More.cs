/*
 * Keeps the most recent GNSS satellite status and counts how many of its satellites were used in
 * the fix. A GnssStatusCallback, registered in the Context constructor, stores each new status in
 * lastStatus; FixedSatelliteCount reads it whenever it is asked. The callback also tells
 * WorkflowManager when GNSS starts or stops. FixedSatelliteCount returns 5 in several cases:
 * before any status has arrived, after UsedInFix has thrown once, and on any other exception.
 */
namespace TorreRix.AndroidMobile.Services
{
    using System;

    using Android.Content;
    using Android.Locations;
    using Android.OS;
    using Android.Runtime;

    using TorreRix.Engine;
    using TorreRix.Engine.Core.ExtensionMethods;

    using Java.Lang;
    internal class AndroidNativeLocationService24More : AndroidNativeLocationService
    {
        /// <summary>
        /// The callback writes this and FixedSatelliteCount reads it. It stays null until the first
        /// status change arrives.
        /// </summary>
        private GnssStatus lastStatus;

        protected override int FixedSatelliteCount
        {
            get
            {
                try
                {
                    var status = this.lastStatus;
                    // usedInFixSupported is part of this check, so once it has been cleared, every
                    // later read returns 5 without probing.
                    if (status == null || !this.usedInFixSupported)
                    {
                        return 5;
                    }

                    var usedCount = 0;
                    // Indices are probed up to the status's satellite count, at most 512; a status
                    // with 12 satellites ends the loop at index 12.
                    for (var i = 0; i < 512 && i < status.SatelliteCount; i++)
                    {
                        try
                        {
                            if (status.UsedInFix(i))
                            {
                                usedCount++;
                            }
                        }
                        catch (ArrayIndexOutOfBoundsException ex)
                        {
                            // When this happens, the current read still returns the count gathered
                            // before the failing index. Every later read returns 5.
                            this.usedInFixSupported = false;
                            ex.IgnoreThisException();
                            break;
                        }
                    }

                    return usedCount;
                }
                catch (RuntimeException e)
                {
                    // The Java RuntimeException and any other exception both fall back to 5, so
                    // reading this property never throws.
                    e.IgnoreThisException();
                    return 5;
                }
                catch (System.Exception e)
                {
                    e.IgnoreThisException();
                    return 5;
                }
            }
        }

        /// <summary>
        /// Starts true, and only the catch above ever sets it, to false. Nothing here sets it back.
        /// </summary>
        private bool usedInFixSupported = true;

        public AndroidNativeLocationService24More()
        {
        }

        public AndroidNativeLocationService24More(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public AndroidNativeLocationService24More(Context context)
            : base(context)
        {
            var callBack = new GnssStatusCallback(this);

            // Only this constructor registers a callback. The other two constructors leave
            // lastStatus unset.
            this.locationManager.RegisterGnssStatusCallback(callBack);
        }

        public class GnssStatusCallback : GnssStatus.Callback
        {
            private readonly AndroidNativeLocationService24More caller;

            public GnssStatusCallback(AndroidNativeLocationService24More caller)
            {
                this.caller = caller;
            }

            public override void OnStarted()
            {
                base.OnStarted();
                // A GNSS start is passed to the engine as the location device turning on.
                WorkflowManager.NotifyLocationDeviceOn();
            }

            public override void OnStopped()
            {
                base.OnStopped();
                WorkflowManager.NotifyLocationDeviceOff();
            }

            public override void OnSatelliteStatusChanged(GnssStatus status)
            {
                base.OnSatelliteStatusChanged(status);
                // Only the reference is replaced, so each count uses whichever status was stored
                // last.
                this.caller.lastStatus = status;
            }
        }
    }
}
