using System;

internal sealed partial class SessionTimestamps
{
    /// <summary>
    /// The server's last notification tick for the transports, as last read.
    /// </summary>
    internal Int64? TransportNotificationTick
    {
        get { return _lastTransportNumberInScreen; }
        set { _lastTransportNumberInScreen = value; }
    }

    /// <summary>
    /// The transports' tick the device's list is up to date with.
    /// </summary>
    internal Int64? CurrentTransportTick
    {
        get { return _currentTransportNumberInScreen; }
        set { _currentTransportNumberInScreen = value; }
    }

    /// <summary>
    /// The tracked points' tick the device's list is up to date with.
    /// </summary>
    internal Int64? CurrentTrackedPointTick
    {
        get { return _nextTransportNumberInScreen; }
        set { _nextTransportNumberInScreen = value; }
    }
}

internal sealed partial class SessionTimestamps
{
    /// <summary>
    /// The tick of the last position sent in the session (null once cleared).
    /// </summary>
    internal Int64? LastPosition { get; set; }

    /// <summary>
    /// The tick of the first position sent in the session (null before any).
    /// </summary>
    internal Int64? FirstPosition { get; set; }
}
