#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using TorreRix.Engine.Core;
using TorreRix.Engine.API.DispatchMobile;

/// <summary>
/// This static class declares no members.
/// </summary>
internal static partial class SizeCapture
{
}
