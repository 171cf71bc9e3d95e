/// <summary>
/// Nests ExtendedWayPoint, which adds one flag to WayPointFlags, which in turn adds four nullable
/// flags to TrackingOptions.
/// </summary>
internal static class WayPointQueries2
{
    internal class ExtendedWayPoint : WayPointFlags
    {
        private bool isExtended;
    }

    internal class WayPointFlags : TrackingFilters.TrackingOptions
    {
        private bool? option1;
        private bool? option2;
        private bool? option3;
        private bool? option4;
    }
}
