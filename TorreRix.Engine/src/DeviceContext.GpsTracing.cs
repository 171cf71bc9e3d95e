namespace TorreRix.Engine
{
    public sealed partial class DeviceContext
    {
        /// <summary>
        /// The record of the GPS use (GeoLocationEnvironmentStatus) the engine keeps when the
        /// workflow asks to trace it (DispatchGeoloc.TracerUtilisationDuGps).
        /// </summary>
        internal GeoLocationEnvironmentStatus GPSTracker => GeoLocationStatus;
    }

    public partial class GeoLocationEnvironmentStatus
    {
        /// <summary>
        /// The application runs (the background worker started) or stopped.
        /// </summary>
        internal void SetApplicationRunning(bool value) => SetApplicationRunningState(value);

        /// <summary>
        /// The workflow's GPS option is on or off.
        /// </summary>
        internal void SetEnabled(bool value) => SetGpsOptionState(value);

        /// <summary>
        /// A user is signed in or not (false when the background worker stops).
        /// </summary>
        internal void SetUserLogged(bool value) => SetUserLoggedState(value);
    }
}
