// Stand-in of Google Play services (Android.Gms.Common): the availability check the app calls. The stand-in's
// services (its maps) are always there.
using System;
using Android.Content;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }

    public class GooglePlayServicesNotAvailableException : Exception
    {
        public GooglePlayServicesNotAvailableException(int errorCode)
            : base("Google Play services are not available: " + errorCode)
        {
        }
    }
}
