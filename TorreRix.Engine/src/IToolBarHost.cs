/*
 * The toolbar host receives each GPS status change as a GpsStatusEnum value.
 */
using TorreRix.Engine;

internal interface IToolBarHost
{
    void GpsStatusChangedEvent(GpsStatusEnum status);
}
