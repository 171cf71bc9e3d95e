/*
 * Counts how many satellites in the latest GNSS status were used in the fix. A GnssStatusCallback,
 * registered in the Context constructor with a null handler, stores each status in lastStatus.
 * FixedSatelliteCount reads that field on demand, probing every reported index. It returns 5 in
 * these cases: no status yet, UsedInFix has failed before, or an exception occurs. The callback
 * also reports GNSS start and stop to WorkflowManager as the location device turning on and off.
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

    internal class AndroidNativeLocationService30More : AndroidNativeLocationService
    {
        /// <summary>
        /// Null until the callback delivers a status. The getter reads it into a local, so one
        /// count uses a single status.
        /// </summary>
        private GnssStatus lastStatus;
        protected override int FixedSatelliteCount
        {
            get
            {
                try
                {
                    var status = this.lastStatus;
                    // Once usedInFixSupported has been cleared, the getter skips counting for good
                    // and returns 5.
                    if (status == null || !this.usedInFixSupported)
                    {
                        return 5;
                    }

                    var usedCount = 0;
                    // The loop covers each satellite the status reports.
                    for (var i = 0; i < status.SatelliteCount; i++)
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
                            // The read that hits the exception returns the partial count. Every
                            // read after that returns 5.
                            this.usedInFixSupported = false;
                            ex.IgnoreThisException();
                            break;
                        }
                    }

                    return usedCount;
                }
                catch (RuntimeException e)
                {
                    // Any failure while reading the status gives 5 instead of propagating.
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
        /// Only ever set to false, after the first out-of-range UsedInFix call.
        /// </summary>
        private bool usedInFixSupported = true;

        public AndroidNativeLocationService30More()
        {
        }

        public AndroidNativeLocationService30More(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public AndroidNativeLocationService30More(Context context)
            : base(context)
        {
            var callBack = new GnssStatusCallback(this);

            // Only this constructor registers the callback. Instances built through the other
            // constructors never receive a status.
            this.locationManager.RegisterGnssStatusCallback(callBack, null);
        }

        public class GnssStatusCallback : GnssStatus.Callback
        {
            private readonly AndroidNativeLocationService30More caller;

            public GnssStatusCallback(AndroidNativeLocationService30More caller)
            {
                this.caller = caller;
            }

            public override void OnStarted()
            {
                base.OnStarted();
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
                // Replacing the reference is the callback's only link to the counting code.
                this.caller.lastStatus = status;
            }
        }
    }
}
