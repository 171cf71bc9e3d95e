/*
 * Mobile licence levels starting at 1, so 0 names no member.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum MobileLicenceRight
    {
        LightweightClient = 1, HeavyClient, EmergencyTransport
    }
}
