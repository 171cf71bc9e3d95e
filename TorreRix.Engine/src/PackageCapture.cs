/*
 * Static class declaring no members; it cannot be instantiated or subclassed.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;

internal static class PackageCapture
{
}
