/*
 * Static class with no members, so it can be neither instantiated nor inherited.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core.API;

internal static class ShipmentCaptureA
{
}
