/*
 * Carries a tracking file's contents as one string, plus a reserved string.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class WayPointTracking
    {
        public string TrackingFileContentsAsString { get; set; }

        public string Reserved { get; set; }
    }
}
