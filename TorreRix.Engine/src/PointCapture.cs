#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine.Core;
using Newtonsoft.Json.Linq;

/// <summary>
/// This static class declares no members.
/// </summary>
internal static partial class PointCapture
{
}
