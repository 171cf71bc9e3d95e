using Android.Gms.Maps;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Defines required methods that controls should implement to operate with the Google Map component.
    /// </summary>
    internal interface IGoogleMapControl
    {
        /// <summary>
        /// Called once the map is ready, so the control can configure it.
        /// </summary>
        void InitGoogleMap(GoogleMap googleMap);
    }
}
