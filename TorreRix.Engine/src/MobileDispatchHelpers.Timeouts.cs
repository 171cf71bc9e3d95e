internal static partial class MobileDispatchHelpers
{
    /// <summary>
    /// Seconds kept in reserve before an access token's expiry: a token closer to its end is not
    /// used for automatic tracking.
    /// </summary>
    internal const int AutoTrackingSafetyTimeout = 60;
}
