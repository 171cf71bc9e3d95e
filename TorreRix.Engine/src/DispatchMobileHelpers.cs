/*
 * Declares a private delegate type for handlers that take a transport request and a mission.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Interfaces.DispatchMobile;

internal static class DispatchMobileHelpers
{
    private delegate void MissionHandler<TRequest>(TRequest request, Mission mission) where TRequest : ITransportRequest, new();
}
